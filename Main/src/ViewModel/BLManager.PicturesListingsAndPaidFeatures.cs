/*
 * Uploads local picture files to Google Drive and records the outcome on each picture's DataRow,
 * ends eBay listings that share a SKU and re-imports them, and builds the list of listing
 * durations for a category from stored feature data. Drive access goes through GetDriveService,
 * which authorizes with OAuth and copies the tokens into settings, and
 * CreateFolderOnGoogleDriveIfRequired, which caches the target folder ID in settings. It also
 * backfills file modification times, generates unused WL-prefixed item IDs, decides whether a
 * chargeable feature may proceed, and queues a sales refresh. The last two methods rewrite a
 * filter condition written against listing columns into a SELECT, or a COUNT over a UNION, on the
 * listing-templates or listings view.
 */
#region Using Directives

using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.Util.Store;

using Main.DatabaseManager;
using Common;
using Main.Helper;
using Main.UseCaseHandlers;
using Main.View;

#endregion

namespace Main.ViewModel
{
    /// <summary>
    /// Class for handling logic that doesn't belong to a particular viewModel or use case.
    /// </summary>
    public partial class BLManager : BaseViewModel
    {
        #region Pictures Management

        /// <summary>
        /// Picture data will be updated - sync called later.
        /// </summary>
        private static ErrorMessageType UploadPictureToGoogleDriveTask(
            DataRow drPicture,
            string picLocalPath,
            Dictionary<long, string> mapOfErrorMessageByPictureID
            )
        {
            // Dimensions are only filled in when either column is still null; if
            // GetImageDimensions returns false, both columns stay DBNull and the upload still goes
            // ahead.
            if (drPicture["LocalImageWidth"] == DBNull.Value || drPicture["LocalImageHeight"] == DBNull.Value)
            {
                int height;
                int width;
                // The out arguments come in the order height, then width, and are stored into the
                // matching columns below.
                if (GetImageDimensions(picLocalPath, out height, out width))
                {
                    drPicture["LocalImageWidth"] = width;
                    drPicture["LocalImageHeight"] = height;
                }
            }


            string errorMessage = null;
            string fileId;
            string uploadedPath;
            // Up to three attempts in total; each attempt that returns no uploaded path is
            // followed by a 250 ms pause, including the last one. For example, three failures mean
            // three upload calls and 750 ms of sleeping.
            int repeatCount = 0;
            int maxRepeatCount = 3;
            int repeatPause = 250;
            Decimal? uploadTimeInSecs;
            bool shouldRepeat;

            do
            {
                // Each attempt overwrites errorMessage, so only the last failure's message
                // survives to be reported.
                UploadPictureToGoogleDrive(picLocalPath, out errorMessage, out fileId, out uploadedPath, out uploadTimeInSecs);
                repeatCount = repeatCount + 1;
                if (string.IsNullOrWhiteSpace(uploadedPath))
                {
                    System.Threading.Thread.Sleep(repeatPause);
                }
                // The loop stops on the first attempt that yields a non-blank path, or after the
                // third attempt.
                shouldRepeat = repeatCount < maxRepeatCount && string.IsNullOrWhiteSpace(uploadedPath);
            }
            while (shouldRepeat);



            // Success is judged by uploadedPath alone, so a path with an error message set is
            // still recorded as uploaded, and the message is still returned below.
            if (!string.IsNullOrWhiteSpace(uploadedPath))
            {
                drPicture["UploadedPath"] = uploadedPath;
                drPicture["DateUploaded"] = DateTime.UtcNow;
                drPicture["UploadTimeInSecs"] = uploadTimeInSecs;

                // A successful upload clears any earlier UseByDate and upload error left on the
                // row.
                drPicture["UseByDate"] = DBNull.Value;
                drPicture["UploadErrorMessage"] = DBNull.Value;
            }
            else if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                errorMessage = "Error uploading image file: '" + picLocalPath + "', " + Environment.NewLine + errorMessage;
                drPicture["UploadErrorMessage"] = errorMessage;
                // PictureID must convert to Int64; a DBNull here makes Convert.ToInt64 throw
                // InvalidCastException.
                Int64 id = Convert.ToInt64(drPicture["PictureID"]);
                // The lock implies the map is shared by concurrent calls. Dictionary.Add throws
                // ArgumentException if this PictureID already has an entry.
                lock (mapOfErrorMessageByPictureID)
                {
                    mapOfErrorMessageByPictureID.Add(id, errorMessage);
                }

                LogManagerType.LogError(LogManager, errorMessage);
            }

            // A null result means no message was produced; any non-blank message, success or not,
            // becomes an ErrorMessageType.
            ErrorMessageType anError = null;
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                anError = new ErrorMessageType(errorMessage);
            }

            return anError;
        }

        /// <summary>
        /// Every outcome is reported through the out parameters; exceptions are caught and turned
        /// into errorMessage rather than thrown to the caller.
        /// </summary>
        private static void UploadPictureToGoogleDrive(
            string picLocalPath,
            out string errorMessage,
            out string fileId,
            out string uploadedPath,
            out decimal? uploadTimeInSecs
            )
        {
            errorMessage = null;
            fileId = null;
            uploadedPath = null;
            uploadTimeInSecs = 0;

            try
            {
                // A missing file fails immediately, without contacting Drive or reading any
                // setting.
                if (!System.IO.File.Exists(picLocalPath))
                {
                    errorMessage = string.Format("Picture does not exist: {0}", picLocalPath);
                    return;
                }

                // Uploading requires a non-blank WLGDAT setting. GetDriveService writes the access
                // token into this same setting, so it must have run at least once before any
                // upload can pass this check.
                string settingValue = DbManager.GetSettingValue(SettingNameEnum.WLGDAT.ToString());

                if (string.IsNullOrWhiteSpace(settingValue))
                {
                    errorMessage = string.Format(
                        "Google drive is not configured"
                        );
                    return;
                }
                // The extension match is case-sensitive: "photo.PNG" falls through to image/jpeg,
                // as does any extension not listed here.
                string extension = Path.GetExtension(picLocalPath);
                string stream = null;
                if (extension == ".bmp")
                {

                    stream = "image/bmp";
                }
                else if (extension == ".gif")
                {
                    stream = "image/gif";
                }
                else if (extension == ".png")
                {
                    stream = "image/png";
                }
                else
                {
                    stream = "image/jpeg";
                }





                // When no folder ID is cached, the folder helper calls GetDriveService itself, so
                // authorization and the token save can run twice for one upload.
                string folder = CreateFolderOnGoogleDriveIfRequired();
                DriveService drive = GetDriveService();

                //set the file properties (name, path, file mime-type)
                Google.Apis.Drive.v3.Data.File fileMetaData = new Google.Apis.Drive.v3.Data.File()
                {
                    Name = Path.GetFileName(picLocalPath),
                    Kind = "drive#file",
                    MimeType = stream,
                    Description = picLocalPath,
                    Parents = new List<string> { folder }
                };

                FilesResource.CreateMediaUpload googleRequest;
                Google.Apis.Drive.v3.Data.File uploadedPicture;
                // The source file stays open only for the duration of the blocking Upload call;
                // the response body is read after the stream is disposed.
                using (FileStream fsSource = new FileStream(picLocalPath, FileMode.Open, FileAccess.Read))
                {
                    googleRequest = drive.Files.Create(fileMetaData, fsSource, stream);
                    // The response is limited to id and webViewLink; only the id is used below.
                    googleRequest.Fields = "id, webViewLink";
                    googleRequest.Upload();
                }

                uploadedPicture = googleRequest.ResponseBody;
                if (uploadedPicture != null)
                {
                    fileId = uploadedPicture.Id;
                    // The recorded path is a constant base path followed by the Drive file ID.
                    uploadedPath = MainNonUIConstantsType.GOOGLE_DRIVE_BASE_PATH_FOR_UPLOADED_PICTURES + uploadedPicture.Id;
                    // An "anyone" reader permission lets the file be opened through its link
                    // without signing in.
                    var permission = new Google.Apis.Drive.v3.Data.Permission
                    {
                        Type = "anyone",
                        Role = "reader"
                    };
                    var modifyRequest = drive.Permissions.Create(permission, fileId);
                    googleRequest.Fields = "id";
                    // fileId and uploadedPath are already set at this point, so if this permission
                    // call throws, the caller still sees a path and treats the upload as
                    // successful, with the exception message attached.
                    modifyRequest.Execute();
                }
                else
                {
                    errorMessage = "Upload failed";
                }

            }
            catch (Exception exc)
            {
                // Only the exception message is kept; the stack trace and inner exceptions are
                // discarded.
                errorMessage = "Upload error: " + exc.Message;
            }
            finally
            {

            }
        }


        /// <summary>
        /// Builds a Drive client from OAuth credentials. It reads client_id.json from the current
        /// working directory and caches tokens in a file store under the user's Personal folder,
        /// and it blocks on AuthorizeAsync through .Result. When no stored token exists, the broker
        /// starts an interactive browser sign-in. Each call also saves the current access token,
        /// token type and refresh token into settings.
        /// </summary>
        private static DriveService GetDriveService()
        {

            DriveService service = null;
            UserCredential credential;


            using (var stream = new FileStream("client_id.json", FileMode.Open, FileAccess.Read))
            {
                string credPath = System.Environment.GetFolderPath(
                                        System.Environment.SpecialFolder.Personal);
                // FileDataStore treats this combined value as its storage folder, and its second
                // argument marks the path as complete rather than relative to the application data
                // folder.
                credPath = Path.Combine(credPath, ".credentials/googledrive.json");

                credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                    GoogleClientSecrets.Load(stream).Secrets,
                    Scopes,
                    "user",
                    System.Threading.CancellationToken.None,
                    new FileDataStore(credPath, true)).Result;
                Console.WriteLine("Credential file saved to: " + credPath);
            }

            string accessToken = credential.Token.AccessToken;
            string tokenType = credential.Token.TokenType;
            string refreshToken = credential.Token.RefreshToken;

            // These saves run on every call, so the stored tokens always match the credential used
            // most recently.
            DbManager.SaveSettings(SettingNameEnum.WLGDAT.ToString(), accessToken);
            DbManager.SaveSettings(SettingNameEnum.WLGDTT.ToString(), tokenType); // typically a Bearer token
            DbManager.SaveSettings(SettingNameEnum.WLGDRT.ToString(), refreshToken);



            // Create the service.
            service = new DriveService(new BaseClientService.Initializer()
            {
                HttpClientInitializer = credential,
                ApplicationName = MainWindowViewModel.ApplicationName,
            });

            return service;
        }


        /// <summary>
        /// Returns the cached WLGDFL folder ID when one is present. Otherwise it creates a folder
        /// in the Drive root, caches the new ID in WLGDFL and returns it. Null is returned only
        /// when Execute yields no file, and the upload then proceeds with a null parent.
        /// </summary>
        private static string CreateFolderOnGoogleDriveIfRequired()
        {
            string folderId = DbManager.GetSettingValue(SettingNameEnum.WLGDFL.ToString());
            if(!string.IsNullOrWhiteSpace(folderId))
            {
                return folderId;
            }

            DriveService service = GetDriveService();

            var fileMetadata = new Google.Apis.Drive.v3.Data.File()
            {
                Name = System.IO.Path.GetFileName("Wonder Lister Uploaded Pictures"),
                Description = "This folder was created and managed by Woner Lister. Do NOT delete or rename. Do not delete any files inside this folder.",
                MimeType = "application/vnd.google-apps.folder"
            };
            var request = service.Files.Create(fileMetadata);
            // Only the new folder's id is requested, because that is all that gets cached.
            request.Fields = "id";
            var file = request.Execute();
            if(file != null)
            {
                DbManager.SaveSettings(SettingNameEnum.WLGDFL.ToString(), file.Id);
                Console.WriteLine("Folder ID: " + file.Id);
                return file.Id;
            }

            return null;
        }

        #endregion

        #region Update Data

        internal static void UpdateLocalPathPicturesModifiedDate()
        {
            DataTable dataTable = DbManager.GetAllPictures();
            foreach (DataRow dr in dataTable.Rows)
            {
                if (dr["PictureLastModifiedOn"] != DBNull.Value) continue;

                if (string.IsNullOrWhiteSpace(dr["LocalPath"] as string))
                {
                    continue;
                }
                string localPath = dr["LocalPath"] as string;
                if (localPath.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                if (!System.IO.File.Exists(localPath))
                {
                    continue;
                }

                // The UTC write time is stored, so later comparisons must also use UTC.
                dr["PictureLastModifiedOn"] = System.IO.File.GetLastWriteTimeUtc(localPath);
            }

            DbManager.SaveChanges(dataTable, TableNamesEnum.Pictures.ToString());
        }

        #endregion

        #region Manage Listings

        /// <summary>
        /// Starts from one eBay item, takes the product of the first matching listing row, reads
        /// that product's SKU and ends every active listing with the same SKU. If the starting item
        /// is itself still active, it is included. Nothing happens when either lookup returns no
        /// rows.
        /// </summary>
        internal static void EndAllListingsWithMatchingSKUOfItemID(
            string itemID,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            DataTable dtListings = DbManager.GetListingByeBayItemID(itemID, dbConnection, dbTransaction);
            if (dtListings != null && dtListings.Rows.Count > 0)
            {
                Int64 productID = Convert.ToInt64(dtListings.Rows[0]["ProductID"]);
                DataTable dataTable = DbManager.GetProductByID(productID, dbConnection, dbTransaction);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    string sku = dataTable.Rows[0]["SKU"] as string;
                    EndAllListingsWithSKU(sku, dbConnection, dbTransaction);
                }
            }
        }

        /// <summary>
        /// A blank SKU returns at once, so listings are never matched on an empty SKU.
        /// </summary>
        private static void EndAllListingsWithSKU(
            string sku,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            if (string.IsNullOrWhiteSpace(sku))
            {
                return;
            }

            DataTable dtListing = DbManager.GetAllActiveListingsWithSKU(sku, dbConnection, dbTransaction);
            if (dtListing == null) return;

            foreach (DataRow dr in dtListing.Rows)
            {
                string eBayItemID = dr["eBayItemID"] as string;

                //## i.e. WL Listing
                if (eBayItemID.StartsWith("WL-")) continue;


                string eBayUserID = dr["eBayUserID"] as string;
                // The Site column must name a SiteCodeType member; otherwise Enum.Parse throws and
                // the remaining listings are not processed.
                SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dr["Site"] as string);
                // The seller account is read without the supplied connection and transaction.
                DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(null, eBayUserID);

                eBayAPIManagerType api = ApiManager.CreateInstanceWithAuthToken(
                   drSellerAccount["eBayAuthToken"] as string,
                   eBayUserID
                   );

                // A failed EndItem response is skipped silently and the loop moves on to the next
                // listing.
                MyApiResponseType response = api.EndItem(eBayItemID, EndReasonCodeType.NotAvailable, siteCode);
                if (response.IsSuccessful())
                {
                    Dictionary<string, string> mapOfSellerByeBayItemId = new Dictionary<string, string>();
                    mapOfSellerByeBayItemId.Add(eBayItemID, eBayUserID);

                    Dictionary<string, Int64> mapOfProductIDBySKU = new Dictionary<string, Int64>();
                    // Both maps are keyed by the eBay item ID and hold this single listing.
                    mapOfProductIDBySKU.Add(eBayItemID, Convert.ToInt64(dr["ProductID"]));
                    Int64 nbrImported;
                    ImportListingsUseCaseHandler anImportListingsUseCaseHandler;

                    anImportListingsUseCaseHandler = new ImportListingsUseCaseHandler(
                        refreshAccountEntries: false,
                        refreshOrderAlso: false,
                        importEndedListingsAlso: true
                        );

                    // Re-imports just this item with forceRefresh and importEndedListingsAlso, so
                    // the local row picks up its ended state. Start and end times are both the
                    // current moment.
                    anImportListingsUseCaseHandler.ImportListings(
                        mapOfSellerByeBayItemId,
                        mapOfProductIDBySKU,
                        null,
                        null,
                        DateTime.UtcNow, // importStartTime:
                        DateTime.UtcNow, // importEndTime
                        forceRefresh: true,
                        saveToDbInBackground: false,
                        nbrImported: out nbrImported
                        );
                }
            }
        }

        /// <summary>
        /// Returns false when the setting is missing or cannot be parsed. Convert.ToBoolean accepts
        /// "true" or "false" in any case, while a value such as "1" throws FormatException and also
        /// yields false.
        /// </summary>
        internal static bool IsSyncEndListingsWithSameSKU()
        {
            bool isSyncEndListingsWithSameSKU = false;
            string settingValue = DbManager.GetSettingValue(SettingNameEnum.SyncEndListingsWithSameSKU);
            if (!string.IsNullOrWhiteSpace(settingValue))
            {
                try
                {
                    isSyncEndListingsWithSameSKU = Convert.ToBoolean(settingValue);
                }
                catch (Exception)
                {
                }
            }
            return isSyncEndListingsWithSameSKU;
        }

        #endregion

        #region Listing Duration

        /// <summary>
        /// The ListingDuration feature value is parsed as entries separated by "||", each of the
        /// form key=listingType,key=setID. For example, "a=FixedPriceItem,b=7||a=Chinese,b=3" gives
        /// set 7 for fixed price and set 3 otherwise. Auction and Chinese both count as
        /// non-fixed-price types.
        /// </summary>
        internal static List<string> PopulateListOfDurations(SiteCodeType siteCode, string categoryID, bool isFixedPrice)
        {
            int durationSetID = -1;
            string categoryIDTmp = categoryID;
            string[] setIdDurationSetIDs = null;
            // Tries the given category first, then falls back to category "0". If neither has a
            // matching entry, durationSetID stays -1 and the durations are queried with -1.
            while (durationSetID == -1)
            {
                string listingDurations = DbManager.GetFeatureValueAsString(siteCode, categoryIDTmp, "ListingDuration");
                setIdDurationSetIDs = listingDurations.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string setIdDurationSetID in setIdDurationSetIDs)
                {
                    string[] listingTypeDurationID = setIdDurationSetID.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Each entry needs a comma and an "=" on both sides; a malformed entry throws
                    // IndexOutOfRangeException.
                    string listingType = listingTypeDurationID[0].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    string setID = listingTypeDurationID[1].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];

                    if (isFixedPrice)
                    {
                        if (listingType.ToLower().Equals(ListingTypeCodeType.FixedPriceItem.ToString().ToLower()))
                        {
                            durationSetID = Convert.ToInt32(setID);
                            break;
                        }
                    }
                    else
                    {
                        if (listingType.ToLower().Equals(ListingTypeCodeType.Auction.ToString().ToLower()) ||
                            listingType.ToLower().Equals(ListingTypeCodeType.Chinese.ToString().ToLower()))
                        {
                            durationSetID = Convert.ToInt32(setID);
                            break;
                        }
                    }

                }

                // When the category passed in is already "0", only one pass is made.
                if (categoryIDTmp == "0")
                {
                    break;
                }
                // A match in the first pass leaves durationSetID set, so the while condition ends
                // the loop without any fallback.
                if (durationSetID == -1)
                {
                    categoryIDTmp = "0";
                }
            }

            List<string> listOfDuration = new List<string>();
            DataTable dataTable = DbManager.GetListingDurations(siteCode, durationSetID);
            foreach (DataRow dr in dataTable.Rows)
            {
                string duration = dr["Duration"] as string;
                // The "Days_" prefix is stripped, so "Days_30" becomes "30", while a value such as
                // "GTC" is kept unchanged.
                if (duration.StartsWith("Days_"))
                {
                    duration = duration.Substring(5);
                }
                listOfDuration.Add(duration);
            }

            // Store-owner extended durations are read from category "0" only, as a comma-separated
            // list. Each one goes through the same prefix stripping and is added only if it is not
            // already present.
            string customDurations = DbManager.GetFeatureValueAsString(
                siteCode,
                "0",
                "StoreOwnerExtendedListingDurations"
                );
            if (!string.IsNullOrWhiteSpace(customDurations))
            {
                string[] customDurationsArray = customDurations.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (customDurationsArray != null)
                {
                    foreach (string customDuration in customDurationsArray)
                    {
                        string customDurationTmp = null;
                        if (customDuration.StartsWith("Days_"))
                        {
                            customDurationTmp = customDuration.Substring(5);
                        }
                        else
                        {
                            customDurationTmp = customDuration;
                        }

                        if (!listOfDuration.Contains(customDurationTmp))
                        {
                            listOfDuration.Add(customDurationTmp);
                        }
                    }
                }
            }

            // Auction listings always offer a one-day duration, even when the feature data lacks
            // it.
            if (!isFixedPrice && !listOfDuration.Contains("1"))
            {
                //## Even though the feature data doesn't have one day duration, it is supported.
                listOfDuration.Add("1");
            }

            DurationSorter durationSorter = new DurationSorter();
            // DurationSorter sets the final order of the returned list.
            listOfDuration.Sort(durationSorter);
            return listOfDuration;
        }

        #endregion

        #region Generate WL-Prefixed eBayItemID

        /// <summary>
        /// Draws a random number from 100000000 through 999999998, since Next excludes its upper
        /// bound, and prefixes it with "WL-". It repeats, sleeping 50 ms between tries, until no
        /// listing has that ID. The check and the later insert are separate steps, so uniqueness
        /// holds only at the moment of the check.
        /// </summary>
        internal static string GenerateUniqueWLEBayID()
        {
            string eBayItemID = null;
            while (true)
            {
                eBayItemID = "WL-" + new Random().Next(100000000, 999999999);
                DataTable dataTable = DbManager.GetListingByeBayItemID(eBayItemID);
                if (dataTable.Rows.Count == 0)
                {
                    break;
                }
                System.Threading.Thread.Sleep(50);
            }

            return eBayItemID;
        }

        #endregion

        /// <summary>
        /// Collects the UserID of every account returned by GetAllSellerAccounts(false) and hands
        /// the list to the seller-profiles handler together with the progress handler.
        /// </summary>
        internal static UseCaseResponseType GetSellerProfiles(IProgressMessageHandler progressMessageHandler)
        {
            DataTable dtAccount = DbManager.GetAllSellerAccounts(false);
            List<string> listOfUserIDs = new List<string>();
            foreach (DataRow dr in dtAccount.Rows)
            {
                string eBayUserID = dr["UserID"] as string;
                listOfUserIDs.Add(Convert.ToString(eBayUserID));
            }

            GetSellerProfilesUseCaseHandler anUseCaseHandler = new GetSellerProfilesUseCaseHandler();

            return anUseCaseHandler.GetSellerProfiles(listOfUserIDs, null, progressMessageHandler);
        }

        #region Paid Features Management

        /// <summary>
        /// A feature that is not chargeable, or one that has been paid for, returns true. Otherwise
        /// the user is asked: declining returns false with wantsToSubscribeNow false, and accepting
        /// also returns false but sets wantsToSubscribeNow true. The caller must therefore start
        /// the subscription and not run the feature.
        /// </summary>
        internal static bool OkToProceedWithChargeableFeature(ChargeableFeaturesEnum featureID, out bool wantsToSubscribeNow)
        {
            wantsToSubscribeNow = false;

            if (!IsFeatureCurrentlyChargeable(featureID))
            {
                return true;
            }

            if (HasCustomerPaid(featureID))
            {
                return true;
            }

            if (!CustomerWantsToPay(featureID))
            {
                return false;
            }

            wantsToSubscribeNow = true;

            return false;
        }

        internal static bool IsFeatureCurrentlyChargeable(ChargeableFeaturesEnum featureID)
        {
            // WLDE is the only feature treated as chargeable.
            if (featureID.Equals(ChargeableFeaturesEnum.WLDE))
            {
                return true;
            }
            return false;
        }

        private static bool HasCustomerPaid(ChargeableFeaturesEnum featureID)
        {

            if (featureID.Equals(ChargeableFeaturesEnum.WLDE))
            {
                // Payment status for WLDE comes from
                // MainWindowViewModel.HasSubscribedForDataExport; every other feature counts as
                // paid.
                return MainWindowViewModel.HasSubscribedForDataExport;
            }
            return true;
        }

        private static bool CustomerWantsToPay(ChargeableFeaturesEnum featureID)
        {
            // Shows a modal Yes/No box with Yes as the default; only an explicit Yes returns true.
            if (System.Windows.MessageBox.Show(
                "You are currently not subscribed to this feature. Would you like to subscribe now?",
                "Feature requires subscription",
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Question,
                System.Windows.MessageBoxResult.Yes
                ) == System.Windows.MessageBoxResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Queues a one-time background RefreshNotPaidOrNotShippedSales request scheduled for now.
        /// Any failure to insert the entry is swallowed.
        /// </summary>
        internal static void RefreshNotPaidOrNotShippedSalesPostUpgrade()
        {
            try
            {
                QueueEntryDOType tempQueueEntry = new QueueEntryDOType(isForeground: false);
                tempQueueEntry.RequestCode = RequestCodeType.RefreshNotPaidOrNotShippedSales;
                tempQueueEntry.IsOneTimeOnly = true;
                tempQueueEntry.ScheduledTime = DateTime.UtcNow;

                DbManager.InsertQueueEntry(tempQueueEntry);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Transform sql condition for listing templates and listings"

        /// <param name="sqlCondition">The sql condition on Listings.</param>
        internal static string TransformSqlConditionForListingTemplates(
            string sqlCondition,
            SiteCodeType? _siteCode,
            string _eBayUserID,
            string forViewName,
            bool generateCountSQL = false)
        {
            // Checking for "AND (" before "OR (" means a condition containing both is split on
            // AND. For example, "(p.SKU = 'A') AND (p.UPC = '1')" becomes two parts joined by AND,
            // while a condition with neither marker stays a single part.
            string[] conditionsParts = null;
            bool conditionsPartsAreAnded = false;

            if (sqlCondition.Contains("AND ("))
            {
                conditionsParts = sqlCondition.Split(new string[] { " AND " }, StringSplitOptions.RemoveEmptyEntries);
                conditionsPartsAreAnded = true;
            }
            else if (sqlCondition.Contains("OR ("))
            {
                conditionsParts = sqlCondition.Split(new string[] { " OR " }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                conditionsParts = new string[] { sqlCondition };
            }

            List<string> subQueryConditions = new List<string>();
            // A null _siteCode turns into an empty string through Nullable ToString.
            string whereClause = GetSiteAndSellerWhereClause(TableNamesEnum.ListingTemplates, _siteCode.ToString(), _eBayUserID);

            string tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ListingTemplates);

            for (int i = 0; i < conditionsParts.Length; i++)
            {
                string conditionsPart = conditionsParts[i];
                // A SKU part also matches variation SKUs. When parts are joined by AND, it is
                // rewritten in place as (original OR template ID in the variations subquery). When
                // they are joined by OR, it stays as it is and the subquery, with the site and
                // seller clause added, becomes a separate UNION branch.
                if (conditionsPart.StartsWith("(p.SKU"))
                {
                    // TrimStart and TrimEnd remove every leading "(" and trailing ")", not just
                    // one of each.
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    // Every "p." in the part is removed, including any inside a literal value.
                    subCondition = subCondition.Replace("p.", "");
                    subCondition = tablePrefix + ".ListingTemplateID IN (SELECT DISTINCT ListingTemplateID FROM ListingTemplateVariations WHERE " + subCondition + ")";
                    if (conditionsPartsAreAnded)
                    {
                        conditionsParts[i] = "(" + conditionsPart + " OR " + subCondition + ")";
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(whereClause))
                    {
                        subCondition = subCondition + " AND " + whereClause;
                    }
                    subQueryConditions.Add(subCondition);
                }
                else if (conditionsPart.StartsWith("(p.UPC"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    // For example, "(p.UPC = '123')" becomes "Name = 'UPC' AND Value  = '123'" and
                    // is then searched in template item specifics, OR-ed with the original test.
                    subCondition = subCondition.Replace("p.UPC", "Name = 'UPC' AND Value ");
                    subCondition = "(" + conditionsPart + " OR " + tablePrefix + ".ListingTemplateID IN (SELECT DISTINCT ListingTemplateID FROM ListingTemplateItemSpecifics WHERE " + subCondition + "))";

                    conditionsParts[i] = subCondition;
                }
                else if (conditionsPart.StartsWith("(pi.LocalPath"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("pi.LocalPath", "LocalPath");
                    // A picture path test becomes a test on product ID, matched through
                    // ProductPictures against Pictures rows whose LocalPath satisfies it.
                    subCondition = "(p.ProductID IN (SELECT DISTINCT ProductID FROM ProductPictures WHERE PictureID IN (SELECT DISTINCT PictureID FROM Pictures WHERE " + subCondition + ")))";

                    conditionsParts[i] = subCondition;
                }
                else if (conditionsPart.StartsWith("(pd.Description"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("pd.", "");

                    // A description test becomes a product ID test against ProductsDescription
                    // rows.
                    subCondition = "(p.ProductID IN (SELECT DISTINCT ProductID FROM ProductsDescription WHERE " + subCondition + "))";

                    conditionsParts[i] = subCondition;
                }
            }
            // The parts are joined again with the same operator they were split on. Parts that
            // matched no prefix pass through unchanged.
            string updatedSqlCondition = string.Empty;

            foreach (string conditionPart in conditionsParts)
            {
                if (!string.IsNullOrWhiteSpace(updatedSqlCondition))
                {
                    if (conditionsPartsAreAnded)
                    {
                        updatedSqlCondition += " AND ";
                    }
                    else
                    {
                        updatedSqlCondition += " OR ";
                    }
                }
                updatedSqlCondition += conditionPart;
            }

            string sql = string.Empty;

            if (generateCountSQL)
            {
                // The FROM clause is followed by " AND ", so it must already end inside a WHERE
                // clause.
                string temp = "SELECT " + tablePrefix + ".ListingTemplateID " + BaseSQLServerDatabaseManagerType.GetListingTemplatesViewSQLFromClause();
                sql = temp + " AND " + updatedSqlCondition;
                if (!string.IsNullOrWhiteSpace(whereClause))
                {
                    sql = sql + " AND " + whereClause;
                }

                foreach (string subQueryCondition in subQueryConditions)
                {
                    sql = sql + " UNION " + temp + " AND " + subQueryCondition;
                }
                // UNION removes duplicate IDs, so a template that matches both the main query and
                // a SKU branch is counted once.
                sql = "SELECT COALESCE(COUNT(*),0) FROM (" + sql + ") AS X";
            }
            else
            {
                // Without the count flag, each UNION branch repeats the full view SELECT, so all
                // branches return the same columns.
                sql = DbManager.GetListingTemplatesViewSQL(forViewName, false) + " AND " + updatedSqlCondition;
                if (!string.IsNullOrWhiteSpace(whereClause))
                {
                    sql = sql + " AND " + whereClause;
                }

                foreach (string subQueryCondition in subQueryConditions)
                {
                    sql = sql + " UNION " + DbManager.GetListingTemplatesViewSQL(forViewName, false) + " AND " + subQueryCondition;
                }
            }

            return sql;
        }

        /// <param name="sqlCondition">The sql condition on Listings.</param>
        internal static string TransformSqlConditionForListings(
            string sqlCondition,
            SiteCodeType? siteCode,
            string eBayUserID,
            string forViewName,
            bool generateCountSQL = false)
        {
            string[] conditionsParts = null;
            bool conditionsPartsAreAnded = false;

            if (sqlCondition.Contains("AND ("))
            {
                conditionsParts = sqlCondition.Split(new string[] { " AND " }, StringSplitOptions.RemoveEmptyEntries);
                conditionsPartsAreAnded = true;
            }
            else if (sqlCondition.Contains("OR ("))
            {
                conditionsParts = sqlCondition.Split(new string[] { " OR " }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                conditionsParts = new string[] { sqlCondition };
            }

            List<string> subQueryConditions = new List<string>();
            // A null siteCode turns into an empty string through Nullable ToString.
            string whereClause = GetSiteAndSellerWhereClause(TableNamesEnum.Listing, siteCode.ToString(), eBayUserID);

            string tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing);

            for (int i = 0; i < conditionsParts.Length; i++)
            {
                // Only this method trims parts before matching, so a part with leading spaces
                // still matches a prefix here. Parts that match no prefix keep their untrimmed
                // text when rejoined.
                string conditionsPart = conditionsParts[i].Trim();
                // SKU parts follow the same in-place versus UNION rule as the template version,
                // using ListingVariations and ListingID.
                if (conditionsPart.StartsWith("(p.SKU"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("p.", "");
                    subCondition = tablePrefix + ".ListingID IN (SELECT DISTINCT ListingID FROM ListingVariations WHERE " + subCondition + ")";
                    if (conditionsPartsAreAnded)
                    {
                        conditionsParts[i] = "(" + conditionsPart + " OR " + subCondition + ")";
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(whereClause))
                    {
                        subCondition = subCondition + " AND " + whereClause;
                    }
                    subQueryConditions.Add(subCondition);
                }
                else if (conditionsPart.StartsWith("(p.UPC"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("p.UPC", "Name = 'UPC' AND Value ");
                    // For example, "(p.UPC = '123')" is OR-ed with a ListingItemSpecifics subquery
                    // testing Name = 'UPC' AND Value  = '123'.
                    subCondition = "(" + conditionsPart + " OR " + tablePrefix + ".ListingID IN (SELECT DISTINCT ListingID FROM ListingItemSpecifics WHERE " + subCondition + "))";

                    conditionsParts[i] = subCondition;
                }
                else if (conditionsPart.StartsWith("(pi.LocalPath"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("pi.LocalPath", "LocalPath");
                    subCondition = "(p.ProductID IN (SELECT DISTINCT ProductID FROM ProductPictures WHERE PictureID IN (SELECT DISTINCT PictureID FROM Pictures WHERE " + subCondition + ")))";

                    conditionsParts[i] = subCondition;
                }
                else if (conditionsPart.StartsWith("(pd.Description"))
                {
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("pd.", "");

                    subCondition = "(p.ProductID IN (SELECT DISTINCT ProductID FROM ProductsDescription WHERE " + subCondition + "))";

                    conditionsParts[i] = subCondition;
                }
                else if (conditionsPart.StartsWith("(l.FolderCount"))
                {
                    // For example, "(l.FolderCount > 0)" becomes ((SELECT COALESCE(COUNT(*),0)
                    // FROM FolderContents WHERE ContentType = 'LI' AND ContentID = l.ListingID)  >
                    // 0), a correlated count of the folders holding the listing.
                    string subCondition = conditionsPart.TrimStart("(".ToCharArray());
                    subCondition = subCondition.TrimEnd(")".ToCharArray());
                    subCondition = subCondition.Replace("l.FolderCount", "");

                    subCondition = "((SELECT COALESCE(COUNT(*),0) FROM FolderContents WHERE ContentType = 'LI' AND ContentID = l.ListingID) " + subCondition + ")";

                    conditionsParts[i] = subCondition;
                }
            }
            // The parts are joined again with the same operator they were split on.
            string updatedSqlCondition = string.Empty;

            foreach (string conditionPart in conditionsParts)
            {
                if (!string.IsNullOrWhiteSpace(updatedSqlCondition))
                {
                    if (conditionsPartsAreAnded)
                    {
                        updatedSqlCondition += " AND ";
                    }
                    else
                    {
                        updatedSqlCondition += " OR ";
                    }
                }
                updatedSqlCondition += conditionPart;
            }

            string sql = string.Empty;

            if (generateCountSQL)
            {
                // The FROM clause is followed by " AND ", so it must already end inside a WHERE
                // clause.
                string temp = "SELECT " + tablePrefix + ".ListingID " + BaseSQLServerDatabaseManagerType.GetListingsViewSQLFromClause();
                sql = temp + " AND " + updatedSqlCondition;
                if (!string.IsNullOrWhiteSpace(whereClause))
                {
                    sql = sql + " AND " + whereClause;
                }

                foreach (string subQueryCondition in subQueryConditions)
                {
                    sql = sql + " UNION " + temp + " AND " + subQueryCondition;
                }
                // UNION removes duplicate IDs, so a listing that matches several branches is
                // counted once.
                sql = "SELECT COALESCE(COUNT(*),0) FROM (" + sql + ") AS X";
            }
            else
            {
                // Without the count flag, each UNION branch repeats the full listings view SELECT,
                // so all branches return the same columns.
                sql = DbManager.GetListingsViewSQL(forViewName, false) + " AND " + updatedSqlCondition;
                if (!string.IsNullOrWhiteSpace(whereClause))
                {
                    sql = sql + " AND " + whereClause;
                }

                foreach (string subQueryCondition in subQueryConditions)
                {
                    sql = sql + " UNION " + DbManager.GetListingsViewSQL(forViewName, false) + " AND " + subQueryCondition;
                }
            }

            return sql;
        }
        #endregion
    }
}
