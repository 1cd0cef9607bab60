/*
 * Makes the abstract file transfer response base instantiable, with construction limited to this
 * assembly.
 */
using eBayAPIManager.FT;

namespace eBayAPIManager
{
  public class FileTransferServiceResponseType : FileTransferServiceAbstractResponseType
  {
    internal FileTransferServiceResponseType() : base()
    {
    }
    /// <summary>
    /// Passes the request and response straight to the base.
    /// </summary>
    internal FileTransferServiceResponseType(BaseServiceRequest apiRequest, BaseServiceResponse apiResponse) : base(apiRequest, apiResponse)
    {
    }
  }
}
