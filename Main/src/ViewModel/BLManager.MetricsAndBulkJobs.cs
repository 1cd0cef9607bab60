/*
 * Gathers usage metrics for a periodic report, sets consignor paid flags on sales, applies bulk
 * product edits through the product editor, fills in missing picture dimensions, and tracks bulk
 * data exchange jobs for each seller account. Persistence goes through DbManager: rows are read
 * into DataTables, edited in memory and written back with SaveChanges, so each method changes only
 * the rows its own query returned. Job tracking follows a fixed order.
 * UpdateJobsStatusesForAllSellers calls UpdateJobsStatusesForSeller for each seller, which stores
 * each job through SaveJobInDb (adding it through AddJobInDb when it is new) and then calls
 * DownloadResponseFileIfNeeded for completed jobs, which needs the row that the save created.
 * GetApiManager supplies the authenticated API client and site code for every eBay call made here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows;
using System.Web;
using System.Xml;

using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Amazon;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using Main.Helper;
using Microsoft.Win32;
using System.Diagnostics.Eventing.Reader;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;



namespace Main.ViewModel
{
    public partial class BLManager: BaseViewModel
    {



        #region Business Logic Methods


        
        #region Support Mode Related

        #region Metrics

        /// <summary>
        /// Sends the metrics report at most once every 30 days. The first try decides whether the
        /// interval has passed, and any failure there, such as a setting that is not a number,
        /// skips the run without touching the timestamp. Once past that gate, the finally block
        /// stamps CM_LAST with the current UTC ticks whether or not the send succeeded, so a failed
        /// send waits for the next 30-day window.
        /// </summary>
        internal static void SaveClientMetrics()
        {
            try
            {
                // The setting holds DateTime ticks in the same text form the finally block writes;
                // a blank value means no collection has been recorded.
                string strLastCollected = DbManager.GetSettingValue(Main.DataObject.SettingNameEnum.CM_LAST);
                // MinValue makes the elapsed-days check pass, so a missing setting leads straight
                // to collection.
                DateTime dtLastCollected = DateTime.MinValue; 
                if (!string.IsNullOrWhiteSpace(strLastCollected))
                {
                    dtLastCollected = new DateTime(Convert.ToInt64(strLastCollected));
                }
                // Example: a value stamped 12 days ago gives 12 < 30 and returns, while one from
                // 45 days ago falls through to collection. The subtraction works on raw ticks,
                // which matches the UtcNow.Ticks value stored below.
                if ((DateTime.UtcNow - dtLastCollected).TotalDays < 30)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                var rq = new NormeVel.SaveClientMetricsRequest();
                rq.NumComputers = DbManager.GetNumComputers();
                rq.NumSites = DbManager.GetNumSites();
                rq.NumProducts = DbManager.GetCountOfProducts();
                rq.NumInventoryProducts = DbManager.GetNumInventoryProducts();
                rq.NumListings = DbManager.GetNumListings();
                rq.NumActiveListings = DbManager.GetNumActiveListings();
                rq.NumWLScheduledistings = DbManager.GetNumWLScheduledistings();
                rq.NumeBayScheduledistings = DbManager.GetNumeBayScheduledistings();
                rq.NumListingsWithLogo = DbManager.GetNumActiveListingsWithLogo();
                rq.NumListingsWithVariations = DbManager.GetNumListingsWithVariations();
                rq.NumListingsWithCompatibilities = DbManager.GetNumListingsWithCompatibilities();
                rq.NumListingsWithBestOffer = DbManager.GetNumListingsWithBestOffer();
                rq.NumTransactions = DbManager.GetNumTransactions();
                rq.NumOrders = DbManager.GetNumOrders();
                rq.NumCategoriesUsed = DbManager.GetNumCategoriesUsed();
                Dictionary<string, decimal> saleAmounts;
                Dictionary<string, long> orderCounts;
                // Both dictionaries are keyed by currency code text. Only the five currencies
                // below are reported, and a currency with no entry is sent as zero because each
                // lookup is guarded by ContainsKey.
                DbManager.GetSaleAmountsAndCountsByCurrencies(out saleAmounts, out orderCounts);
                rq.SaleAmount_USD = saleAmounts.ContainsKey(CurrencyCodeType.USD.ToString()) ? saleAmounts[CurrencyCodeType.USD.ToString()] : 0M;
                rq.NumOrders_USD = orderCounts.ContainsKey(CurrencyCodeType.USD.ToString()) ? orderCounts[CurrencyCodeType.USD.ToString()] : 0;
                rq.SaleAmount_CAD = saleAmounts.ContainsKey(CurrencyCodeType.CAD.ToString()) ? saleAmounts[CurrencyCodeType.CAD.ToString()] : 0M;
                rq.NumOrders_CAD = orderCounts.ContainsKey(CurrencyCodeType.CAD.ToString()) ? orderCounts[CurrencyCodeType.CAD.ToString()] : 0;
                rq.SaleAmount_AUD = saleAmounts.ContainsKey(CurrencyCodeType.AUD.ToString()) ? saleAmounts[CurrencyCodeType.AUD.ToString()] : 0M;
                rq.NumOrders_AUD = orderCounts.ContainsKey(CurrencyCodeType.AUD.ToString()) ? orderCounts[CurrencyCodeType.AUD.ToString()] : 0;
                rq.SaleAmount_GBP = saleAmounts.ContainsKey(CurrencyCodeType.GBP.ToString()) ? saleAmounts[CurrencyCodeType.GBP.ToString()] : 0M;
                rq.NumOrders_GBP = orderCounts.ContainsKey(CurrencyCodeType.GBP.ToString()) ? orderCounts[CurrencyCodeType.GBP.ToString()] : 0;
                rq.SaleAmount_EUR = saleAmounts.ContainsKey(CurrencyCodeType.EUR.ToString()) ? saleAmounts[CurrencyCodeType.EUR.ToString()] : 0M;
                rq.NumOrders_EUR = orderCounts.ContainsKey(CurrencyCodeType.EUR.ToString()) ? orderCounts[CurrencyCodeType.EUR.ToString()] : 0;
                // The connection string is parsed so that the credential keys can be dropped
                // before it is sent. Remove does nothing when a key is absent, for example with
                // integrated security.
                var csb = new System.Data.SqlClient.SqlConnectionStringBuilder(DbManager.GetConnectionString());
                csb.Remove("Password");
                csb.Remove("User ID");
                rq.DBConnectionString = csb.ConnectionString;
                // Each server property becomes one Name=value line, and every line ends with a
                // newline, the last one included.
                rq.SQLServerProperties =  "ComputerNamePhysicalNetBIOS=" + DbManager.GetServerProperty("ComputerNamePhysicalNetBIOS") + System.Environment.NewLine +
                            "Edition=" + DbManager.GetServerProperty("Edition") + System.Environment.NewLine +
                            "EngineEdition=" + DbManager.GetServerProperty("EngineEdition") + System.Environment.NewLine +
                            "InstanceName=" + DbManager.GetServerProperty("InstanceName") + System.Environment.NewLine +
                            "IsIntegratedSecurityOnly=" + DbManager.GetServerProperty("IsIntegratedSecurityOnly") + System.Environment.NewLine +
                            "IsSingleUser=" + DbManager.GetServerProperty("IsSingleUser") + System.Environment.NewLine +
                            "MachineName=" + DbManager.GetServerProperty("MachineName") + System.Environment.NewLine +
                            "ProductVersion=" + DbManager.GetServerProperty("ProductVersion") + System.Environment.NewLine +
                            "ServerName=" + DbManager.GetServerProperty("ServerName") + System.Environment.NewLine;
                rq.NumTwitterAccounts = DbManager.GetNumTwitterAccounts();
                rq.NumFacebookAccounts = DbManager.GetNumFacebookAccounts();
                rq.NumProductCustomFields = DbManager.GetNumProductCustomFields();
                rq.NumAdTemplates = DbManager.GetNumAdTemplates();
                rq.NumAutomationRulesDefined = DbManager.GetNumAutomationRulesDefined();
                rq.NumUniqueListingsWithPendingAutomationRule = DbManager.GetNumUniqueListingsWithPendingAutomationRule();
                rq.NumConsignors = DbManager.GetNumConsignors();
                rq.NumConsignorPolicies = DbManager.GetNumConsignorPolicies();
                rq.NumListingsWithConsignor = DbManager.GetNumListingsWithConsignor();

                rq.NumPaymentProfiles = DbManager.GetNumPaymentProfiles();
                rq.NumShippingProfiles = DbManager.GetNumShippingProfiles();
                rq.NumReturnPolicyProfiles = DbManager.GetNumReturnPolicyProfiles();

                rq.DBSizeInMB = DbManager.GetDBSizeInMB(MainWindowViewModel.DatabaseName);

                // Any exception from gathering the counts or from this call goes to
                // WLExceptionHandler, and the timestamp is still written in finally.
                var response = Helper.NormeVelManager.Instance.SaveClientMetrics(rq);

            }
            catch (Exception ex)
            {
                WLExceptionHandler.HandleException(ex);
            }
            finally
            {
                // The stored text is a tick count that the gate above parses back with
                // Convert.ToInt64.
                var newSetting = new Main.DataObject.SettingsDOType();
                newSetting.SettingName = Main.DataObject.SettingNameEnum.CM_LAST;
                newSetting.SettingValue = DateTime.UtcNow.Ticks.ToString();

                DbManager.SaveSettings(newSetting);
            }
        }

        #endregion  

        #region Consignor Related

        /// <summary>
        /// Sets IsConsignorPaid to markAsPaid on the sales that match the given order line item
        /// IDs, and posts progress and result text to owner.Message when an owner is given. Rows
        /// whose ConsignorID is null or not positive stay unchanged and are counted as skipped. All
        /// edited rows are written in one SaveChanges call after the loop.
        /// </summary>
        internal static void UpdateConsignorSalesPaidStatus(BaseViewModel owner, List<string> listOfOrderLineItemIDs, bool markAsPaid = true)
        {
            // A null or empty list is a silent no-op: no query runs and no message is shown.
            if (listOfOrderLineItemIDs == null || listOfOrderLineItemIDs.Count == 0)
                return;

            var dtTransaction = DbManager.GetAllTransactionsByOrderLineItemIDs(listOfOrderLineItemIDs);
            // A null table is treated as a database failure, and nothing is changed.
            if (dtTransaction == null)
            {
                if (owner != null)
                {
                    owner.Message = new ErrorMessageType("Database error. Please try again after some time.");
                }
                return;
            }
            int paidStateUpdatedCount = 0;
            int skippedCount = 0;
            foreach (DataRow dr in dtTransaction.Rows)
            {
                // The counter advances for every row, skipped ones included. The progress total is
                // the number of IDs passed in, so the two numbers differ when the query returns a
                // different number of rows than IDs.
                paidStateUpdatedCount++;
                if (owner != null)
                {
                    owner.Message = new InfoMessageType("Updating Consignor Paid status for " + paidStateUpdatedCount + "/" + listOfOrderLineItemIDs.Count + " sales");
                }
                // Example: a ConsignorID of 7 gets the flag, while DBNull or 0 is skipped.
                if (dr["ConsignorID"] != DBNull.Value && Convert.ToInt64(dr["ConsignorID"]) > 0)
                {
                    dr["IsConsignorPaid"] = markAsPaid;
                }
                else
                {
                    skippedCount++;
                }
            }
            DbManager.SaveChanges(
                    dtTransaction,
                    DatabaseManager.TableNamesEnum.Transactions.ToString()
                );
            // Example: 5 rows that include 2 non-consignor sales give "2 sales skipped…". With no
            // skips, the message reports all 5 as updated.
            if (owner != null)
            {
                if (skippedCount == 0)
                {
                    owner.Message = new InfoMessageType("Successfully updated Consignor Paid status for " + paidStateUpdatedCount + " sales");
                }
                else
                {
                    owner.Message = new InfoMessageType(skippedCount + " sales skipped as they were not Consignment sales. Rest successfully updated.");
                }
            }
        }

        #endregion

        #region Bulk Update Related
        /// <summary>
        /// Applies bulk edits to one product by loading it into ProductEditorViewModel and saving,
        /// but only when at least one requested value differs from what is stored. A null argument,
        /// or a false compare flag for brand and MPN, means that field is not compared. Returns the
        /// ID from SaveProductData when the editor saves. Otherwise it returns the product's
        /// original ID, which also covers a product that is not found, no differences, and an
        /// exception in the editor step.
        /// </summary>
        internal static long UpdateAdTemplateAndMeasurementSystemForProduct(
                                    ProductListingCombo productListingCombo,
                                    long? adTemplateID,
                                    string measurementSystem,
                                    long? consignorID,
                                    long? consignorPolicyID,
                                    decimal? weightMajor,
                                    decimal? weightMinor,
                                    decimal? packageLength,
                                    decimal? packageWidth,
                                    decimal? packageHeight,
                                    bool compareBrand,
                                    string brand,
                                    bool compareMPN,
                                    string MPN
            )
        {
            long productID = productListingCombo.ProductID;

            //check if the measurement system or adtemplateid or any dimension varied. if yes, open the screen, else return. 
            DataTable dtProducts = DbManager.GetProductByID(productListingCombo.ProductID);
            if (dtProducts == null || dtProducts.Rows.Count == 0)
            {
                return productID;
            }
            // IDs missing from the row read as 0, so a requested ID of 0 matches a product that
            // has none.
            long productAdTemplateID = 0;
            string productMeasurementSystem = Convert.ToString(dtProducts.Rows[0]["MeasurementSystem"]);
            decimal productWeightMajor = 0M, productWeightMinor = 0M, productPackageLength = 0M, productPackageWidth = 0M, productPackageHeight = 0M;
            long productConsignorID = 0;
            long productConsignorPolicyID = 0;
            if (dtProducts.Rows[0]["AdTemplateID"] != DBNull.Value)
            {
                productAdTemplateID = Convert.ToInt64(dtProducts.Rows[0]["AdTemplateID"]);
            }
            if (dtProducts.Rows[0]["ConsignorID"] != DBNull.Value)
            {
                productConsignorID = Convert.ToInt64(dtProducts.Rows[0]["ConsignorID"]);
            }
            if (dtProducts.Rows[0]["ConsignorPolicyID"] != DBNull.Value)
            {
                productConsignorPolicyID = Convert.ToInt64(dtProducts.Rows[0]["ConsignorPolicyID"]);
            }
            // Dimensions come from the imperial columns when the stored system is English and from
            // the Metric-prefixed columns for any other non-blank value. With a blank system, all
            // stored dimensions stay 0 for the comparisons below.
            if (!string.IsNullOrWhiteSpace(productMeasurementSystem))
            {
                if (productMeasurementSystem.Equals(MeasurementSystemCodeType.English.ToString()))
                {
                    if (dtProducts.Rows[0]["WeightMajor"] != DBNull.Value)
                    {
                        productWeightMajor = Convert.ToDecimal(dtProducts.Rows[0]["WeightMajor"]);
                    }
                    if (dtProducts.Rows[0]["WeightMinor"] != DBNull.Value)
                    {
                        productWeightMinor = Convert.ToDecimal(dtProducts.Rows[0]["WeightMinor"]);
                    }
                    if (dtProducts.Rows[0]["PackageLength"] != DBNull.Value)
                    {
                        productPackageLength = Convert.ToDecimal(dtProducts.Rows[0]["PackageLength"]);
                    }
                    if (dtProducts.Rows[0]["PackageWidth"] != DBNull.Value)
                    {
                        productPackageWidth = Convert.ToDecimal(dtProducts.Rows[0]["PackageWidth"]);
                    }
                    if (dtProducts.Rows[0]["PackageHeight"] != DBNull.Value)
                    {
                        productPackageHeight = Convert.ToDecimal(dtProducts.Rows[0]["PackageHeight"]);
                    }
                }
                else
                {
                    if (dtProducts.Rows[0]["MetricWeightMajor"] != DBNull.Value)
                    {
                        productWeightMajor = Convert.ToDecimal(dtProducts.Rows[0]["MetricWeightMajor"]);
                    }
                    if (dtProducts.Rows[0]["MetricWeightMinor"] != DBNull.Value)
                    {
                        productWeightMinor = Convert.ToDecimal(dtProducts.Rows[0]["MetricWeightMinor"]);
                    }
                    if (dtProducts.Rows[0]["MetricPackageLength"] != DBNull.Value)
                    {
                        productPackageLength = Convert.ToDecimal(dtProducts.Rows[0]["MetricPackageLength"]);
                    }
                    if (dtProducts.Rows[0]["MetricPackageWidth"] != DBNull.Value)
                    {
                        productPackageWidth = Convert.ToDecimal(dtProducts.Rows[0]["MetricPackageWidth"]);
                    }
                    if (dtProducts.Rows[0]["MetricPackageHeight"] != DBNull.Value)
                    {
                        productPackageHeight = Convert.ToDecimal(dtProducts.Rows[0]["MetricPackageHeight"]);
                    }
                }
            }

            bool modOccurred = false;

            // Each check below only sets modOccurred and none of them stops early. The flag only
            // decides whether the editor is opened at all.
            if(adTemplateID.HasValue && productAdTemplateID != adTemplateID.Value)
            {
                modOccurred = true;
            }

            if (!string.IsNullOrWhiteSpace(measurementSystem) && !measurementSystem.Equals(productMeasurementSystem))
            {
                modOccurred = true;
            }

            // A null argument is skipped, but any supplied value, 0 included, is compared.
            // Example: weightMajor 2.5 against a stored 2.0 sets the flag, while 2.0 against 2.0
            // does not.
            if (weightMajor != null && weightMajor != productWeightMajor)
            {
                modOccurred = true;
            }

            if (weightMinor != null && weightMinor != productWeightMinor)
            {
                modOccurred = true;
            }

            if (packageLength != null && packageLength != productPackageLength)
            {
                modOccurred = true;
            }

            if (packageWidth != null && packageWidth != productPackageWidth)
            {
                modOccurred = true;
            }

            if (packageHeight != null && packageHeight != productPackageHeight)
            {
                modOccurred = true;
            }

            // Null and whitespace count the same. Both blank means no change, exactly one blank
            // means a change, and two non-blank values are compared with case-sensitive ordinal
            // Equals, so "Acme" and "ACME" differ.
            if (compareBrand)
            {
                string productBrand = null;
                if (dtProducts.Rows[0]["Brand"] != DBNull.Value)
                {
                    productBrand = Convert.ToString(dtProducts.Rows[0]["Brand"]);
                }
                if (string.IsNullOrWhiteSpace(brand))
                {
                    if (string.IsNullOrWhiteSpace(productBrand))
                    {
                        //DO NOT MODIFY
                    }
                    else
                    {
                        modOccurred = true;
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(productBrand))
                    {
                        modOccurred = true;
                    }
                    else
                    {
                        if (!brand.Equals(productBrand))
                        {
                            modOccurred = true;
                        }
                        else
                        {
                            //DO NOT MODIFY
                        }
                    }
                }
            }
            

            // MPN follows the same blank-versus-value rules as brand.
            if (compareMPN)
            {
                string productMPN = null;
                if (dtProducts.Rows[0]["MPN"] != DBNull.Value)
                {
                    productMPN = Convert.ToString(dtProducts.Rows[0]["MPN"]);
                }
                if (string.IsNullOrWhiteSpace(MPN))
                {
                    if (string.IsNullOrWhiteSpace(productMPN))
                    {
                        //DO NOT MODIFY
                    }
                    else
                    {
                        modOccurred = true;
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(productMPN))
                    {
                        modOccurred = true;
                    }
                    else
                    {
                        if (!MPN.Equals(productMPN))
                        {
                            modOccurred = true;
                        }
                        else
                        {
                            //DO NOT MODIFY
                        }
                    }
                }
            }
            


            // A requested consignor or policy ID is compared against the stored value, where
            // DBNull was read as 0.
            if (consignorID != null && consignorID != productConsignorID)
            {
                modOccurred = true;
            }
            if (consignorPolicyID != null && consignorPolicyID != productConsignorPolicyID)
            {
                modOccurred = true;
            }
            // Nothing differs, so the product is left as it is and no editor is created.
            if (!modOccurred)
            {
                return productID;
            }
            
            ProductEditorViewModel p = null;
            try
            {
                // The editor is created without an owner and loaded with the product's current
                // data, and the requested values are then applied over it.
                p = new ProductEditorViewModel(null, false);
                p.Initialize(productListingCombo.ProductID, null);
                
                // Here null means clear, unlike in the comparison above. Once any difference has
                // opened the editor, a null adTemplateID, consignorID or consignorPolicyID removes
                // the current selection.
                if (adTemplateID.HasValue)
                {
                    p.SelectAdTemplateByID(adTemplateID.Value);
                }
                else
                {
                    p.SelectedAdTemplate = null;
                }

                // The measurement system is set before the dimensions, and only when a non-blank
                // value was given.
                if (!string.IsNullOrWhiteSpace(measurementSystem))
                {
                    p.SelectedMeasurementSystem = measurementSystem;
                }

                // Only positive values are applied. A 0 passed in can still count as a difference
                // above, but it does not overwrite the editor's value.
                if (weightMajor != null && weightMajor > 0)
                {
                    p.WeightMajor = weightMajor;
                }

                if (weightMinor != null && weightMinor > 0)
                {
                    p.WeightMinor = weightMinor;
                }

                if (packageLength != null && packageLength > 0)
                {
                    p.PackageLength = packageLength;
                }

                if (packageWidth != null && packageWidth > 0)
                {
                    p.PackageWidth = packageWidth;
                }

                if (packageHeight != null && packageHeight > 0)
                {
                    p.PackageHeight = packageHeight;
                }

                if (consignorID.HasValue)
                {
                    p.SelectConsignorByID(consignorID.Value);
                }
                else
                {
                    p.SelectedConsignor = null;
                }

                if (consignorPolicyID.HasValue)
                {
                    p.SelectConsignorPolicyByID(consignorPolicyID.Value);
                }
                else
                {
                    p.SelectedConsignorPolicy = null;
                }

                string itemSpecifics = null;
                long? existingPayProfileID = null;

                // A linked listing supplies its Notes column as the item specifics and the RuleID
                // of its first listing rule as the existing profile; with no listing, both stay
                // null. The listing row is read with Rows[0], so a positive ListingID needs a
                // stored listing.
                if (productListingCombo.ListingID > 0)
                {

                    var dtListingDetails = DbManager.GetListingByListingID(productListingCombo.ListingID);
                    itemSpecifics = dtListingDetails.Rows[0]["Notes"] as string;


                    var dtresult = DbManager.GetListingRuleByListingID(productListingCombo.ListingID);
                    if (dtresult != null && dtresult.Rows.Count > 0)
                    {
                        existingPayProfileID = Convert.ToInt64(dtresult.Rows[0]["RuleID"]);
                    }
                }

                AbstractMessageType msgType;
                // ListingID is passed as text, "0" when the product has no listing.
                productID = p.SaveProductData(false, productListingCombo.ListingID.ToString(), itemSpecifics, existingPayProfileID, out msgType);
            }
            catch (Exception)
            {

            }
            finally
            {
                // The editor is closed whether saving succeeded or threw. p is null here only if
                // the constructor itself threw.
                if (p != null)
                {
                    p.CloseCommand.ExecuteInCallingThread(null);
                }
                
            }

            return productID;
        }

        #endregion               

        #region Background TaskRelated

        #region Update For One Seller

        /// <summary>
        /// Fills LocalImageWidth and LocalImageHeight for pictures whose dimensions are missing,
        /// then writes all edited rows in a single SaveChanges call. Any exception ends the run
        /// without saving.
        /// </summary>
        private static void UpdateimageDimensionsForAllImagesInBG()
        {
            try
            {
                DataTable dtPictures = DbManager.GetAllPicturesWithMissingDimensions();
                if (dtPictures == null)
                {
                    return;
                }
                foreach (DataRow dr in dtPictures.Rows)
                {
                    // On shutdown the loop stops early, but the rows already filled in are still
                    // saved after the loop.
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    // Rows without a local path are left untouched.
                    if (string.IsNullOrWhiteSpace(dr["LocalPath"] as string))
                    {
                        continue;
                    }
                    int width;
                    int height;
                    // The out arguments come in the order height, then width. When the file cannot
                    // be read, both come back as 0 and 0 is stored.
                    GetImageDimensions(dr["LocalPath"] as string, out height, out width);
                    dr["LocalImageWidth"] = width;
                    dr["LocalImageHeight"] = height;
                }
                DbManager.SaveChanges(
                        dtPictures,
                        DatabaseManager.TableNamesEnum.Pictures.ToString()
                    );
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Reads the pixel size of the first frame of the image file, returning false with both
        /// outputs set to 0 on any failure. imagePath is turned into a Uri, so it must be an
        /// absolute path or URI; a relative path throws inside the try and yields false. For
        /// multi-frame formats only frame 0 is measured.
        /// </summary>
        internal static bool GetImageDimensions(string imagePath, out int height, out int width)
        {
            height = 0;
            width = 0;
            try
            {
                System.Windows.Media.Imaging.BitmapDecoder decoder = System.Windows.Media.Imaging.BitmapDecoder.Create(
                    new Uri(imagePath),
                    System.Windows.Media.Imaging.BitmapCreateOptions.None,
                    System.Windows.Media.Imaging.BitmapCacheOption.None);

                System.Windows.Media.Imaging.BitmapFrame bitmap = decoder.Frames[0];
                height = bitmap.PixelHeight;
                width = bitmap.PixelWidth;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion  
        #region Update Jobs Statuses

        /// <summary>
        /// Refreshes job records for every seller account returned by GetAllSellerAccounts(false),
        /// one seller at a time. No exception is caught here, so a failure for one seller stops the
        /// remaining ones.
        /// </summary>
        internal static void UpdateJobsStatusesForAllSellers(DateTime creationTimeFrom, DateTime creationTimeTo)
        {
            var dt = DbManager.GetAllSellerAccounts(false);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                string eBayUserID = dr["UserID"] as string;
                UpdateJobsStatusesForSeller(eBayUserID, creationTimeFrom, creationTimeTo);
            }


        }
        /// <summary>
        /// Fetches the seller's jobs created in the given window, stores or updates each one, and
        /// downloads the response file of completed jobs. SaveJobInDb runs first because
        /// DownloadResponseFileIfNeeded acts only on a job row that already exists. A failed
        /// GetJobs result changes nothing.
        /// </summary>
        internal static void UpdateJobsStatusesForSeller(string eBayUserID, DateTime creationTimeFrom, DateTime creationTimeTo)
        {
            SiteCodeType siteCode;
            var api = GetApiManager(eBayUserID, out siteCode);
            var res = api.GetJobs(siteCode, creationTimeFrom, creationTimeTo);
            if (res.IsSuccessful())
            {
                eBayAPIManager.BDX.GetJobsResponse rs = (res.ApiResponse as eBayAPIManager.BDX.GetJobsResponse);

                // An empty job list leaves the database unchanged.
                if (rs.jobProfile == null || rs.jobProfile.Length == 0)
                {
                    return;
                }
                foreach (eBayAPIManager.BDX.JobProfile bj in rs.jobProfile)
                {
                    SaveJobInDb(eBayUserID, bj);
                    if (bj.jobStatus == eBayAPIManager.BDX.JobStatus.Completed)
                    {
                        //download response file. 
                        var rspFileName = DownloadResponseFileIfNeeded(eBayUserID, bj);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the whole XML file and dispatches only those direct children of the root element
        /// named SetShipmentTrackingInfoResponse. Other elements and deeper nodes are ignored, and
        /// name matching is case-sensitive.
        /// </summary>
        private static void ProcessApiResponsesUsingFile(string fileName)
        {
            var doc = new System.Xml.XmlDocument();
            doc.Load(fileName);
            foreach (System.Xml.XmlNode n in doc.DocumentElement.ChildNodes)
            {
                if (n.Name.Equals("SetShipmentTrackingInfoResponse"))
                {
                    ProcessSetShipmentTrackingInfoResponse(n);
                }
            }
        }



        /// <summary>
        /// Looks for a child Ack element whose text is exactly "Success", then reads the text of
        /// the OrderID child, which is null when that element is absent.
        /// </summary>
        private static void ProcessSetShipmentTrackingInfoResponse(System.Xml.XmlNode node)
        {
            var n = node.SelectSingleNode("Ack");
            if (n != null && n.InnerText.Equals("Success"))
            {
                var orderID = node.SelectSingleNode("OrderID");
                string id = orderID != null ? orderID.InnerText : null;
            }
        }

        /// <summary>
        /// Builds an API client from the seller's stored token and returns the seller's site
        /// through siteCode. The seller account must exist, since Rows[0] is read without a count
        /// check. The Site text must parse as a SiteCodeType, because Enum.Parse here is
        /// case-sensitive and throws on null or unknown text.
        /// </summary>
        internal static eBayAPIManager.eBayAPIManagerType GetApiManager(string eBayUserID, out SiteCodeType siteCode)
        {
            var dtSeller = DbManager.GetSellerAccountByUserID(eBayUserID);
            string token = dtSeller.Rows[0]["eBayAuthToken"] as string;
            string siteStr = dtSeller.Rows[0]["Site"] as string;
            siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteStr);

            return ApiManager.CreateInstanceWithAuthToken(token, eBayUserID);
        }

        #region DB Read and Write Related
        /// <summary>
        /// Keeps the Jobs table in step with a job profile. Jobs without an input file reference
        /// are ignored, unknown ones are added through AddJobInDb, and known ones get their status
        /// and reported fields updated. Rows are matched on job ID together with input file
        /// reference ID.
        /// </summary>
        internal static void SaveJobInDb(string eBayUserID, eBayAPIManager.BDX.JobProfile jp)
        {
            if (string.IsNullOrWhiteSpace(jp.inputFileReferenceId))
            {
                return;
            }

            var dtJobs = DbManager.GetJob(jp.jobId, jp.inputFileReferenceId);
            // A null table means the lookup failed, and returning here keeps that from being
            // treated as a new job.
            if (dtJobs == null)
            {
                return;
            }

            if (dtJobs.Rows.Count == 0)
            {
                AddJobInDb(eBayUserID, jp, null, null, null, null);
            }
            else
            {
                var dr = dtJobs.Rows[0];

                dr["JobStatus"] = jp.jobStatus.ToString();

                // Each value is written only when its Specified flag is set; otherwise the stored
                // value is kept.
                if (jp.startTimeSpecified)
                {
                    dr["StartTime"] = jp.startTime;
                }
                if (jp.completionTimeSpecified)
                {
                    dr["CompletionTime"] = jp.completionTime;
                }
                if (jp.errorCountSpecified)
                {
                    dr["ErrorCount"] = jp.errorCount;
                }
                if (jp.percentCompleteSpecified)
                {
                    dr["PercentComplete"] = jp.percentComplete;
                }
                if (!string.IsNullOrWhiteSpace(jp.fileReferenceId))
                {
                    dr["FileReferenceId"] = jp.fileReferenceId;
                }

                DbManager.SaveChanges(
                        dtJobs,
                        DatabaseManager.TableNamesEnum.Jobs.ToString()
                    );
            }

        }

        /// <summary>
        /// Inserts a job row unless a row with the same job ID and input file reference ID already
        /// exists, so a repeated call is a no-op. The optional upload details (UUID, max file size,
        /// CSV name and row count) are stored only when given.
        /// </summary>
        internal static void AddJobInDb(
            string eBayUserID, 
            eBayAPIManager.BDX.JobProfile jp, 
            string uuid = null, 
            string maxFileSize = null, 
            string csvFileName = null, 
            int? nbrOfRowsInCSV = null)
        {
            var dtJobs = DbManager.GetJob(jp.jobId, jp.inputFileReferenceId);
            if (dtJobs == null)
            {
                return;
            }
            if (dtJobs.Rows.Count > 0)
            {
                return;
            }

            var dr = dtJobs.NewRow();
            dr["JobID"] = jp.jobId;
            dr["InputFileReferenceId"] = jp.inputFileReferenceId;
            dr["eBayUserID"] = eBayUserID;
            if (!String.IsNullOrWhiteSpace(maxFileSize))
            {
                dr["MaxFileSize"] = maxFileSize;
            }
            if (!String.IsNullOrWhiteSpace(uuid))
            {
                dr["UUID"] = uuid;
            }
            dr["JobType"] = jp.jobType;
            dr["JobStatus"] = jp.jobStatus.ToString();
            dr["CreationTime"] = jp.creationTime;
            if (jp.startTimeSpecified)
            {
                dr["StartTime"] = jp.startTime;
            }
            if (jp.completionTimeSpecified)
            {
                dr["CompletionTime"] = jp.completionTime;
            }
            if (jp.errorCountSpecified)
            {
                dr["ErrorCount"] = jp.errorCount;
            }
            if (jp.percentCompleteSpecified)
            {
                dr["PercentComplete"] = jp.percentComplete;
            }
            if (!string.IsNullOrWhiteSpace(jp.fileReferenceId))
            {
                dr["FileReferenceId"] = jp.fileReferenceId;
            }

            // Response-file columns start as DBNull, and DownloadResponseFileIfNeeded treats a
            // null ResponseFileDownloadedAt as not yet downloaded.
            dr["ResponseFileName"] = DBNull.Value;
            dr["ResponseFileDownloadedAt"] = DBNull.Value;
            dr["ResponseFileProcessingStartTime"] = DBNull.Value;
            dr["ResponseFileProcessingEndTime"] = DBNull.Value;


            // A CSV name needs nbrOfRowsInCSV to have a value, since .Value throws
            // InvalidOperationException when it is null.
            if (!String.IsNullOrWhiteSpace(csvFileName))
            {
                dr["InputCSVFileName"] = csvFileName;
                dr["NbrOfRowsInInputCSVFile"] = nbrOfRowsInCSV.Value;
            }

            dtJobs.Rows.Add(dr);

            DbManager.SaveChanges(
                    dtJobs,
                    DatabaseManager.TableNamesEnum.Jobs.ToString()
                );
        }
        #endregion
        #region Download Response File
        /// <summary>
        /// Downloads a job's response file once and records it on the job row, returning the saved
        /// path, or null when nothing was downloaded. It returns null without calling the service
        /// when the job has no input reference, has no stored row, or already has
        /// ResponseFileDownloadedAt set.
        /// </summary>
        private static string DownloadResponseFileIfNeeded(string eBayUserID, eBayAPIManager.BDX.JobProfile jp)
        {
            if (string.IsNullOrWhiteSpace(jp.inputFileReferenceId))
            {
                return null;
            }

            var dtJobs = DbManager.GetJob(jp.jobId, jp.inputFileReferenceId);
            if (dtJobs == null)
            {
                return null;
            }
            else if (dtJobs.Rows.Count == 0)
            {
                return null;
            }

            var dr = dtJobs.Rows[0];

            if (dr["ResponseFileDownloadedAt"] != DBNull.Value)
            {
                return null;
            }
            // Example: job 5001 for seller shopA gives JobResponse_5001_shopA.zip under
            // JOBS_DIRECTORY, so the name is fixed per job and seller.
            string destFilePath = Path.Combine(MainNonUIConstantsType.JOBS_DIRECTORY, "JobResponse_" + jp.jobId + "_" + eBayUserID + ".zip");
            SiteCodeType siteCode;
            var api = GetApiManager(eBayUserID, out siteCode);
            // The download uses the job's output fileReferenceId, not the input reference used for
            // the row lookup.
            var res = api.DownloadFile(siteCode, jp.jobId, jp.fileReferenceId, destFilePath);
            // On failure the row is left unmarked, so the next status update tries again.
            if (!res.IsSuccessful())
            {
                return null;
            }
            eBayAPIManager.FT.DownloadFileResponse rs = (res.ApiResponse as eBayAPIManager.FT.DownloadFileResponse);
            if (rs.fileAttachment != null)
            {
                saveFileAttachment(rs.fileAttachment, destFilePath);
            }


            // The row is marked as downloaded even when the response carried no attachment, which
            // stops further attempts for this job.
            dr["ResponseFileDownloadedAt"] = DateTime.UtcNow;
            dr["ResponseFileName"] = destFilePath;

            DbManager.SaveChanges(
                    dtJobs,
                    DatabaseManager.TableNamesEnum.Jobs.ToString()
                );

            return destFilePath;
        }

        #endregion

        #endregion
        
        #region Get Job Status
        /// <summary>
        /// Passes a single job's status request straight to the API, using the seller's stored
        /// token and site; nothing is written to the database.
        /// </summary>
        public static eBayAPIManager.BulkDataExchangeServiceResponseType GetJobStatus(string eBayUserID, string jobID)
        {
            SiteCodeType siteCode;
            var api = GetApiManager(eBayUserID, out siteCode);
            return api.GetJobStatus(siteCode, jobID);
        }
        #endregion
        #endregion
        #endregion


        #endregion






    }
}
