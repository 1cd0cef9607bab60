/*
 * Carries a SQL Server database's schema and data forward through versions 1.2.87 to 1.3.59, with
 * one private method for each target version. Each method first calls CheckIfNeedToUpgrade with
 * the version's three parts and returns at once when it gets false. Otherwise it sends SQL text to
 * DbManager.ExecuteSQL, building table names from TableNamesEnum and stored values from other
 * enums. Every statement sits in a try with an empty catch, so a failure stops only the rest of
 * that same try block. Methods that give each statement its own try carry on past a failure, and
 * two methods act only for one particular CustomerId value.
 */
#region

using System;
using Amazon.S3;
using Amazon.S3.Model;
using eBayAPIManager;
using Main.DatabaseManager;
using Main.DataObject;

#endregion

namespace Main.ViewModel
{
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        /// <summary>
        /// Adds flag and notes columns, then gives FolderContents a ContentType column, rebuilds
        /// its primary key to include that column, and fills it from each folder's type.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0059()
        {
            // When CheckIfNeedToUpgrade(1, 3, 59) returns false, nothing below runs.
            if (!CheckIfNeedToUpgrade(1, 3 ,59)) return;

            // All twelve statements share this one try, so the first one that throws skips every
            // later one, including the ContentType fills at the end.
            try
            {
                // Joining an enum to a string uses its member name, so this becomes [ViewColumns].
                // SQL Server stores the string 'false' in a BIT column as 0, and a NOT NULL column
                // added with a DEFAULT gets that default in every existing row, so old rows read
                // as not hidden.
                string q = "ALTER TABLE [" + TableNamesEnum.ViewColumns + "] ADD IsHidden BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                q = "ALTER TABLE [" + TableNamesEnum.ViewColumns + "] ADD IsEditableInGrid BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                // Nullable columns with no default, so every existing Listing row starts with NULL
                // Notes and eBayNotes.
                q = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD Notes NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                q = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD eBayNotes NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                q = "ALTER TABLE [" + TableNamesEnum.ListingTemplates + "] ADD Notes NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                // ContentType has to exist, with '' in every current row, before the key below can
                // include it.
                q = "ALTER TABLE [" + TableNamesEnum.FolderContents + "] ADD ContentType NVARCHAR(50) NOT NULL DEFAULT ''";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                // The old key has to go first, because SQL Server allows only one primary key per
                // table. If this drop throws, the new key and all four fills are skipped.
                q = "ALTER TABLE [" + TableNamesEnum.FolderContents + "] DROP CONSTRAINT PK_FolderContents";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                // With ContentType in the key, one FolderID and ContentID pair may appear once for
                // each content type. Until the fills below run, every row has ContentType ''.
                q = "ALTER TABLE [" + TableNamesEnum.FolderContents + "] ADD CONSTRAINT PK_FolderContents PRIMARY KEY ([FolderID], [ContentID], [ContentType])";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                // Each fill tags rows by the FolderType of their folder. For example, a row whose
                // FolderID belongs to a folder of type Products gets ContentType 'PR'. A row in a
                // folder matching none of the four types keeps ''.
                q = "UPDATE FolderContents SET ContentType = '" + ContentTypeEnum.PR + "' WHERE FolderID IN (SELECT FolderID FROM Folders WHERE FolderType = '" + FolderTypeEnum.Products + "')";
                DbManager.ExecuteSQL(q);

                q = "UPDATE FolderContents SET ContentType = '" + ContentTypeEnum.LT + "' WHERE FolderID IN (SELECT FolderID FROM Folders WHERE FolderType = '" + FolderTypeEnum.ListingTemplates + "')";
                DbManager.ExecuteSQL(q);

                q = "UPDATE FolderContents SET ContentType = '" + ContentTypeEnum.LI + "' WHERE FolderID IN (SELECT FolderID FROM Folders WHERE FolderType = '" + FolderTypeEnum.Listings + "')";
                DbManager.ExecuteSQL(q);

                q = "UPDATE FolderContents SET ContentType = '" + ContentTypeEnum.SL + "' WHERE FolderID IN (SELECT FolderID FROM Folders WHERE FolderType = '" + FolderTypeEnum.Sales + "')";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds the IsCustomField flag to ViewColumns, and existing rows get 0.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0058()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,58)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.ViewColumns + "] ADD IsCustomField BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the same ALTER as the 1.3.58 step. Once either step has added IsCustomField, the
        /// other one's ADD meets a column that already exists.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0057()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,57)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.ViewColumns + "] ADD IsCustomField BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs a BLManager pass over listings and templates, then changes the type and name
        /// columns of Views, ViewColumns, Folders and CustomFields to NVARCHAR(50) and
        /// NVARCHAR(100).
        /// </summary>
        private void checkAndUpgradeTo_01_03_0056()
        {
            if (!CheckIfNeedToUpgrade(1, 3 , 56)) return;

            // This call has its own try, so if it throws, the column changes below are still
            // attempted.
            try
            {
                BLManager.ChangeChineseToAuctionInListingsAndTemplates();
            }
            catch (Exception ex)
            {
            }

            // Each ALTER COLUMN has its own try, so one failing column leaves the others to be
            // tried. The type columns go from the 25 characters that the 1.3.42 step sets up to
            // 50.
            try
            {
                var q = "ALTER TABLE Views ALTER COLUMN ViewType NVARCHAR(50) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE Views ALTER COLUMN ViewName NVARCHAR(100) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE ViewColumns ALTER COLUMN ViewType NVARCHAR(50) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                // ViewName is widened to 100 in both Views and ViewColumns, so the two tables keep
                // the same length.
                var q = "ALTER TABLE ViewColumns ALTER COLUMN ViewName NVARCHAR(100) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE Folders ALTER COLUMN FolderType NVARCHAR(50) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE CustomFields ALTER COLUMN CFType NVARCHAR(50) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Renames stored view column entries from 'FolderID' to 'Folder Names'. If no row matches,
        /// the update changes zero rows and raises no error.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0055()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 55)) return;

            try
            {
                string q = "UPDATE ViewColumns SET ColumnName = 'Folder Names' WHERE ColumnName = 'FolderID'";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds a nullable ExportAsColumnName to ViewColumns, so every existing row gets NULL.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0053()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 53)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.ViewColumns + "] ADD ExportAsColumnName NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Deletes the custom field definitions whose CFType is 'ListingTemplates' or 'Listings'.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0049()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,49)) return;

            try
            {
                string q = "DELETE FROM CustomFields WHERE CFType = 'ListingTemplates'";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            // This delete has its own try, so it runs even if the first delete threw.
            try
            {
                string q = "DELETE FROM CustomFields WHERE CFType = 'Listings'";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Replaces NULLs with false in the flag columns of Listing and ListingTemplates, then
        /// makes those columns NOT NULL, then adds DateLastListingCreated to ListingTemplates.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0043()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,43)) return;

            // The fills must come before the ALTER COLUMN block, because SQL Server refuses to
            // make a column NOT NULL while any row holds NULL in it. For example, a Listing row
            // with AutoPay NULL becomes 0 here, which lets the AutoPay change below succeed.
            try
            {
                string q = "UPDATE Listing SET AdminEnded = 'false' WHERE AdminEnded IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET ApplyShippingDiscount = 'false' WHERE ApplyShippingDiscount IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET AutoPay = 'false' WHERE AutoPay IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET BestOfferEnabled = 'false' WHERE BestOfferEnabled IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET BuyerResponsibleForShipping = 'false' WHERE BuyerResponsibleForShipping IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET CategoryBasedAttributesPrefill = 'false' WHERE CategoryBasedAttributesPrefill IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET CategoryMappingAllowed = 'false' WHERE CategoryMappingAllowed IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET DisableBuyerRequirements = 'false' WHERE DisableBuyerRequirements IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET GetItFast = 'false' WHERE GetItFast IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET IntegratedMerchantCreditCardEnabled = 'false' WHERE IntegratedMerchantCreditCardEnabled IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET ListingDesigner_OptimalPictureSize = 'false' WHERE ListingDesigner_OptimalPictureSize IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET PrivateListing = 'false' WHERE PrivateListing IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET Adult = 'false' WHERE Adult IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET BindingAuction = 'false' WHERE BindingAuction IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET CheckoutEnabled = 'false' WHERE CheckoutEnabled IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET HasPublicMessages = 'false' WHERE HasPublicMessages IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET HasReservePrice = 'false' WHERE HasReservePrice IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET HasUnansweredQuestions = 'false' WHERE HasUnansweredQuestions IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET PayPerLeadEnabled = 'false' WHERE PayPerLeadEnabled IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET ReserveMet = 'false' WHERE ReserveMet IS NULL";
                DbManager.ExecuteSQL(q);

                q = "UPDATE Listing SET SecondChanceEligible = 'false' WHERE SecondChanceEligible IS NULL";
                DbManager.ExecuteSQL(q);
                
                // ListingTemplates gets only five of these flags, and the same five are made NOT
                // NULL below.
                q = "UPDATE ListingTemplates SET BestOfferEnabled = 'false' WHERE BestOfferEnabled IS NULL";
                DbManager.ExecuteSQL(q);
                
                q = "UPDATE ListingTemplates SET PrivateListing = 'false' WHERE PrivateListing IS NULL";
                DbManager.ExecuteSQL(q);
                
                q = "UPDATE ListingTemplates SET Adult = 'false' WHERE Adult IS NULL";
                DbManager.ExecuteSQL(q);
                
                q = "UPDATE ListingTemplates SET BindingAuction = 'false' WHERE BindingAuction IS NULL";
                DbManager.ExecuteSQL(q);
                
                q = "UPDATE ListingTemplates SET CheckoutEnabled = 'false' WHERE CheckoutEnabled IS NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            // This block is separate from the fills, so it is attempted even if a fill threw.
            // Inside it, the first ALTER that fails skips every later column in the order written,
            // Listing columns first and then ListingTemplates.
            try
            {
                string q = "ALTER TABLE Listing ALTER COLUMN AdminEnded BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN ApplyShippingDiscount BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN AutoPay BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN BestOfferEnabled BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN BuyerResponsibleForShipping BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN CategoryBasedAttributesPrefill BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN CategoryMappingAllowed BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN DisableBuyerRequirements BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN GetItFast BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN IntegratedMerchantCreditCardEnabled BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN ListingDesigner_OptimalPictureSize BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN PrivateListing BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN Adult BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN BindingAuction BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN CheckoutEnabled BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN HasPublicMessages BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN HasReservePrice BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN HasUnansweredQuestions BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN PayPerLeadEnabled BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN ReserveMet BIT NOT NULL";
                DbManager.ExecuteSQL(q);

                q = "ALTER TABLE Listing ALTER COLUMN SecondChanceEligible BIT NOT NULL";
                DbManager.ExecuteSQL(q);
                
                q = "ALTER TABLE ListingTemplates ALTER COLUMN BestOfferEnabled BIT NOT NULL";
                DbManager.ExecuteSQL(q);
                
                q = "ALTER TABLE ListingTemplates ALTER COLUMN PrivateListing BIT NOT NULL";
                DbManager.ExecuteSQL(q);
                
                q = "ALTER TABLE ListingTemplates ALTER COLUMN Adult BIT NOT NULL";
                DbManager.ExecuteSQL(q);
                
                q = "ALTER TABLE ListingTemplates ALTER COLUMN BindingAuction BIT NOT NULL";
                DbManager.ExecuteSQL(q);
                
                q = "ALTER TABLE ListingTemplates ALTER COLUMN CheckoutEnabled BIT NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            // Uses the one-argument ExecuteSQL. The column is nullable with no default, so
            // existing templates get NULL.
            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.ListingTemplates + "] ADD DateLastListingCreated DATETIME NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the type columns of Views, ViewColumns, Folders and CustomFields to NVARCHAR(25)
        /// NOT NULL.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0042()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 42)) return;

            // SQL Server rejects a shorter length when a stored value would not fit, and that
            // failure stays inside this column's own try.
            try
            {
                var q = "ALTER TABLE Views ALTER COLUMN ViewType NVARCHAR(25) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE ViewColumns ALTER COLUMN ViewType NVARCHAR(25) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE Folders ALTER COLUMN FolderType NVARCHAR(25) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "ALTER TABLE CustomFields ALTER COLUMN CFType NVARCHAR(25) NOT NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Creates a non-unique index on Products.SKU.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0024()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 24)) return;

            try
            {
                // The index name is fixed, so this hits an existing index when the 1.3.5 step has
                // already run this same statement. 'already exists' is part of SQL Server's
                // message for that case.
                string q = "CREATE INDEX IDX_Products_SKU ON [Products] (SKU)";
                DbManager.ExecuteSQL(q, null, null, null, true, "already exists");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fills blank product UPCs from the item specifics of each product's newest listing.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0023()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 23)) return;

            try
            {
                // For each product whose UPC is NULL or '', this takes the value of the 'UPC' item
                // specific on the listing with the highest ListingID for that product. For
                // example, a product with listings 10 and 12, where listing 12 has UPC '123', gets
                // '123'. If there is no such value, UPC is set to NULL, so '' becomes NULL. If one
                // listing has two 'UPC' rows, the subquery returns more than one value and the
                // whole statement fails.
                string q = "UPDATE p SET p.UPC = (SELECT lis.Value FROM ListingItemSpecifics lis WHERE lis.Name = 'UPC' AND lis.ListingID = (SELECT MAX(ListingID) FROM Listing WHERE ProductID = p.ProductID)) FROM Products p WHERE p.UPC IS NULL OR p.UPC = ''";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds a nullable DateLastRefreshed to Orders.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0016()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,16)) return;

            try
            {
                var q = "ALTER TABLE [" + TableNamesEnum.Orders + "] ADD DateLastRefreshed DATETIME NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds a nullable DateLastRefreshed to Listing.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0015()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,15)) return;

            try
            {
                var q = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD DateLastRefreshed DATETIME NULL";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Drops the Jobs table, together with all its rows, and then calls
        /// DbManager.CreateAllTables(false).
        /// </summary>
        private void checkAndUpgradeTo_01_03_0013()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 13)) return;

            try
            {
                // The drop and CreateAllTables share one try, so if the drop throws, for example
                // because Jobs does not exist, CreateAllTables is not called.
                var q = "DROP TABLE " + TableNamesEnum.Jobs.ToString();
                DbManager.ExecuteSQL(q);

                DbManager.CreateAllTables(false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds nullable width and height columns to Pictures. They share one try, so if the width
        /// ALTER throws, the height ALTER is never tried.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0012()
        {
            if (!CheckIfNeedToUpgrade(1, 3 , 12)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Pictures + "] ADD LocalImageWidth INT NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");

                q = "ALTER TABLE [" + TableNamesEnum.Pictures + "] ADD LocalImageHeight INT NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the same UPC fill as the 1.3.23 step and the same Jobs drop and CreateAllTables
        /// call as the 1.3.13 step, each in its own try.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0011()
        {
            if (!CheckIfNeedToUpgrade(1, 3 ,11)) return;

            try
            {
                string q = "UPDATE p SET p.UPC = (SELECT lis.Value FROM ListingItemSpecifics lis WHERE lis.Name = 'UPC' AND lis.ListingID = (SELECT MAX(ListingID) FROM Listing WHERE ProductID = p.ProductID)) FROM Products p WHERE p.UPC IS NULL OR p.UPC = ''";
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }

            try
            {
                var q = "DROP TABLE " + TableNamesEnum.Jobs.ToString();
                DbManager.ExecuteSQL(q);

                DbManager.CreateAllTables(false);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Acts only for one customer, where it switches that customer's SKU-backed listings to SKU
        /// inventory tracking.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0006()
        {
            if (!CheckIfNeedToUpgrade(1, 3 , 6)) return;

            // For every other CustomerId the method does nothing, even though the version check
            // passed.
            if (MainWindowViewModel.CustomerId == 34322824)
            {
                try
                {
                    // The inner join keeps only listings that have a product row. For example, a
                    // listing with IsInventoryTrackingMethodSKU false whose product's SKU is 'A1'
                    // becomes true, while one whose product's SKU is NULL stays false.
                    string q = "UPDATE l SET IsInventoryTrackingMethodSKU = 'true' FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE l.IsInventoryTrackingMethodSKU = 'false' AND p.SKU IS NOT NULL";
                    DbManager.ExecuteSQL(q);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Runs the same SKU index statement as the 1.3.24 step.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0005()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 5)) return;

            try
            {
                string q = "CREATE INDEX IDX_Products_SKU ON [Products] (SKU)";
                DbManager.ExecuteSQL(q, null, null, null, true, "already exists");
            }
            catch (Exception ex) { }
        } 

        /// <summary>
        /// Adds IsInventoryTrackingMethodSKU, with existing rows at 0, and a nullable
        /// DateLastModifiedByWL to Listing, each in its own try.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0004()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 4)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD IsInventoryTrackingMethodSKU BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex) { }

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD DateLastModifiedByWL DATETIME NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex) { }
        } 

        /// <summary>
        /// Adds OutOfStock to Listing, and every existing listing gets 0.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0003()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 3)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD OutOfStock BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Acts only for one CustomerId value, where it clears WLScheduleProcessedOn and
        /// WLSchedulingError.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0001()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 1)) return;

            if (MainWindowViewModel.CustomerId == 21052353)
            {
                try
                {
                    // Only rows whose eBayItemID does not start with 'WL-' are cleared. Rows whose
                    // eBayItemID is NULL are left alone, because NOT LIKE on NULL is not true.
                    string q = "UPDATE Listing SET WLScheduleProcessedOn = NULL, WLSchedulingError = NULL WHERE eBayItemID NOT LIKE 'WL-%'";
                    DbManager.ExecuteSQL (q);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Sets Street, Street1 and Street2 in Addresses to NVARCHAR(255) NULL, each in its own try
        /// so one failure leaves the other two to be tried.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0095()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 95)) return;

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Addresses + "] ALTER COLUMN Street NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Addresses + "] ALTER COLUMN Street1 NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }

            try
            {
                string q = "ALTER TABLE [" + TableNamesEnum.Addresses + "] ALTER COLUMN Street2 NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(q, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Creates CustomFields rows from existing property names and value groups.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0087()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 87)) return;

            try
            {
                // One CustomFields row per group type and title. Both dates get the same UTC time.
                string q = "INSERT INTO CustomFields (CFType, CFName, DateCreated, DateLastUpdated) SELECT g.GroupType, p.Title, GetUTCDate(), GetUTCDate() FROM PropertyNamesAndValues p INNER JOIN PropertyNameAndValueGroups g ON g.NameValueGroupID = p.NameValueGroupID GROUP BY g.GroupType, p.Title";
                // The inner join leaves out titles whose NameValueGroupID has no matching group,
                // and GROUP BY collapses repeated titles within one GroupType into a single row.
                DbManager.ExecuteSQL(q);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
