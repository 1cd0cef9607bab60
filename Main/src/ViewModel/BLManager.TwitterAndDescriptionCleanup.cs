/*
 * Holds static helpers for four jobs. They publish tweets about listings through Tweetinvi under a
 * monthly quota held in MainWindowViewModel and record tweeted listings through DbManager. They
 * log in to the customer account and copy its limits into MainWindowViewModel, then persist
 * encoded copies. They build SQL WHERE fragments that filter by site and seller, and run one-off
 * data fixes on pictures, listing types and consignor policies. Another group strips known
 * "powered by" banners and version comments out of HTML descriptions by cutting from a start
 * marker through the next end marker. The tweet methods catch exceptions and report them through
 * an out message rather than throwing.
 */
namespace Main.ViewModel
{
    #region Imports
    using eBayAPIManager.ebaySvc;
    using Main.Helper;
    using Main.NormeVel;
    using Microsoft.VisualBasic;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO.Compression;
    using System.Net;
    using System.Runtime.Serialization.Json;
    using System.Security.Cryptography;
    using System.Windows;
    #endregion

    public partial class BLManager : Main.ViewModel.BaseViewModel
    {
        #region Twitter

        /// <summary>
        /// Tweets the same text from every account row, loading all stored accounts when no view is
        /// passed. Only the first ErrorMessageType from any account is kept in message. Successes
        /// produce an InfoMessageType, which is not kept, so message stays null when every account
        /// succeeds or is skipped.
        /// </summary>
        internal static void SendTweetToAllTwitterAccounts(string textToTweet, out Common.AbstractMessageType message, DataView dtTwitterAccounts = null, long? listingID = null)
        {
            message = null;

            try
            {
                // Blank text returns with message still null, so the caller gets no feedback.
                if (string.IsNullOrWhiteSpace(textToTweet)) return;
                if (dtTwitterAccounts == null)
                    dtTwitterAccounts = DbManager.GetAllTwitterAccounts().AsDataView();
                if (dtTwitterAccounts == null) return;

                foreach (DataRowView drvTwitterAccount in dtTwitterAccounts)
                {
                    Common.AbstractMessageType tweetMessage = null;
                    BLManager.SendTweetToSpecificTwitterAccount(textToTweet, drvTwitterAccount, out tweetMessage, listingID);

                    // Later errors do not overwrite the first one, and the loop keeps going after
                    // a failure so the other accounts are still tried.
                    if (message == null && tweetMessage != null && tweetMessage is Common.ErrorMessageType)
                        message = tweetMessage;
                }
            }
            catch (Exception exc)
            {
                message = new Common.ErrorMessageType(exc.Message);
            }
        }

        /// <summary>
        /// Tweets from one account row and, when listingID is positive, attaches the listing's
        /// first picture and records the tweet against that listing and account.
        /// ignoreIfAlreadyTweetedBefore makes a repeat call for the same listing and account a
        /// silent no-op.
        /// </summary>
        internal static void SendTweetToSpecificTwitterAccount(string textToTweet, DataRowView drvTwitterAccount, out Common.AbstractMessageType message
            , long? listingID = null
            , bool ignoreIfAlreadyTweetedBefore = true)
        {
            message = null;

            try
            {
                if (drvTwitterAccount == null)
                {
                    message = new Common.ErrorMessageType("Please select an account first.");
                    return;
                }

                // A limit of zero or less means the feature is off, and this is checked before
                // anything else is loaded.
                if (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth <= 0)
                {
                    message = new Common.InfoMessageType("Your DordaNix account is not enabled for Integration with Twitter. Please login to your DordaNix account on http://www.dordanix.com, go to My Account page to Enable Integration with Twitter feature.");
                    return;
                }

                byte[] image = null;
                if (listingID != null && listingID.Value > 0)
                {
                    // Already-tweeted listings return with message null, so the caller cannot tell
                    // a skip from doing nothing.
                    if (ignoreIfAlreadyTweetedBefore && DbManager.IsListingTweeted(listingID.Value, drvTwitterAccount["AccountName"] as string)) return;
                    // Blocks once the count reaches the limit: with a limit of 50, 49 sent tweets
                    // pass and 50 are refused. The quota is checked only on this listing branch;
                    // plain text tweets without a listing skip it.
                    if (!(DbManager.GetNumOfTweetsSentInLastOneMonth() < MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth))
                    {
                        message = new Common.InfoMessageType("Your have reached the maximum number of tweets allowed for your DordaNix account. To increase your tweeting limit, Please login to your DordaNix account on http://www.dordanix.com, go to My Account page to increase your tweeting limit.");
                        return;
                    }
                    DataTable dtListingID = DbManager.GetListingByListingID(listingID.Value);
                    if (dtListingID != null && dtListingID.Rows.Count > 0)
                    {
                        //listing found
                        long productID = Convert.ToInt64(dtListingID.Rows[0]["ProductID"]);
                        // Only the first picture row is used, and only when its UploadedPath is
                        // non-null and not blank; otherwise the tweet goes out without an image.
                        DataTable dtPics = DbManager.GetAllPicturesForProduct(productID);
                        if (dtPics != null && dtPics.Rows.Count > 0)
                        {
                            string imageFile = null;
                            if (dtPics.Rows[0]["UploadedPath"] != DBNull.Value)
                                imageFile = dtPics.Rows[0]["UploadedPath"] as string;
                            if (!string.IsNullOrWhiteSpace(imageFile))
                            {
                                // DownloadData fetches the image synchronously; a download failure
                                // lands in the outer catch and no tweet is sent.
                                WebClient wc = new WebClient();
                                image = wc.DownloadData(imageFile);
                            }
                        }
                    }
                }

                // PostToTwitterAccount may set message to an exception text, but both branches
                // below overwrite it. A failed post therefore always reports the generic error
                // text rather than the exception.
                string tweetedItemID = PostToTwitterAccount(textToTweet, image, drvTwitterAccount, out message);
                if (!string.IsNullOrWhiteSpace(tweetedItemID))
                {
                    // The listing is recorded only after a non-blank tweet ID comes back, so
                    // IsListingTweeted matches only posts that succeeded.
                    message = new Common.InfoMessageType("Tweet published");
                    if (listingID != null && listingID.Value > 0)
                        DbManager.SaveListingTweeted(listingID.Value, drvTwitterAccount["AccountName"] as string, tweetedItemID);
                }
                else
                    message = new Common.ErrorMessageType("Oops! Some error occurred while tweeting. Please try again later.");
            }
            catch (Exception exc)
            {
                message = new Common.ErrorMessageType(exc.Message);
            }
        }

        /// <summary>
        /// Returns the published tweet's ID string, or null when the tweet was not published or any
        /// exception occurred. On an exception, message carries its text.
        /// </summary>
        private static string PostToTwitterAccount(string textToTweet, byte[] image, DataRowView drvTwitterAccount, out Common.AbstractMessageType message)
        {
            message = null;
            try
            {
                // The user token pair is read from the AccessToken and AccessTokenSecret columns
                // of the given row and set before publishing, so each call posts as that row's
                // account.
                Tweetinvi.Auth.SetUserCredentials("YOUR_TWITTER_CONSUMER_KEY"
                    , "YOUR_TWITTER_CONSUMER_SECRET"
                    , drvTwitterAccount["AccessToken"] as string
                    , drvTwitterAccount["AccessTokenSecret"] as string);

                Tweetinvi.Models.ITweet tweet = null;
                if (image == null)
                    tweet = Tweetinvi.Tweet.PublishTweet(textToTweet);
                else
                    tweet = Tweetinvi.Tweet.PublishTweetWithImage(textToTweet, image);

                // A result not flagged as published falls through to return null with message left
                // null.
                if (tweet.IsTweetPublished)
                    return tweet.IdStr;
            }
            catch (Exception exc)
            {
                message = new Common.ErrorMessageType(exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Resolves an eBay item ID to its stored listing and hands that one listing ID to the list
        /// overload of SendToTwitter. It checks that the feature is enabled, that a listing exists,
        /// that the SentToTwitter flag is not set, and the monthly quota.
        /// </summary>
        internal static void SendToTwitter(string itemID, out Common.AbstractMessageType message)
        {
            message = null;
            try
            {
                if (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth <= 0)
                {
                    message = new Common.InfoMessageType("Your DordaNix account is not enabled for Integration with Twitter. Please login to your DordaNix account on http://www.dordanix.com, go to My Account page to Enable Integration with Twitter feature.");
                    return;
                }

                //determine specified listing to be tweeted
                DataTable dt = DbManager.GetListingByeBayItemID(itemID);
                if (dt == null || dt.Rows.Count == 0)
                {
                    message = new Common.ErrorMessageType("No listing for specified eBay Item: " + itemID);
                    return;
                }

                // Uses the listing row's SentToTwitter flag for deduplication, unlike the
                // per-account check in SendTweetToSpecificTwitterAccount, and returns silently
                // with message null.
                if (Convert.ToBoolean(dt.Rows[0]["SentToTwitter"]))
                    return; //it has been tweeted before

                if (!(DbManager.GetNumOfTweetsSentInLastOneMonth() < MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth))
                {
                    message = new Common.InfoMessageType("Your have reached the maximum number of tweets allowed for your DordaNix account. To increase your tweeting limit, Please login to your DordaNix account on http://www.dordanix.com, go to My Account page to increase your tweeting limit.");
                    return;
                }

                // Only the first matching row is used when several listings share the item ID.
                long listingID = Convert.ToInt64(dt.Rows[0]["ListingID"]);
                List<long> listingIDs = new List<long>();
                listingIDs.Add(listingID);
                SendToTwitter(listingIDs, out message);
            }
            catch (Exception exc)
            {
                message = new Common.ErrorMessageType(exc.Message);
            }
        }

        #endregion Twitter

        #region logic

        /// <summary>
        /// Returns false only when the service gave no response or reported an exception status, so
        /// the caller can treat it as unreachable. A response carrying an ErrorMessage shows a
        /// dialog, starts shutdown and returns true with shutdownInitiated set. Otherwise the
        /// customer details are saved and true is returned.
        /// </summary>
        internal static bool LoginToWLAccountAndSaveCustomerDetails(out bool shutdownInitiated)
        {
            shutdownInitiated = false;
            long CustomerId = DbManager.GetCustomerId();
            LoginResponse resp = NormeVelManager.Instance.LoginToWLAccount(null, null, CustomerId);
            // The login is made with null credentials and the customer ID read from the local
            // database.
            if (resp == null || resp.StatusCode == STATUS_CODE.ExceptionOccurred)
                return false; //attempt to connect to wl webservicemanager timed out, or login encountered an exception on the wl webservice side
            // The shutdown branch returns before SaveCustomerDetailsInDb, so the in-memory
            // customer fields keep their earlier values.
            if (!string.IsNullOrWhiteSpace(resp.ErrorMessage))
            {
                MessageBox.Show(resp.ErrorMessage, "WL account validation error", MessageBoxButton.OK, MessageBoxImage.Error);
                MainWindowViewModel.Instance.Shutdown();
                shutdownInitiated = true;
                return true;
            }
            SaveCustomerDetailsInDb(resp.Customer);
            return true;
        }

        /// <summary>
        /// First copies every customer field into MainWindowViewModel static properties, then, when
        /// DbManager exists, writes encoded limits to the database. Without a DbManager only the
        /// in-memory values change. customerDOType must be non-null, or the first assignment
        /// throws.
        /// </summary>
        internal static void SaveCustomerDetailsInDb(CustomerDOType customerDOType)
        {
            MainWindowViewModel.CustomerId = customerDOType.CustomerId;
            MainWindowViewModel.FirstName = customerDOType.FirstName;
            MainWindowViewModel.MiddleInitial = customerDOType.MiddleInitial;
            MainWindowViewModel.LastName = customerDOType.LastName;
            MainWindowViewModel.EmailAddress = customerDOType.EmailAddress;
            MainWindowViewModel.CompanyName = customerDOType.CompanyName;
            MainWindowViewModel.TelephoneNumber = customerDOType.TelephoneNumber;
            MainWindowViewModel.CustomerUserId = customerDOType.UserId;
            MainWindowViewModel.Status = customerDOType.Status;
            MainWindowViewModel.IsGrantedFreeSubsForLife = customerDOType.IsGrantedFreeSubsForLife;
            MainWindowViewModel.IsReferralAccountOnly = customerDOType.IsReferralAccountOnly;
            MainWindowViewModel.MaxNbrOfActiveListingsAllowed = customerDOType.MaxNbrOfActiveListingsAllowed;
            MainWindowViewModel.MaxNbrOfListingsAllowed = customerDOType.MaxNbrOfListingsAllowed;
            MainWindowViewModel.MaxNbrOfPostsAllowedPerMonth = customerDOType.MaxNbrOfPostsAllowed;
            MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth = customerDOType.MaxNbrOfTweetsAllowed;
            MainWindowViewModel.DateCreated = customerDOType.DateCreated;
            // When IgnoreTrial is set, the billing start is placed one day before the current UTC
            // time, so the persisted BillingStartDate below is also this shifted value.
            if (MainWindowViewModel.IgnoreTrial) // (For testing purpose) it starts 1-day before billing start date. so that the subscription has been consumed , if ignore trial =true
                MainWindowViewModel.BillingStartDate = DateTime.UtcNow.AddDays(-1);
            else
                MainWindowViewModel.BillingStartDate = customerDOType.BillingStartDate;
            MainWindowViewModel.HasSubscribedForWLDesktopSolution = customerDOType.HasSubscribedForWLDesktopSolution;
            MainWindowViewModel.HasSubscribedForFBIntegration = customerDOType.HasSubscribedForFBIntegration;
            MainWindowViewModel.HasSubscribedForTWIntegration = customerDOType.HasSubscribedForTWIntegration;
            MainWindowViewModel.HasSubscribedForDataExport = customerDOType.HasSubscribedForDataExport;
            MainWindowViewModel.HasSubscribedForNoLogo = customerDOType.HasSubscribedForNoLogo;
            MainWindowViewModel.SubscriptionLevel = customerDOType.SubscriptionLevel;
            MainWindowViewModel.BillingMethod = customerDOType.BillingMethod;
            MainWindowViewModel.BillingPlanID = customerDOType.BillingPlanID;
            MainWindowViewModel.MaxNbrOfSitesAllowed = customerDOType.MaxNbrOfSitesAllowed;
            MainWindowViewModel.MaxNbrOfeBayAccountsAllowed = customerDOType.MaxNbrOfeBayAccountsAllowed;

            //persist
            if (DbManager != null)
            {
                // The active-listing, tweet and post limits go through the same encoder with the
                // customer ID. Sites and accounts use an encoder without it, and the total listing
                // limit uses its own encoder; these six values are what the database receives, not
                // the raw counts.
                string encMaxNbrOfActiveListings = EncodeMaxNbrOfActiveListings(MainWindowViewModel.CustomerId, MainWindowViewModel.MaxNbrOfActiveListingsAllowed);
                string encMaxNbrOfTweets = EncodeMaxNbrOfActiveListings(MainWindowViewModel.CustomerId, MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth);
                string encNbrOfPosts = EncodeMaxNbrOfActiveListings(MainWindowViewModel.CustomerId, MainWindowViewModel.MaxNbrOfPostsAllowedPerMonth);
                string encNbrOfSites = EncodeMaxNbrOfSitesOrAccsAllowed(MainWindowViewModel.MaxNbrOfSitesAllowed);
                string encNbrOfAccs = EncodeMaxNbrOfSitesOrAccsAllowed(MainWindowViewModel.MaxNbrOfeBayAccountsAllowed);
                string encMaxListingsAllowed = EncodeMaxNbrOfListings(MainWindowViewModel.CustomerId, MainWindowViewModel.MaxNbrOfListingsAllowed);
                DbManager.SaveCustomerIdAndPackageCode(MainWindowViewModel.CustomerId, MainWindowViewModel.CustomerUserId
                    , encMaxNbrOfActiveListings, encMaxNbrOfTweets, encNbrOfPosts, MainWindowViewModel.HasSubscribedForDataExport
                    , MainWindowViewModel.HasSubscribedForNoLogo, MainWindowViewModel.SubscriptionLevel, MainWindowViewModel.BillingMethod, MainWindowViewModel.BillingPlanID
                    , encNbrOfSites, encNbrOfAccs, MainWindowViewModel.BillingStartDate, encMaxListingsAllowed);
            }
        }

        /// <summary>
        /// Returns a WHERE fragment, without the WHERE keyword, for the listing-template, listing,
        /// order or marketplace-order table. Any other table yields an empty string. The result is
        /// also empty when both filters are blank or "All".
        /// </summary>
        internal static string GetSiteAndSellerWhereClause(DatabaseManager.TableNamesEnum tableName, string selectedSite, string selectedSeller)
        {
            if (tableName.Equals(DatabaseManager.TableNamesEnum.ListingTemplates))
                return GetSiteAndSellerWhereClauseForListingTemplates(selectedSite, selectedSeller);
            else if (tableName.Equals(DatabaseManager.TableNamesEnum.Listing))
                return GetSiteAndSellerWhereClauseForListings(selectedSite, selectedSeller);
            else if (tableName.Equals(DatabaseManager.TableNamesEnum.Orders))
                return GetSiteAndSellerWhereClauseForOrders(selectedSite, selectedSeller);
            else if (tableName.Equals(DatabaseManager.TableNamesEnum.AmznOrder))
                return GetSiteAndSellerWhereClauseForAmznOrders(selectedSite, selectedSeller);
            else return string.Empty;
        }

        /// <summary>
        /// Builds e.g. prefix.Site = 'US' AND prefix.eBayUserID IN (...) for site "US" and a chosen
        /// seller. Each part is added only when its filter is neither blank nor "All".
        /// </summary>
        private static string GetSiteAndSellerWhereClauseForListingTemplates(string selectedSite, string selectedSeller)
        {
            string clause = string.Empty;
            string templatesTablePrefix = DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(DatabaseManager.TableNamesEnum.ListingTemplates);
            // Single quotes in the site are doubled so that a value like O'Brien stays inside the
            // SQL literal.
            if (selectedSite != "All" && !string.IsNullOrWhiteSpace(selectedSite))
                clause = clause + templatesTablePrefix + ".Site = '" + selectedSite.Replace("'", "''") + "'";
            if (selectedSeller != null && selectedSeller != "All" && !string.IsNullOrWhiteSpace(selectedSeller))
            {
                // AND is inserted only when a site condition precedes, so a seller-only filter
                // starts directly with the IN clause.
                if (!string.IsNullOrWhiteSpace(clause)) clause += " AND ";
                // The seller is expanded to a list of account names through
                // GetAllSellerAccountsOldOrNew, so one selection can match several eBayUserID
                // values.
                List<string> tokens = GetAllSellerAccountsOldOrNew(selectedSeller);
                string sellers = Common.UtilsType.StringCollectionToCSV(tokens, true);
                clause = clause + templatesTablePrefix + ".eBayUserID IN (" + sellers + ")";
            }
            return clause;
        }

        /// <summary>
        /// Same shape as the template version but with the listing table prefix; the column names
        /// are the same.
        /// </summary>
        private static string GetSiteAndSellerWhereClauseForListings(string selectedSite, string selectedSeller)
        {
            string clause = string.Empty;
            string listingTablePrefix = DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(DatabaseManager.TableNamesEnum.Listing);

            if (selectedSite != "All" && !string.IsNullOrWhiteSpace(selectedSite))
                clause = clause + listingTablePrefix + ".Site = '" + selectedSite.Replace("'", "''") + "'";
            if (selectedSeller != null && selectedSeller != "All" && !string.IsNullOrWhiteSpace(selectedSeller))
            {
                if (!string.IsNullOrWhiteSpace(clause)) clause += " AND ";
                List<string> tokens = GetAllSellerAccountsOldOrNew(selectedSeller);
                string sellers = Common.UtilsType.StringCollectionToCSV(tokens, true);
                clause = clause + listingTablePrefix + ".eBayUserID IN (" + sellers + ")";
            }
            return clause;
        }

        /// <summary>
        /// Orders use SiteID and SellerUserID columns instead of Site and eBayUserID; the combining
        /// rules are otherwise identical.
        /// </summary>
        private static string GetSiteAndSellerWhereClauseForOrders(string selectedSite, string selectedSeller)
        {
            string clause = string.Empty;
            string ordersTablePrefix = DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(DatabaseManager.TableNamesEnum.Orders);

            if (selectedSite != "All" && !string.IsNullOrWhiteSpace(selectedSite))
                clause = clause + ordersTablePrefix + ".SiteID = '" + selectedSite.Replace("'", "''") + "'";
            if (selectedSeller != null && selectedSeller != "All" && !string.IsNullOrWhiteSpace(selectedSeller))
            {
                if (!string.IsNullOrWhiteSpace(clause)) clause += " AND ";
                List<string> tokens = GetAllSellerAccountsOldOrNew(selectedSeller);
                string sellers = Common.UtilsType.StringCollectionToCSV(tokens, true);
                clause = clause + ordersTablePrefix + ".SellerUserID IN (" + sellers + ")";
            }

            return clause;
        }

        /// <summary>
        /// Filters marketplace orders by MarketplaceId and SellerId. The seller is still expanded
        /// through GetAllSellerAccountsOldOrNew.
        /// </summary>
        private static string GetSiteAndSellerWhereClauseForAmznOrders(string marketplaceId, string sellerId)
        {
            string clause = string.Empty;
            string amznOrderTablePrefix = DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(DatabaseManager.TableNamesEnum.AmznOrder);

            if (!string.IsNullOrWhiteSpace(marketplaceId) && marketplaceId != "All")
                clause = clause + amznOrderTablePrefix + ".MarketplaceId = '" + marketplaceId.Replace("'", "''") + "'";

            if (!string.IsNullOrWhiteSpace(sellerId) && sellerId != "All")
            {
                if (!string.IsNullOrWhiteSpace(clause)) clause += " AND ";
                List<string> tokens = GetAllSellerAccountsOldOrNew(sellerId);
                string sellers = Common.UtilsType.StringCollectionToCSV(tokens, true);
                clause = clause + amznOrderTablePrefix + ".SellerId IN (" + sellers + ")";
            }

            return clause;
        }

        /// <summary>
        /// Copies each picture's UploadedPath into its LocalPath and saves the whole table in one
        /// call. Rows with a blank UploadedPath are left as they are, and any failure goes to
        /// WLExceptionHandler.
        /// </summary>
        internal static void UpdateAllEmptyLocalPaths()
        {
            try
            {
                DataTable dtPics = DbManager.GetAllPicturesWithEmptyLocalPath();
                if (dtPics == null || dtPics.Rows.Count == 0) return;
                foreach (DataRow picsRow in dtPics.Rows)
                {
                    string uploadedPath = picsRow["UploadedPath"] as string;
                    if (string.IsNullOrWhiteSpace(uploadedPath)) continue;
                    string localPath = uploadedPath;
                    if (string.IsNullOrWhiteSpace(localPath)) continue;
                    picsRow["LocalPath"] = localPath;
                }
                DbManager.SaveChanges(dtPics, DatabaseManager.TableNamesEnum.Pictures.ToString());
            }
            catch (Exception exc)
            {
                Helper.WLExceptionHandler.HandleException(exc, null, null);
            }
        }

        /// <summary>
        /// Parses "True" or "False" through Convert.ToBoolean. Blank input, or text such as "yes"
        /// or "1" that throws, returns defaultValue.
        /// </summary>
        internal static bool ConvertStringToBoolean(string boolString, bool defaultValue = false)
        {
            if (string.IsNullOrWhiteSpace(boolString)) return defaultValue;
            try
            {
                return Convert.ToBoolean(boolString);
            }
            catch(Exception) { } //most likely boolean conversion error
            return defaultValue;
        }

        /// <summary>
        /// Unparsable or blank strings count as false here, because the default parameter is not
        /// passed on. With trueMeansVisible false, "false", "" and "abc" all give Visible and
        /// "true" gives Collapsed.
        /// </summary>
        internal static string ConvertBoolStringToVisibility(string boolString, bool trueMeansVisible = true)
        {
            if (ConvertStringToBoolean(boolString) == trueMeansVisible)
                return Visibility.Visible.ToString();
            return Visibility.Collapsed.ToString();
        }

        /// <summary>
        /// Removes every HTML comment. "a&lt;!--x--&gt;b" has an opener at 1 and a closer at 6,
        /// giving "a" plus the text from index 9, which is "ab". The search restarts at index 0
        /// after each cut. An opener with no closer stops the loop and is left in place together
        /// with everything after it. A null input throws.
        /// </summary>
        internal static string StripOffHTMLComments(string HTMLContent)
        {
            int posOpeningComment = 0;
            int posClosingComment = 0;

            string strippedContent = HTMLContent;

            while ((posOpeningComment = strippedContent.IndexOf("<!--", 0)) != -1)
            {
                posClosingComment = strippedContent.IndexOf("-->", posOpeningComment);

                if (posClosingComment == -1)
                {
                    break;
                }

                // The 3 skips the length of the closing marker.
                strippedContent = strippedContent.Substring(0, posOpeningComment) + strippedContent.Substring(posClosingComment + 3);
            }
            return strippedContent;
        }

        #region Ebay-Bu blocking

        /// <summary>
        /// Runs each banner remover in a fixed order over the output of the previous one. A failure
        /// in either of the first two resets desc to the untouched input, discarding earlier
        /// removals. Failures in the later five keep what was already removed.
        /// WLLogoFoundAndRemoved comes only from the first remover.
        /// </summary>
        private static string RemovePoweredByBanners(string description, out bool WLLogoFoundAndRemoved)
        {
            WLLogoFoundAndRemoved = false;
            string desc = description;
            try
            {
                desc = RemovePoweredByDordaNix(desc, out WLLogoFoundAndRemoved);
            }
            catch (Exception) { desc = description; }
            try
            {
                desc = RemoveDordaNixVersionComment(desc);
            }
            catch (Exception) { desc = description; }
            try
            {
                desc = RemovePoweredByBlackthorne(desc);
            }
            catch (Exception) { }
            try
            {
                desc = RemovePoweredByTurboLister(desc);
            }
            catch (Exception) { }
            try
            {
                desc = RemovePoweredByTurboLister1(desc);
            }
            catch (Exception) { }
            try
            {
                desc = RemovePoweredBySixBit(desc);
            }
            catch (Exception) { }
            try
            {
                desc = RemovePoweredBySixBit1(desc);
            }
            catch (Exception) { }
            return desc;
        }

        /// <summary>
        /// Removes the &lt;center&gt;…&lt;/center&gt; block that surrounds the first
        /// PoweredByDordaNix.png reference, from the opening tag through the closing tag. Because
        /// the tags are searched in a lower-cased copy, &lt;CENTER&gt; also matches. The flag is
        /// set only when the cut succeeds; any error returns the input unchanged.
        /// </summary>
        private static string RemovePoweredByDordaNix(string description, out bool WLLogoFoundAndRemoved)
        {
            WLLogoFoundAndRemoved = false;
            if (string.IsNullOrWhiteSpace(description)) return description;
            // The logo position comes from the original text and is reused in the lower-cased
            // copy; ToLower keeps the length here, so the index lines up for ordinary text.
            int posLogo = description.IndexOf("PoweredByDordaNix.png");
            if (posLogo < 0) return description;
            string desc = description.ToLower();
            try
            {
                string LowerOpeningBlock = "<center>";
                string LowerClosingBlock = "</center>";

                int posEndingTag = desc.IndexOf(LowerClosingBlock, posLogo);
                // This LastIndexOf overload searches backwards from posLogo over posLogo+1
                // characters, which covers the whole prefix. It finds the nearest <center> before
                // the logo.
                int posBeginningTag = desc.LastIndexOf(LowerOpeningBlock, posLogo, posLogo + 1);
                // The cut is applied to the original text, so the surrounding content keeps its
                // case. A missing tag gives -1 and makes Remove throw, which the catch turns into
                // the unchanged input.
                desc = description.Remove(posBeginningTag, (posEndingTag - posBeginningTag) + LowerClosingBlock.Length);
                WLLogoFoundAndRemoved = true;
            }
            catch (Exception)
            {
                desc = description;
            }
            return desc;
        }

        /// <summary>
        /// Cuts only the first version comment that starts with OpeningComT, through its matching "
        /// --&gt;". Text without the marker or its closer comes back unchanged.
        /// </summary>
        private static string RemoveDordaNixVersionComment(string description)
        {
            string OpeningComT = "<!-- DordaNix Version: ";
            string ClosingComT = " -->";
            if (string.IsNullOrWhiteSpace(description)) return description;
            int iposOpNoD = description.IndexOf(OpeningComT);
            if (iposOpNoD < 0) return description;
            int iposClNoD = description.IndexOf(ClosingComT, iposOpNoD);
            if (iposClNoD < 0) return description;
            string desc = description.Substring(0, iposOpNoD) + description.Substring(iposClNoD + ClosingComT.Length);
            return desc;
        }

        /// <summary>
        /// Removes the first banner that begins with the exact LogoB markup, through the first
        /// ClosingLogoB after it, inclusive. The match is exact and case-sensitive, so any
        /// difference in spacing or quoting leaves the description unchanged.
        /// </summary>
        private static string RemovePoweredByBlackthorne(string description)
        {
            string LogoB = "<br/><br/><center><small> <a href=\"http://pages.ebay.com/blackthorne/\" target=\"_blank\"><img align=absbottom border=0 src=\"http://www.blackthornesw.com/bthome/BlackthorneB2Shade_GB.bmp\"</img></a></small></center><br/><center><font face=Arial,Helvetica size=2>Powered by <a href=\"http://pages.ebay.com/blackthorne/\" target=\"_blank\">";
            string ClosingLogoB = "</a></font></center>";
            if (string.IsNullOrWhiteSpace(description)) return description;
            int iposOpLogoB = description.IndexOf(LogoB);
            if (iposOpLogoB < 0) return description; //logo not found
            int iposClLogoB = description.IndexOf(ClosingLogoB, iposOpLogoB);
            if (iposClLogoB < 0) return description; //error closing logo tag not found
            // Keeps the text before the banner; the text after the closing marker is appended
            // below.
            string desc = description.Substring(0, iposOpLogoB);
            try
            {
                desc = desc + description.Substring(iposClLogoB + ClosingLogoB.Length);
            }
            catch (Exception)
            {
            }
            return desc;
        }

        /// <summary>
        /// Same cut-from-start-through-end approach, keyed on the uppercase &lt;CENTER&gt;&lt;IMG
        /// SRC=" form of the tagline image and ending at the next &lt;/FONT&gt;&lt;/CENTER&gt;.
        /// </summary>
        private static string RemovePoweredByTurboLister(string description)
        {
            string LogoTL = "<CENTER><IMG SRC=\"http://pics.ebay.com/aw/pics/sell/templates/images/k2/tagline.gif";
            string ClosingLogoTL = "</FONT></CENTER>";
            if (string.IsNullOrWhiteSpace(description)) return description;
            int iposOpLogoTL = description.IndexOf(LogoTL);
            if (iposOpLogoTL < 0) return description; //logo not found
            int iposClLogoTL = description.IndexOf(ClosingLogoTL, iposOpLogoTL);
            if (iposClLogoTL < 0) return description; //error closing logo tag not found
            string desc = description.Substring(0, iposOpLogoTL);
            try
            {
                desc = desc + description.Substring(iposClLogoTL + ClosingLogoTL.Length);
            }
            catch (Exception)
            {
            }
            return desc;
        }

        /// <summary>
        /// Variant for the single-quoted tagline image markup. It ends at the first &lt;/FONT&gt;
        /// after the image, so only that span is removed.
        /// </summary>
        private static string RemovePoweredByTurboLister1(string description)
        {
            string LogoTL = "<IMG SRC='http://pics.ebay.com/aw/pics/sell/templates/images/k2/tagline.gif'";
            string ClosingLogoTL = "</FONT>";
            if (string.IsNullOrWhiteSpace(description)) return description;
            int iposOpLogoTL = description.IndexOf(LogoTL);
            if (iposOpLogoTL < 0) return description; //logo not found
            int iposClLogoTL = description.IndexOf(ClosingLogoTL, iposOpLogoTL);
            if (iposClLogoTL < 0) return description; //error closing logo tag not found
            string desc = description.Substring(0, iposOpLogoTL);
            try
            {
                desc = desc + description.Substring(iposClLogoTL + ClosingLogoTL.Length);
            }
            catch (Exception)
            {
            }
            return desc;
        }

        /// <summary>
        /// Removes the first link that begins with LogoSB, up to and including the first "eCommerce
        /// Solution&lt;/a&gt;" after it.
        /// </summary>
        private static string RemovePoweredBySixBit(string description)
        {
            string LogoSB = "<a href=\"http://www.sixbitsoftware.com\"";
            string ClosingLogoSB = "eCommerce Solution</a>";
            if (string.IsNullOrWhiteSpace(description)) return description;
            int iposOpLogoSB = description.IndexOf(LogoSB);
            if (iposOpLogoSB < 0) return description; //logo not found
            int iposClLogoSB = description.IndexOf(ClosingLogoSB, iposOpLogoSB);
            if (iposClLogoSB < 0) return description; //error closing logo tag not found
            string desc = description.Substring(0, iposOpLogoSB);
            try
            {
                desc = desc + description.Substring(iposClLogoSB + ClosingLogoSB.Length);
            }
            catch (Exception)
            {
            }
            return desc;
        }

        /// <summary>
        /// Removes the first HTML comment that starts with versionComment, through its closing
        /// --&gt;.
        /// </summary>
        private static string RemovePoweredBySixBit1(string description)
        {
            string versionComment = "<!-- Version: SixBit";
            string closingComment = "-->";
            if (string.IsNullOrWhiteSpace(description)) return description;
            int iposOpVC = description.IndexOf(versionComment);
            if (iposOpVC < 0) return description; //version comment not found
            int iposClVC = description.IndexOf(closingComment, iposOpVC);
            if (iposClVC < 0) return description; //error closing comment tag not found
            string desc = description.Substring(0, iposOpVC);
            try
            {
                desc = desc + description.Substring(iposClVC + closingComment.Length);
            }
            catch (Exception)
            {
            }
            return desc;
        }

        /// <summary>
        /// Rewrites every stored description that contains the "&lt;!-- Begin Description --&gt;"
        /// marker so that only the text between the begin and end markers remains. A failure on one
        /// row is ignored and the loop moves on.
        /// </summary>
        internal static void FixBlackthorneDescriptions()
        {
            string queryText = "SELECT * FROM " + DatabaseManager.TableNamesEnum.ProductsDescription + " WHERE Description LIKE '%<!-- Begin Description -->%'";
            DataTable dt = DbManager.ExecuteSelectSQL(queryText);
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    string desc = dr["Description"] as string;
                    dr["Description"] = ExtractDescriptionFromBTDesc(desc);
                    // The whole table is saved on each pass, so the rows already changed are
                    // written at each step.
                    DbManager.SaveChanges(dt, DatabaseManager.TableNamesEnum.ProductsDescription.ToString());
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Keeps only the trimmed text strictly between the first begin marker and the next end
        /// marker. For "x&lt;!-- Begin Description --&gt; hi &lt;!-- End Description --&gt;y" it
        /// returns "hi". Without either marker the input comes back unchanged.
        /// </summary>
        private static string ExtractDescriptionFromBTDesc(string description)
        {
            string openingComT = "<!-- Begin Description -->";
            string closingComT = "<!-- End Description -->";

            int iOpning = description.IndexOf(openingComT);
            if (iOpning < 0) return description;
            int iClosing = description.IndexOf(closingComT, iOpning);
            if (iClosing < 0) return description;
            description = description.Substring(iOpning + openingComT.Length, (iClosing - iOpning - openingComT.Length)).Trim();
            return description;
        }

        #endregion Ebay-Bu blocking

        /// <summary>
        /// Rewrites the listing type from Chinese to Auction in the listing table and then in the
        /// template table. The SQL literals come from the enum names.
        /// </summary>
        internal static void ChangeChineseToAuctionInListingsAndTemplates()
        {
            string sqlCmd = "UPDATE " + DatabaseManager.TableNamesEnum.Listing + " SET ListingType = '" + ListingTypeCodeType.Auction + "' WHERE ListingType = '" + ListingTypeCodeType.Chinese + "'";
            DbManager.ExecuteSQL(sqlCmd);
            sqlCmd = "UPDATE " + DatabaseManager.TableNamesEnum.ListingTemplates + " SET ListingType = '" + ListingTypeCodeType.Auction + "' WHERE ListingType = '" + ListingTypeCodeType.Chinese + "'";
            DbManager.ExecuteSQL(sqlCmd);
        }

        /// <summary>
        /// Creates one rate line per existing consignor policy, in ConsignorPolicyID order. The
        /// policy's type and percent-or-amount are copied, and all new rows are saved in one call
        /// at the end.
        /// </summary>
        internal static void MigrateConsignorPolicies()
        {
            string qryPolicies = "SELECT * FROM " + DatabaseManager.TableNamesEnum.ConsignorPolicies + " ORDER BY ConsignorPolicyID";
            DataTable dtPolicies = DbManager.ExecuteSelectSQL(qryPolicies);

            // A where clause on ID -1 is used only to get an empty table with the rate columns,
            // which the loop then fills with new rows.
            string whereClause = "ConsignorPolicyID = -1";
            DataTable dtRates = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ConsignorPolicyRates, whereClause);
            foreach (DataRow drPolicies in dtPolicies.Rows)
            {
                DataRow drNew = dtRates.NewRow();
                drNew["ConsignorPolicyID"] = drPolicies["ConsignorPolicyID"];
                // Every migrated policy becomes a single line numbered 1 with an EndingSaleAmount
                // of 0.
                drNew["LineID"] = 1;
                drNew["PolicyType"] = drPolicies["PolicyType"];
                drNew["PercentOrAmount"] = drPolicies["PercentOrAmount"];
                drNew["EndingSaleAmount"] = 0;
                dtRates.Rows.Add(drNew);
            }
            DbManager.SaveChanges(dtRates, DatabaseManager.TableNamesEnum.ConsignorPolicyRates.ToString());
        }

        #endregion logic
    }
}
