using System;
using System.Collections.Generic;
using System.Data;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        #region Descriptions read back from eBay

        /// <summary>
        /// The product's own description within a description read from eBay: the banners and
        /// version comment the program adds go, and when an ad template built the description
        /// (isAdTemplateUsed) only the part between its Description markers is kept.
        /// </summary>
        internal static string ExtractWLDescriptionFromeBayDescription(string eBayDescription, out bool isAdTemplateUsed)
        {
            isAdTemplateUsed = false;
            if (eBayDescription == null)
            {
                return null;
            }

            bool wasPoweredByRemoved;
            string description = RemovePoweredByBanners(eBayDescription, out wasPoweredByRemoved);
            string productDescription = ExtractDescriptionFromeBayDescriptionIfAdTemplateWasUsed(description);
            isAdTemplateUsed = productDescription != description;
            return productDescription;
        }

        /// <summary>
        /// The ID of the saved ad template named in the description's "&lt;!-- AdTemplate: name --&gt;"
        /// marker; null when there is no marker or no template of that name.
        /// </summary>
        internal static long? ExtractADTemplateID(string eBayDescription)
        {
            if (eBayDescription == null)
            {
                return null;
            }

            const string beginDescMarker = "<!-- AdTemplate: ";
            const string endDescMarker = " -->";
            int index = eBayDescription.IndexOf(beginDescMarker);
            if (index < 0)
            {
                return null;
            }
            int index2 = eBayDescription.IndexOf(endDescMarker, index);
            if (index2 < 0)
            {
                return null;
            }
            string adTemplateName = eBayDescription.Substring(index + beginDescMarker.Length,
                index2 - index - beginDescMarker.Length).Trim();

            DataTable dtTemplates = DbManager.GetAdTemplateByTitle(adTemplateName);
            if (dtTemplates == null || dtTemplates.Rows.Count == 0)
            {
                return null;
            }
            return Convert.ToInt64(dtTemplates.Rows[0]["TemplateID"]);
        }

        #endregion Descriptions read back from eBay

        #region Custom fields

        /// <summary>
        /// The custom field values held in a CFNamesAndValues text, one "Name=Value" a line (as
        /// ExtractCustomFieldValue reads it), by name. Null or blank text gives an empty map; a
        /// line without "=" is skipped; a repeated name keeps its last value.
        /// </summary>
        internal static Dictionary<string, string> CreateMapOfCustomFieldValuesByName(string cfNamesAndValues)
        {
            Dictionary<string, string> customFieldValuesByName = new Dictionary<string, string>();
            if (String.IsNullOrWhiteSpace(cfNamesAndValues))
            {
                return customFieldValuesByName;
            }

            foreach (string nameAndValue in cfNamesAndValues.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                int sep = nameAndValue.IndexOf("=");
                if (sep < 0)
                {
                    continue;
                }
                customFieldValuesByName[nameAndValue.Substring(0, sep).Trim()] = nameAndValue.Substring(sep + 1).Trim();
            }
            return customFieldValuesByName;
        }

        #endregion Custom fields

        #region Subscription limits

        /// <summary>
        /// False once the number of listings (only the active ones when activeListingsOnly)
        /// reaches the maximum the subscription allows.
        /// </summary>
        internal static bool AllowedToCreateNewListing(bool activeListingsOnly)
        {
            if (activeListingsOnly)
            {
                return DbManager.GetNumActiveListings() < MainWindowViewModel.MaxNbrOfActiveListingsAllowed;
            }
            return DbManager.GetNumListings() < MainWindowViewModel.MaxNbrOfListingsAllowed;
        }

        #endregion Subscription limits

        #region Grid columns

        /// <summary>
        /// A grid column that shows the picture whose path or address the row holds in columnName.
        /// </summary>
        internal static System.Windows.Controls.DataGridTemplateColumn CreateThumbnailImageColumn(string columnName)
        {
            System.Windows.FrameworkElementFactory imageFactory = new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.Image));
            imageFactory.SetBinding(System.Windows.Controls.Image.SourceProperty, new System.Windows.Data.Binding("[" + columnName + "]"));
            imageFactory.SetValue(System.Windows.FrameworkElement.HeightProperty, 50.0);

            System.Windows.Controls.DataGridTemplateColumn thumbnailColumn = new System.Windows.Controls.DataGridTemplateColumn();
            thumbnailColumn.Header = columnName;
            thumbnailColumn.CellTemplate = new System.Windows.DataTemplate { VisualTree = imageFactory };
            return thumbnailColumn;
        }

        #endregion Grid columns

        #region Twitter

        /// <summary>
        /// Tweets each listing (its title and the link to it on eBay) to every Twitter account.
        /// Listings not on eBay are skipped. message is null when every tweet went out, else the
        /// first error.
        /// </summary>
        internal static void SendToTwitter(List<long> listingIDs, out Common.AbstractMessageType message)
        {
            message = null;
            DataView dtTwitterAccounts = DbManager.GetAllTwitterAccounts(null, null).AsDataView();
            foreach (long listingID in listingIDs)
            {
                DataTable dtListing = DbManager.GetListingByListingID(listingID);
                if (dtListing == null || dtListing.Rows.Count == 0)
                {
                    continue;
                }
                DataRow drListing = dtListing.Rows[0];
                string eBayItemID = drListing["eBayItemID"] as string;
                string site = drListing["Site"] as string;
                if (String.IsNullOrWhiteSpace(eBayItemID) || String.IsNullOrWhiteSpace(site) || !Enum.IsDefined(typeof(SiteCodeType), site))
                {
                    continue;
                }

                string textToTweet = drListing["Title"] + " " + GenerateViewItemURL((SiteCodeType)Enum.Parse(typeof(SiteCodeType), site), eBayItemID);
                Common.AbstractMessageType tweetMessage;
                SendTweetToAllTwitterAccounts(textToTweet, out tweetMessage, dtTwitterAccounts, listingID);
                if (message == null && tweetMessage is Common.ErrorMessageType)
                {
                    message = tweetMessage;
                }
            }
        }

        #endregion Twitter
    }
}
