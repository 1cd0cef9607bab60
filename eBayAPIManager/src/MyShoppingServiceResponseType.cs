/*
 * Concrete shopping service response that can be constructed only inside this assembly.
 */
using eBayAPIManager.ShoppingService;

namespace eBayAPIManager
{
  public class MyShoppingServiceResponseType : MyShoppingServiceAbstractResponseType
  {
    internal MyShoppingServiceResponseType () : base() 
    {
    }
    /// <summary>
    /// Passes both arguments unchanged to the base constructor.
    /// </summary>
    internal MyShoppingServiceResponseType(AbstractRequestType apiRequest, AbstractResponseType apiResponse) : base(apiRequest, apiResponse)
    {
    }
  }
}
