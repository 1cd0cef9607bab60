/*
 * Concrete seller profiles response whose internal constructors limit creation to this assembly.
 */
using eBayAPIManager.SellerProfilesManagementService;

namespace eBayAPIManager
{
  public class MySellerProfilesManagementServiceResponseType : MySellerProfilesManagementServiceAbstractResponseType
  {
    internal MySellerProfilesManagementServiceResponseType() : base()
    {
    }
    /// <summary>
    /// Forwards the request and response to the base unchanged.
    /// </summary>
    internal MySellerProfilesManagementServiceResponseType(BaseRequest apiRequest, BaseResponse apiResponse) : base(apiRequest, apiResponse)
    {
    }
  }
}
