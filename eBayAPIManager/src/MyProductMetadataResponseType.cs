/*
 * Concrete product metadata response, built only from within this assembly.
 */
namespace eBayAPIManager
{
    public class MyProductMetadataResponseType : MyProductMetadataAbstractResponseType
    {
        internal MyProductMetadataResponseType() : base()
        {
        }
        /// <summary>
        /// Takes fully qualified metadata service request and response types and forwards both to
        /// the base.
        /// </summary>
        internal MyProductMetadataResponseType(eBayAPIManager.ProductMetadataService.BaseServiceRequest apiRequest, eBayAPIManager.ProductMetadataService.BaseServiceResponse apiResponse) : base(apiRequest, apiResponse)
        {
        }
    }
}
