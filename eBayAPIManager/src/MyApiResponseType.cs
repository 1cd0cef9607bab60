/*
 * Concrete form of the abstract API response base; its internal constructors keep creation inside
 * this assembly.
 */
using eBayAPIManager.ebaySvc;

namespace eBayAPIManager
{
  public class MyApiResponseType : MyApiAbstractResponseType
  {
    internal MyApiResponseType() : base()
    {
    }
    internal MyApiResponseType(AbstractRequestType apiRequest, AbstractResponseType apiResponse) : base(apiRequest, apiResponse)
    {
    }
  }
}
