/*
 * Concrete product service response that only this assembly can construct.
 */
namespace eBayAPIManager
{
  public class MyProductServiceResponseType : MyProductServiceAbstractResponseType
  {
    internal MyProductServiceResponseType() : base()
    {
    }
    /// <summary>
    /// Fully qualified product service types pass unchanged to the base constructor.
    /// </summary>
    internal MyProductServiceResponseType(eBayAPIManager.ProductService.BaseServiceRequest apiRequest, eBayAPIManager.ProductService.BaseServiceResponse apiResponse) : base(apiRequest, apiResponse)
    {
    }
  }
}
