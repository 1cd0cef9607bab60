/*
 * Declares an internal use-case handler with only an empty constructor; all other members come
 * from BaseUseCaseHandler.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.DataObject;
using Main.ViewModel;

namespace Main.UseCaseHandlers
{
   internal class ProcessGetSellerEventsUseCaseHandler : BaseUseCaseHandler
   {
      public ProcessGetSellerEventsUseCaseHandler()
      {
      }
   }

}
