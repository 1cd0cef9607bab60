/*
 * Concrete response type that adds no members; its internal constructors only forward to the
 * abstract base.
 */
using eBayAPIManager.BDX;

namespace eBayAPIManager
{
    public class BulkDataExchangeServiceResponseType : BulkDataExchangeServiceAbstractResponseType
    {
        #region Constructors

        internal BulkDataExchangeServiceResponseType()
            : base()
        {
        }

        /// <summary>
        /// Hands the request and its response straight to the base constructor.
        /// </summary>
        internal BulkDataExchangeServiceResponseType(
            BaseServiceRequest apiRequest, BaseServiceResponse apiResponse)
            : base(apiRequest, apiResponse)
        {
        }

        #endregion
    }
}
