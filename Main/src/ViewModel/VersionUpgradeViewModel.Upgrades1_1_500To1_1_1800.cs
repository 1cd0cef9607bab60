/*
 * Applies the database schema and data migrations for versions 1.1.500 through 1.1.1800, with one
 * private step method per version. Each step first asks CheckIfNeedToUpgrade whether its version
 * still needs applying. It then runs SQL through DbManager inside a try block, passing the error
 * text to tolerate so that reruns can proceed when a column was already added, an index already
 * exists or a column was already dropped; any other error stops that step and is recorded in
 * _useCaseResponse. Helper methods move data between columns and tables: default SKUs, ISBN-13
 * values, revision links and product descriptions. The steps build on one another: 0800 adds the
 * Revised/Merged product link columns as NOT NULL DEFAULT 0, 1600 indexes them, and 1730 makes
 * them nullable and turns their zeros into NULL.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using Common;
using eBayAPIManager.ebaySvc;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using Main.DataObject;
using Main.DatabaseManager;


namespace Main.ViewModel
{
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        //cannot allow column deletion because many things depend on products.*
        //e.g. create product from order
        private void checkAndUpgradeTo_01_01_1800()
        {
            // Step for 1.1.1800: adds folder, template and custom-field columns, drops
            // Orders.ProviderAddressID and enforces unique folder titles per folder type.
            if (!CheckIfNeedToUpgrade(1, 1, 1800))
                return;

            string sqlStatement = string.Empty;
            try
            {
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD AdTemplateID BIGINT NULL";
                // The last two arguments pass "must be unique" as the error text to tolerate, so
                // rerunning this step after the column already exists does not stop the statements
                // that follow.
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD CISNameValueGroupID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD CFNamesAndValues TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD FolderID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD FeeXML TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD CFNamesAndValues TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD FolderID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD CFNamesAndValues TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // Because the column is NOT NULL, the default is what existing Orders rows receive
                // when the column is added.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Orders + " ADD IsPureBTImported BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                //this column may not exist for some users, hence "does not exist" is ignored
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Orders + " DROP COLUMN ProviderAddressID";
                // This drops the same column that the 1.1.1730 step adds to Orders.
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");

                // If existing Folders rows already share a FolderType and Title pair, creation
                // fails with an error other than "already exists", and that error goes to the
                // catch below.
                sqlStatement = "CREATE UNIQUE INDEX UIDX_Folders_Title ON ["
                    + TableNamesEnum.Folders + "] (FolderType, Title)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

            }
            catch (Exception ex)
            {
                // The error is recorded rather than rethrown, so the caller carries on; any
                // statements after the failing one in this step are not run.
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_01_1730()
        {
            // Step for 1.1.1730: adds many Transactions columns and backfills the feedback columns
            // from existing text. It then turns the product link columns into nullable BIGINT with
            // NULL for "no link" and moves descriptions into their own table.
            if (!CheckIfNeedToUpgrade(1, 1, 1730))
                return;

            string sqlStatement = string.Empty;
            try
            {
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Pictures + " ADD ReUploadNeeded BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Folders + " ADD BTFolderID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Suppliers + " ADD BTSupplierID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Suppliers + " ADD Notes TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Consignors + " ADD BTConsignorID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Consignors + " ADD Notes TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD BuyerCheckoutMessage TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD IsConsignorPaid BIT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD Notes TEXT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // DECIMAL(15,2) holds 15 digits with 2 after the point, so the largest value is
                // 9999999999999.99; existing rows get 0 because the column is NOT NULL.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD InsuranceCost DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD InsuranceValue DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD ItemCost DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD ShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD PaypalFees DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD AdjustmentCost DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // Existing rows receive 1 for both ExchangeRate and ExchangeRate2.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD ExchangeRate FLOAT NOT NULL DEFAULT 1";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD ExchangeRate2 FLOAT NOT NULL DEFAULT 1";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                //most transaction rows do not have feedbackleft text though they have received...
                //since for many transactions, we do not know whether feed back left - even though received, assume as not left
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD FeedbackLeft BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                // FeedbackLeft defaults to false; transactions with feedback comment text are then set to true.
                sqlStatement = "UPDATE " + TableNamesEnum.Transactions + " SET FeedbackLeft = 'true' WHERE FeedbackLeft_CommentText IS NOT NULL";
                // This runs with no tolerated error text, so any failure here skips every later
                // statement in this step. Rerunning it is harmless because it only sets rows to
                // true.
                DbManager.ExecuteSQL(sqlStatement);

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD FeedbackReceived INT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                // The type text is mapped to a number: 'Positive' becomes 1, 'Neutral' 2 and
                // 'Negative' 3. Rows with any other value, or NULL, keep the default 0.
                sqlStatement = "UPDATE " + TableNamesEnum.Transactions + " SET FeedbackReceived = 1 WHERE FeedbackReceived_CommentType = 'Positive'";
                DbManager.ExecuteSQL(sqlStatement);
                sqlStatement = "UPDATE " + TableNamesEnum.Transactions + " SET FeedbackReceived = 2 WHERE FeedbackReceived_CommentType = 'Neutral'";
                DbManager.ExecuteSQL(sqlStatement);
                sqlStatement = "UPDATE " + TableNamesEnum.Transactions + " SET FeedbackReceived = 3 WHERE FeedbackReceived_CommentType = 'Negative'";
                DbManager.ExecuteSQL(sqlStatement);

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD SaleStatus VARCHAR(50) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // The 1.1.1800 step drops this column again.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Orders + " ADD ProviderAddressID INT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD IsArchived BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "CREATE INDEX IDX_Addresses_eBayAddressID ON ["
                    + TableNamesEnum.Addresses + "] (eBayAddressID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = "CREATE INDEX IDX_Products_Title ON ["
                    + TableNamesEnum.Products + "] (Title)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");


                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD FolderID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");


                // The 0800 step created these columns with DEFAULT 0. Constraints still attached
                // to them can block the ALTER COLUMN statements below, so they are removed first.
                DbManager.DropAllConstraintsOfColumn(TableNamesEnum.Products, "RevisedIntoProductID");
                DbManager.DropAllConstraintsOfColumn(TableNamesEnum.Products, "MergedIntoProductID");
                DbManager.DropAllConstraintsOfColumn(TableNamesEnum.Products, "RevisedFromProductID");

                // No tolerated error text here, so a failure skips the zero-to-NULL conversion and
                // the description move.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ALTER COLUMN RevisedIntoProductID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement);

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ALTER COLUMN MergedIntoProductID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement);

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ALTER COLUMN RevisedFromProductID BIGINT NULL";
                DbManager.ExecuteSQL(sqlStatement);


                // Only now that the columns are nullable can 0 be replaced. For example, a product
                // that was never revised holds RevisedIntoProductID 0 from the old default and
                // ends with NULL.
                ChangeZeroToNullProductColumn("RevisedIntoProductID");
                ChangeZeroToNullProductColumn("MergedIntoProductID");
                ChangeZeroToNullProductColumn("RevisedFromProductID");
                
                // Any failure in the move is swallowed, so it is not added to _useCaseResponse,
                // and Products keeps its Description column.
                try
                {
                    MoveProductDescriptionToItsOwnTable();
                }
                catch (Exception)
                { }

            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void MoveProductDescriptionToItsOwnTable()
        {
            // The INSERT has no column list, so the table's columns must match the selected
            // ProductID and Description by count and order. If Description was already dropped on
            // an earlier run, this statement throws to the caller.
            string sqlStatement = "INSERT INTO " + TableNamesEnum.ProductsDescription
                + " SELECT ProductID, Description FROM " + TableNamesEnum.Products;
            DbManager.ExecuteSQL(sqlStatement);
            // The row counts act as a check before the source column is dropped.
            sqlStatement = "SELECT COUNT(*) FROM " + TableNamesEnum.Products;
            int nr1 = DbManager.ExecuteCountSQL(sqlStatement);
            sqlStatement = "SELECT COUNT(*) FROM " + TableNamesEnum.ProductsDescription;
            int nr2 = DbManager.ExecuteCountSQL(sqlStatement);

            // For example, 120 products and 120 description rows allow the drop. If 5 rows were
            // left from an earlier attempt, 125 does not equal 120, so Description is kept.
            if (nr1 != nr2)
                return;

            sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " DROP COLUMN Description";
            DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");
        }

        private void ChangeZeroToNullProductColumn(string columnName)
        {
            // columnName is placed into the statement as-is, so it must be an existing Products
            // column name. Rows already NULL, or non-zero, are left untouched.
            string sqlStatement = "UPDATE " + TableNamesEnum.Products
                + " SET " + columnName + " = NULL WHERE " + columnName + " = 0";
            DbManager.ExecuteSQL(sqlStatement);
        }


        private void checkAndUpgradeTo_01_01_1600()
        {
            // Step for 1.1.1600: indexes the product link, listing and transaction lookup columns.
            // It then drops the Inventory table, recreates missing tables and asks for inventory
            // to be recomputed.
            if (!CheckIfNeedToUpgrade(1, 1, 1600))
                return;

            string sqlStatement = string.Empty;
            try
            {
                // These three columns are added by the 0800 step.
                sqlStatement = "CREATE INDEX IDX_Products_RevisedIntoProductID ON ["
                    + TableNamesEnum.Products + "] ("+ "RevisedIntoProductID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = "CREATE INDEX IDX_Products_RevisedFromProductID ON ["
                   + TableNamesEnum.Products + "] (" + "RevisedFromProductID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = "CREATE INDEX IDX_Products_MergedIntoProductID ON ["
                   + TableNamesEnum.Products + "] (" + "MergedIntoProductID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");


                sqlStatement = "CREATE INDEX IDX_Listing_eBayItemID ON ["
                   + TableNamesEnum.Listing + "] (" + "eBayItemID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = "CREATE INDEX IDX_Listing_ProductID ON ["
                   + TableNamesEnum.Listing + "] (" + "ProductID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = "CREATE INDEX IDX_Listing_ConsignorID ON ["
                   + TableNamesEnum.Listing + "] (" + "ConsignorID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");


                sqlStatement = "CREATE INDEX IDX_Transactions_OrderID ON ["
                  + TableNamesEnum.Transactions + "] (" + "OrderID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = "CREATE INDEX IDX_Transactions_ConsignorID ON ["
                  + TableNamesEnum.Transactions + "] (" + "ConsignorID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");


                // No tolerated error text, so if the drop fails, CreateAllTables and the recompute
                // flag below are skipped and the error is recorded.
                sqlStatement = "DROP TABLE " + TableNamesEnum.Inventory;
                DbManager.ExecuteSQL(sqlStatement);

                //deal with ancient versions, where no increment was done happened in the installer 
                //invoke validate tables
                DbManager.CreateAllTables(false);

                // This raises the same static MainWindowViewModel flag that PopulateInventoryTable
                // sets. The Inventory table was dropped above, so its contents must be rebuilt
                // after the upgrade.
                MainWindowViewModel.ReComputeInventoryPostUpgrade = true;               
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_01_1200()
        {
            // Step for 1.1.1200: adds NewUserID and DateCreated to the seller accounts and fills
            // DateCreated for all of them.
            if (!CheckIfNeedToUpgrade(1, 1, 1200))
                return;


            string sqlStatement = string.Empty;
            try
            {
                //cannot default to '-99' to release defaults. as mysql then complains for wrong default format
                //even after allowing '-99', invalid default format returned by mysql. returns '0000-00-00 00:00:00'
                sqlStatement = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts + " ADD NewUserID VARCHAR(50) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); //"must be unique" is the error string for duplicate column error

                //should create null column if not already done
                sqlStatement = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts + " ADD DateCreated DATETIME NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                //now fill column with if setting is successfully configured value. else with the current date
                DateTime dateSetSetting = DateTime.UtcNow;
                // If the setting is null, empty or whitespace, dateSetSetting keeps the UTC time
                // taken just above.
                string settingValue = DbManager.GetSettingValue(SettingNameEnum.SystemSuccessfullyConfiguredOn);
                if (!string.IsNullOrWhiteSpace(settingValue))
                {
                    // Convert.ToDateTime parses with the current culture. Text it cannot parse
                    // throws, so the UPDATE is skipped and DateCreated stays NULL.
                    dateSetSetting = Convert.ToDateTime(settingValue);
                }

                // There is no WHERE clause, so every seller account gets the same date, and a
                // rerun overwrites dates written earlier.
                sqlStatement = "UPDATE " + TableNamesEnum.eBaySellerAccounts + " SET DateCreated = @p1";
                DbParameter[] parameters = DbManager.GetDbParameters(1);
                parameters[0].Value = dateSetSetting;
                // The date goes in as the single parameter bound to @p1 rather than being put into
                // the SQL text.
                DbManager.ExecuteSQL(sqlStatement, parameters);

            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }



        private void checkAndUpgradeTo_01_01_0800()
        {
            // Step for 1.1.0800: fills missing SKUs and adds the revision link and ISBN_13
            // columns. It converts OriginalProductID links into RevisedIntoProductID, then drops
            // OriginalProductID and ParentProductID.
            if (!CheckIfNeedToUpgrade(1, 1, 800))
                return;


            // Failures here are swallowed, so the column changes below still run even if SKUs
            // could not be generated.
            try
            {
                //does nothing if already has SKU. if not generates SKU
                generateDefaultSKUs();
            }
            catch (Exception)
            { }

            string sqlStatement = string.Empty;
            try
            {
                // With NOT NULL DEFAULT 0, existing products start with 0, meaning "no link". The
                // 1.1.1730 step later turns these zeros into NULL.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD RevisedIntoProductID BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD RevisedFromProductID BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD MergedIntoProductID BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " ADD ISBN_13 VARCHAR(15) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // Unlike the SKU and revision helpers, this call sits directly in the outer try,
                // so a failure in it skips the column drops below.
                UpdateISBN_13();

                
                try
                {
                    UpdateRevisedIntoProductID();//after generating SKU. otherwise crashes
                }
                catch (Exception)
                {
                }

                // OriginalProductID is read by generateDefaultSKUs and UpdateRevisedIntoProductID,
                // so it must be dropped only after both have run.
                DbManager.DropAllConstraintsOfColumn(TableNamesEnum.Products, "OriginalProductID");
                
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " DROP COLUMN OriginalProductID";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");

                DbManager.DropAllConstraintsOfColumn(TableNamesEnum.Products, "ParentProductID");
                
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Products + " DROP COLUMN ParentProductID";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");

                // This only raises the recompute flag; no rows are written here.
                PopulateInventoryTable();
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }
        private void PopulateInventoryTable()
        {
            MainWindowViewModel.ReComputeInventoryPostUpgrade = true;
        }
        
        private void UpdateISBN_13(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Only products with an ISBN are loaded. Each one whose ISBN is exactly 13 characters
            // has it moved into ISBN_13, then the whole table is saved once.
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.Products + " WHERE ISBN IS NOT NULL";
            DataTable productsTable = DbManager.ExecuteSelectSQL(sqlStatement
                , null, dbConnection, dbTransaction);

            if (productsTable == null)
                return;

            foreach (DataRow productRow in productsTable.Rows)
            {
                string actualISBN = productRow["ISBN"] as string;
                // For example, "9780306406157" (13 characters) moves to ISBN_13, while
                // "0306406152" (10 characters) or "978-0306406157" (14 with the hyphen) stays in
                // ISBN.
                if (actualISBN.Length == 13)
                {
                    productRow["ISBN_13"] = actualISBN;
                    productRow["ISBN"] = DBNull.Value;
                }
            }
            DbManager.SaveChanges(productsTable, TableNamesEnum.Products.ToString());
        }

        private void UpdateRevisedIntoProductID(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Each product with OriginalProductID > 0 is a revision of another product. Its own
            // ProductID is written into RevisedIntoProductID on that original, saving one product
            // at a time.
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.Products + " WHERE OriginalProductID > 0";
            DataTable productsTable = DbManager.ExecuteSelectSQL(sqlStatement
                , null, dbConnection, dbTransaction);

            if (productsTable == null)
                return;

            // With no revisions, nothing is loaded or saved.
            if (productsTable.Rows.Count == 0)
                return;

            foreach (DataRow correctedProductRow in productsTable.Rows)
            {
                long originalProductID = Convert.ToInt64(correctedProductRow["OriginalProductID"]);

                DataTable originalProductTable = DbManager.GetProductByID(originalProductID);
                if (originalProductTable == null || originalProductTable.Rows.Count == 0) //will never happen. included only for defensive purpose
                    continue;

                // For example, product 42 with OriginalProductID 17 sets product 17's
                // RevisedIntoProductID to 42. If several products point to 17, the last one
                // processed wins, and the SELECT sets no order.
                originalProductTable.Rows[0]["RevisedIntoProductID"] = correctedProductRow["ProductID"];
                DbManager.SaveChanges(originalProductTable, TableNamesEnum.Products.ToString());
            }
        }

        private void generateDefaultSKUs(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Two passes over the same in-memory table. The first gives products that are not
            // revisions a random SKU; the second copies the original's SKU onto each revision. The
            // order matters, because a revision copies its original's SKU only after the first
            // pass has filled it.
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.Products;
            DataTable productsTable
                = DbManager.ExecuteSelectSQL(sqlStatement, null, dbConnection, dbTransaction);

            foreach (DataRow productRow in productsTable.Rows)
            {
                if (!string.IsNullOrWhiteSpace(productRow["SKU"] as string))
                    continue;

                long OriginalProductID = 0;
                if (productRow["OriginalProductID"] != DBNull.Value)
                    OriginalProductID = Convert.ToInt64(productRow["OriginalProductID"]);

                // Products with OriginalProductID null, 0 or negative fall through and get a
                // random SKU here.
                if (OriginalProductID > 0)  //because it will not have an entry
                    continue;

                string SKU = DbManager.GenerateRandomSKU();
                productRow["SKU"] = SKU;
                // The whole table is saved after each new SKU, so SKUs assigned so far are kept
                // even if a later row throws.
                DbManager.SaveChanges(productsTable, TableNamesEnum.Products.ToString());
            }

            // Only revisions still without a SKU remain for this pass. For example, product 17 got
            // "X" above, so product 42 with OriginalProductID 17 receives "X".
            foreach (DataRow productRow in productsTable.Rows)
            {
                if (!string.IsNullOrWhiteSpace(productRow["SKU"] as string))
                    continue;

                long OriginalProductID = 0;
                if (productRow["OriginalProductID"] != DBNull.Value)
                    OriginalProductID = Convert.ToInt64(productRow["OriginalProductID"]);

                if (OriginalProductID == 0)  //because it will not have an entry -> we checked above and updated such rows already
                    continue;

                // The original is looked up in the loaded table, not the database. If no row has
                // that ProductID, rowsFound is empty, indexing it throws and the method stops; if
                // the original itself has no SKU, the copied value is empty.
                DataRow[] rowsFound = productsTable.Select("ProductID = " + OriginalProductID);

                string parentProductSKU = rowsFound[0]["SKU"] as string;

                productRow["SKU"] = parentProductSKU;
                DbManager.SaveChanges(productsTable, TableNamesEnum.Products.ToString());
            }

        }

        private void checkAndUpgradeTo_01_01_0500()
        {
            // Step for 1.1.0500: adds the search-hiding flag and reason to listings, a dispute ID
            // to transactions and a site ID to eBay messages.
            if (!CheckIfNeedToUpgrade(1, 1, 500))
                return;

            string sqlStatement = string.Empty;
            try
            {
                sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD HideFromSearch BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD ReasonHideFromSearch VARCHAR(25) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE " + TableNamesEnum.Transactions + " ADD DisputeID VARCHAR(25) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // The column is NOT NULL, so the '' default is what existing message rows receive.
                sqlStatement = "ALTER TABLE " + TableNamesEnum.eBayMessages + " ADD SiteID VARCHAR(15) NOT NULL DEFAULT ''";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }
    }
}
