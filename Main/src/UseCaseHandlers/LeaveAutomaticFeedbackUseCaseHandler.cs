/*
 * Leaves positive eBay feedback for the buyer of one stored order line and records it locally.
 * LeaveFeedback walks from the order line to its order and then to the seller's auth token. If any
 * of these rows is missing, it returns a warning without calling eBay. GetRandomFeedbackComment
 * supplies the text from a stored setting.
 */
using System;
using System.Data;
using Main.ViewModel;
using Common;
using Main.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.UseCaseHandlers
{
   public class LeaveAutomaticFeedbackUseCaseHandler : BaseUseCaseHandler
   {
      public LeaveAutomaticFeedbackUseCaseHandler()
      {
      }

      public UseCaseResponseType LeaveFeedback(string orderLineItemID, bool forceRefresh = true, IProgressMessageHandler progressMessageHandler = null)
      {
         UseCaseResponseType useCaseResponse = new UseCaseResponseType();

         DataTable dtTransaction = DbManager.GetTransactionByOrderLineItemID(orderLineItemID);
         if (dtTransaction == null || dtTransaction.Rows.Count == 0)
         {
            useCaseResponse.AddWarningMessage("Automatic feedback not left. OrderLineItemID: " + orderLineItemID + " is not present in database.");
            return useCaseResponse;
         }

         // Only the first row of each lookup is used.
         DataRow drTransaction = dtTransaction.Rows[0];

         string itemID = drTransaction["ItemID"] as string;
         string transactionID = drTransaction["TransactionID"] as string;
         string orderID = drTransaction["OrderID"] as string;

         DataTable dtOrder = DbManager.GetOrderByID(orderID);
         if (dtOrder == null || dtOrder.Rows.Count == 0)
         {
            useCaseResponse.AddWarningMessage("Automatic feedback not left. OrderID: " + orderID + " is not present in database.");
            return useCaseResponse;
         }

         DataRow drOrder = dtOrder.Rows[0];

         string siteIDString = null;
         // The listing site is preferred, with the order's site as the fallback. Either one must
         // be a SiteCodeType member name, or Enum.Parse throws.
         if (drOrder["ListingSiteID"] != DBNull.Value)
         {
            siteIDString = drOrder["ListingSiteID"] as string;
         }
         else
         {
            siteIDString = drOrder["SiteID"] as string;
         }
         SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteIDString);

         string sellerUserID = drOrder["SellerUserID"] as string;
         string buyerUserID = drOrder["BuyerUserID"] as string;

         DataTable dtSellerAccount = DbManager.GetSellerAccountByUserID(sellerUserID);
         if (dtSellerAccount == null || dtSellerAccount.Rows.Count == 0)
         {
            useCaseResponse.AddWarningMessage("Automatic feedback not left. OrderID: " + orderID + ", eBayUserID: " + sellerUserID + " is not present in database.");
            return useCaseResponse;
         }

         string authToken = dtSellerAccount.Rows[0]["eBayAuthToken"] as string;

         string randomFeedbackComment = GetRandomFeedbackComment();
         eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(authToken, sellerUserID);
         // The comment is picked once before the call, so exactly the text sent is stored
         // afterwards.
         MyApiResponseType response = apiManager.LeaveFeedbackForTransaction(siteCode, buyerUserID, itemID, transactionID, randomFeedbackComment, CommentTypeCodeType.Positive);

         useCaseResponse.MergeResponse(response);
         // The database is updated only after eBay accepts the feedback, so a failed call leaves
         // the stored transaction unchanged.
         if (response.IsSuccessful())
         {
            DbManager.UpdateFeedbackLeftForTransaction(itemID, transactionID, randomFeedbackComment, CommentTypeCodeType.Positive);
         }
         return useCaseResponse;
      }


      /// <summary>
      /// Returns one entry from the setting, whose entries are separated by ";|;". A blank setting
      /// or a blank chosen entry gives the built-in default.
      /// </summary>
      private string GetRandomFeedbackComment()
      {
         string comments = DbManager.GetSettingValue(SettingNameEnum.AutomaticFeedbackComments);
         if (string.IsNullOrWhiteSpace(comments))
         {
            return "It was a pleasure working with you. Hope you will come back again.";
         }

         string[] commentsArray = comments.Split(new[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);

         // The tick count modulo the entry count picks the index. Example: "Thanks;|; ;|;Great
         // buyer" gives three entries; if Ticks % 3 is 1, the whitespace entry is picked and the
         // default replaces it.
         long time = DateTime.UtcNow.Ticks % commentsArray.Length;
         string result = commentsArray[time];
         if (string.IsNullOrWhiteSpace(result))
         {
            result = "It was a pleasure working with you. Hope you will come back again.";
         }

         return result;
      }

   }
}
