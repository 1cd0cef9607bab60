/*
 * Exposes the main window's menu and toolbar actions as lazily built RelayCommand properties, plus
 * the Shopify routines some of them run. Each getter builds its command on first read, keeps it in
 * a backing field and returns that same instance afterwards. The lambda ignores the command
 * parameter and calls a parameterless method of this view model. The Shopify routines move product
 * data between the local database behind BaseViewModel.DbManager and the store API, getting their
 * client from CreateShopifyAPIManager, which reads credentials from the SHOPIFY_SHOP setting.
 * Other routines open a screen by handing a new child view model, built with this instance, to
 * BaseViewModel.AddViewModel.
 */
using System;
using System.Data;
using System.Linq;
using Common;
using Main.DataObject;
using Main.Helper;
using ShopifyPlugin;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region Shopify
        /// <summary>
        /// Runs ManageShopifyProducts. Because the command is cached in its backing field, every
        /// binding that reads this property gets the same command object.
        /// </summary>
        public Main.Helper.RelayCommand ManageShopifyProductsCommand
        {
            get
            {
                // A null field means the property has not been read yet. Nothing here resets the
                // field, so only the first read builds a command.
                if (_manageShopifyProductsCommand == null)
                {
                    // The lambda discards param, so any CommandParameter set in the view has no
                    // effect on what runs.
                    _manageShopifyProductsCommand = new RelayCommand(param => this.ManageShopifyProducts(), false);
                }
                return _manageShopifyProductsCommand;
            }
        }

        /// <summary>
        /// Runs TestLoginToShopifyStore, which only opens the account configuration screen and
        /// sends no request to the store itself.
        /// </summary>
        public Main.Helper.RelayCommand TestLoginToShopifyStoreCommand
        {
            get
            {
                if (_testLoginToShopifyStoreCommand == null)
                {
                    _testLoginToShopifyStoreCommand = new RelayCommand(param => this.TestLoginToShopifyStore(), false);
                }
                return _testLoginToShopifyStoreCommand;
            }
        }

        /// <summary>
        /// Runs TestShopifyAddProductAPI, which submits one product built entirely from literal
        /// values.
        /// </summary>
        public Main.Helper.RelayCommand TestShopifyAddProductAPICommand
        {
            get
            {
                if (_testShopifyAddProductAPICommand == null)
                {
                    _testShopifyAddProductAPICommand = new RelayCommand(param => this.TestShopifyAddProductAPI(), false);
                }
                return _testShopifyAddProductAPICommand;
            }
        }

        /// <summary>
        /// Runs TestShopifyImportUsingExcel, which reads a fixed workbook and worksheet and saves
        /// the parsed products to the database.
        /// </summary>
        public Main.Helper.RelayCommand TestShopifyImportUsingExcelCommand
        {
            get
            {
                if (_testShopifyImportUsingExcelCommand == null)
                {
                    _testShopifyImportUsingExcelCommand = new RelayCommand(param => this.TestShopifyImportUsingExcel(), false);
                }
                return _testShopifyImportUsingExcelCommand;
            }
        }

        /// <summary>
        /// Runs TestShopifyCreateProductsFromDb, which sends at most one product read from the
        /// database per invocation.
        /// </summary>
        public Main.Helper.RelayCommand TestShopifyCreateProductsFromDbCommand
        {
            get
            {
                if (_testShopifyCreateProductsFromDbCommand == null)
                {
                    _testShopifyCreateProductsFromDbCommand = new RelayCommand(param => this.TestShopifyCreateProductsFromDb(), false);
                }
                return _testShopifyCreateProductsFromDbCommand;
            }
        }

        /// <summary>
        /// Runs TestShopifyGetAllProductsAPI, which pages through the store's products and saves
        /// each one locally.
        /// </summary>
        public Main.Helper.RelayCommand TestShopifyGetAllProductsAPICommand
        {
            get
            {
                if (_testShopifyGetAllProductsAPICommand == null)
                {
                    _testShopifyGetAllProductsAPICommand = new RelayCommand(param => this.TestShopifyGetAllProductsAPI(), false);
                }
                return _testShopifyGetAllProductsAPICommand;
            }
        }

        /// <summary>
        /// Runs TestShopifyUpdateVariantQuantityAPI, which uses a fixed product id, quantity and
        /// variant position.
        /// </summary>
        public Main.Helper.RelayCommand TestShopifyUpdateVariantQuantityAPICommand
        {
            get
            {
                if (_testShopifyUpdateVariantQuantityAPICommand == null)
                {
                    _testShopifyUpdateVariantQuantityAPICommand = new RelayCommand(param => this.TestShopifyUpdateVariantQuantityAPI(), false);
                }
                return _testShopifyUpdateVariantQuantityAPICommand;
            }
        }

        /// <summary>
        /// Builds the account configuration view model with this instance as its constructor
        /// argument and passes it to BaseViewModel.AddViewModel. Nothing here waits for the user or
        /// reads a result.
        /// </summary>
        private void TestLoginToShopifyStore()
        {
            ConfigureShopifyAccountViewModel configureShopifyAccountPage = new ConfigureShopifyAccountViewModel(this);
            BaseViewModel.AddViewModel(configureShopifyAccountPage);
        }

        /// <summary>
        /// Builds one product with one variant and one image from literals and submits it once. The
        /// API result is kept in a local and never inspected, so a rejected product produces no
        /// message here.
        /// </summary>
        private void TestShopifyAddProductAPI()
        {
            // listPrice is an int that is widened when assigned to CompareAtPrice, so the variant
            // carries a compare-at value of 12 against its Price of 20.99.
            int listPrice = 12;
            // The same 200 feeds both Grams and Weight, and WeightUnit is GR, so both fields
            // describe 200 grams.
            decimal weight = 200M;

            // The constructor argument tags the product with the EBAY_LISTING_DETAIL_IMPORT
            // creation source, although every field below is typed in here.
            var theTestProduct = new ShopifyShared.Model.ShopifyProduct(ShopifyShared.Model.CreationSourceEnum.EBAY_LISTING_DETAIL_IMPORT);
            theTestProduct.BodyHtml = "<h1>Hello World!</h1>";
            theTestProduct.ProductType = "My product type";
            theTestProduct.Tags = "Tag 01, Tag 02, Tag 03";
            theTestProduct.Title = "My product title";
            theTestProduct.MetafieldsGlobalTitleTag = "Meta Global Title Tag";
            theTestProduct.MetafieldsGlobalDescriptionTag = "Meta Global Description Tag";
            theTestProduct.Vendor = "Apple";

            // Create Variant
            theTestProduct.Variants.Add(new ShopifyShared.Model.ShopifyProductVariant()
            {
                Barcode = "",
                CompareAtPrice = listPrice,
                Grams = weight,
                Weight = weight,
                WeightUnit = ShopifyShared.Model.WeightUnitEnum.GR,
                InventoryManagement = ShopifyShared.Model.InventoryManagementEnum.SHOPIFY,
                InventoryPolicy = "continue",
                InventoryQuantity = 5,
                Position = 1,
                Price = 20.99M,
                RequiresShipping = true,
                SKU = "SKU-001",                
                Taxable = true,
                Title = "Hello there",
            });

            // Create Image
            theTestProduct.Images.Add(new ShopifyShared.Model.ShopifyProductImage()
            {
                Position = 1,
                Src = @"C:\Users\demo\Pictures\Screenshots\AddOrder.jpg",
            });

            // IsInitialized is set only after all fields, the variant and the image are filled in,
            // immediately before the product is passed to CreateProduct.
            theTestProduct.IsInitialized = true;

            // CreateShopifyAPIManager throws when the account setting is blank or has fewer than
            // three fields, so in that case this method ends before any request is made.
            ShopifyAPIManagerType shopifyAPIManager = CreateShopifyAPIManager();
            var result = shopifyAPIManager.CreateProduct(theTestProduct);
        }

        /// <summary>
        /// Same pattern as ManageShopifyProducts: constructs the view model with this instance and
        /// passes it to BaseViewModel.AddViewModel.
        /// </summary>
        private void CreateShopifyProductsUsingExcel()
        {
            CreateShopifyProductsUsingExcelViewModel createShopifyProductsUsingExcelViewModel = new CreateShopifyProductsUsingExcelViewModel(this);
            BaseViewModel.AddViewModel(createShopifyProductsUsingExcelViewModel);
        }

        /// <summary>
        /// The child view model receives this main view model as its constructor argument before it
        /// is added.
        /// </summary>
        private void ManageShopifyProducts()
        {
            ManageShopifyProductsViewModel manageShopifyProductsViewModel = new ManageShopifyProductsViewModel(this);
            BaseViewModel.AddViewModel(manageShopifyProductsViewModel);
        }

        /// <summary>
        /// Parses products from a fixed workbook path and worksheet name, saves each one through
        /// DbManager, and reports progress and then the importer's error count through Message.
        /// </summary>
        private void TestShopifyImportUsingExcel()
        {
            // Clearing Message first removes whatever text the previous action left before the
            // import starts.
            this.Message = null;

            string inputFilePath = @"D:\Projects\DotnetProjects\DordaNix\Documentation\Shopify Sample CSV\ShopifySample.xlsx";
            string worksheetName = "shopify_csv";

            // The importer is kept in a variable rather than used inline because its
            // ErrorMessageByRowIndex is read after the save loop for the final message.
            var importUsingExcel = new ShopifyShared.Utils.ImportUsingExcel();
            var list = importUsingExcel.Import(inputFilePath, worksheetName);

            this.Message = new InfoMessageType("Saving in database. Please standby...");
            int index = 0;
            // Products are saved one at a time in list order. A save that throws leaves the loop
            // with the earlier products already saved and Message still showing the last progress
            // text.
            foreach (var theProduct in list)
            {
                BaseViewModel.DbManager.SaveShopifyProduct(theProduct);

                index++;
                // index is incremented before the message is built, so for a list of 10 the
                // messages run from Saved 1/10 to Saved 10/10. An empty list skips straight to the
                // final message.
                this.Message = new InfoMessageType($"Saved {index}/{list.Count}");
            }
            // Reports the number of entries in the importer's ErrorMessageByRowIndex. The text is
            // shown even when products were saved, so a nonzero count does not mean nothing was
            // imported.
            this.Message = new InfoMessageType($"File imported. Number of errors found: {importUsingExcel.ErrorMessageByRowIndex.Count}");
        }

        /// <summary>
        /// Rebuilds a full product model from the database and sends it to the store. The product
        /// row supplies the base model, and its SysId keys four more queries that fill Images,
        /// Options, Variants and Metafields.
        /// </summary>
        private void TestShopifyCreateProductsFromDb()
        {
            var dt = BaseViewModel.DbManager.GetAllUnpublishedShopifyProducts();
            foreach (DataRow dr in dt.Rows)
            {
                var theProduct = ShopifyShared.Utils.ProductModelCreator.CreateModel(dr);
                // SysId links the product row to its child rows. Convert.ToInt64 throws if the
                // column holds DBNull, which ends the method before any request is made.
                long sysId = Convert.ToInt64(dr["SysId"]);

                // Creates the Images
                var dtImage = BaseViewModel.DbManager.GetAllShopifyProductImagesForSysId(sysId);
                // Each image row becomes one entry in Images, in the order the query returns the
                // rows.
                foreach (DataRow imageDr in dtImage.Rows)
                {
                    var theProductImage = ShopifyShared.Utils.ImageModelCreator.CreateModel(imageDr);
                    theProduct.Images.Add(theProductImage);
                }

                // Creates the Options
                var dtOption = BaseViewModel.DbManager.GetAllShopifyProductOptionsForSysId(sysId);
                // Options are appended one per row, in query order, in the same way as the images.
                foreach (DataRow optionDr in dtOption.Rows)
                {
                    var theOption = ShopifyShared.Utils.ProductOptionModelCreator.CreateModel(optionDr);
                    theProduct.Options.Add(theOption);
                }

                // Creates the Variants
                var dtVariants = BaseViewModel.DbManager.GetAllShopifyProductVariantsForSysId(sysId);
                // Each variant row is converted and appended, so the product sent has as many
                // variants as this query returns rows.
                foreach (DataRow variantsDr in dtVariants.Rows)
                {
                    var theVariant = ShopifyShared.Utils.ProductVariantModelCreator.CreateModel(variantsDr);
                    theProduct.Variants.Add(theVariant);
                }

                // Creates the Metafields for product                
                var dtMetafield = BaseViewModel.DbManager.GetAllShopifyMetafieldsForSysId(sysId, "Product");
                // Only the metafields the query returns for the "Product" kind are attached, and
                // they go on the product rather than on any variant.
                foreach (DataRow metafieldDr in dtMetafield.Rows)
                {
                    var theMetafield = ShopifyShared.Utils.MetafieldModelCreator.CreateModel(metafieldDr);
                    theProduct.Metafields.Add(theMetafield);
                }

                // A fresh API manager is built inside the loop, so the account setting is read
                // again at this point. The break below means only one manager is built per call.
                var shopifyAPIManager = CreateShopifyAPIManager();
                var result = shopifyAPIManager.CreateProduct(theProduct);

                // The break leaves the loop after the first row, so each invocation sends at most
                // one product, and an empty table sends none.
                break;
            }
        }

        /// <summary>
        /// Pages through the store's products starting at page 1, converts each JSON product to a
        /// model and saves it locally, stopping at the first empty page.
        /// </summary>
        private void TestShopifyGetAllProductsAPI()
        {
            var shopifyAPIManager = CreateShopifyAPIManager();
            if (shopifyAPIManager == null)
                return;

            int totalCount = 0;
            // The loop has no upper bound. It ends only when a page comes back empty or a call
            // throws.
            for (int i = 1; ; i++)
            {
                var result = shopifyAPIManager.GetAllProducts(i);
                // Count() enumerates the children of the products token. For example, 3 products
                // on page 2 are saved, and then page 3 is requested.
                int count = result["products"].Count();
                // An empty page ends the paging. Products saved from earlier pages stay saved.
                if (count == 0)
                    break;

                foreach (var product in result["products"])
                {
                    // Each element is cast to JObject so the JObject overload of
                    // ProductModelCreator.CreateModel is used instead of the DataRow overload used
                    // elsewhere. An element that is not an object throws InvalidCastException
                    // here.
                    var prod = (Newtonsoft.Json.Linq.JObject)product;
                    var shopifyProduct = ShopifyShared.Utils.ProductModelCreator.CreateModel(prod);
                    BaseViewModel.DbManager.SaveShopifyProduct(shopifyProduct);
                }

                totalCount += count;
            }
        }

        /// <summary>
        /// Sends one quantity update with literal values: quantity 3 for the variant at position 1
        /// of the given product id. The variant is identified by position, not by its own id.
        /// </summary>
        private void TestShopifyUpdateVariantQuantityAPI()
        {
            var shopifyAPIManager = CreateShopifyAPIManager();
            if (shopifyAPIManager == null)
                return;

            long productId = 1907876225;
            int quantity = 3;
            int variantsPosition = 1;
            // The returned result is held in a local and not inspected.
            var result = shopifyAPIManager.UpdateQuantity(productId, quantity, variantsPosition);
        }

        /// <summary>
        /// Builds the store API client from the saved account. The setting must hold at least three
        /// fields separated by '|': shop name, API key and password, in that order. A blank setting
        /// or fewer fields throws an Exception whose message asks the user to add or re-add the
        /// account, so this method returns either a new manager or throws.
        /// </summary>
        internal static ShopifyAPIManagerType CreateShopifyAPIManager()
        {
            var accountAsString = BaseViewModel.DbManager.GetSettingValue(SettingNameEnum.SHOPIFY_SHOP);
            if (string.IsNullOrWhiteSpace(accountAsString))
                throw new Exception("No Shopify account exist. Please add one first.");

            // The separator string becomes a char array, so each single '|' splits and
            // RemoveEmptyEntries drops the gaps. For example, "my shop||key||pass" gives three
            // parts. An empty field is dropped as well, which moves every later field down one
            // index.
            var splitArr = accountAsString.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Extra fields beyond the third are allowed here. IsSyncWithEbayEnabled reads the
            // fourth one.
            if (splitArr.Length < 3)
                throw new Exception("Invalid data exists for Shopify account. Please delete existing account and add it back.");

            ShopifyAPIManagerType shopifyAPIManager = null;

            var state = new ShopifyAuthorizationState(true);

            var shopName = splitArr[0];
            // Spaces become hyphens, so a stored name of "my shop" is sent as "my-shop". Other
            // characters pass through unchanged.
            shopName = shopName.Replace(' ', '-');
            state.ShopName = shopName;
            state.APIKey = splitArr[1];
            state.Password = splitArr[2];

            // The translator and the authorization state go into the client, and the client goes
            // into the manager. All of them are rebuilt on every call, and nothing is cached
            // between calls.
            var jsonDataTranslator = new JsonDataTranslator();

            var connectionInfo = new ShopifyAPIClient(state, jsonDataTranslator);
            shopifyAPIManager = new ShopifyAPIManagerType(connectionInfo);

            return shopifyAPIManager;
        }

        /// <summary>
        /// Reads the same SHOPIFY_SHOP setting and treats an optional fourth field as a true/false
        /// flag. A blank setting, fewer than four fields, or a fourth field that does not parse all
        /// give false, so malformed data disables the feature instead of throwing.
        /// </summary>
        internal static bool IsSyncWithEbayEnabled()
        {
            bool isEnabled = false;

            var account = BaseViewModel.DbManager.GetSettingValue(SettingNameEnum.SHOPIFY_SHOP);
            if (!string.IsNullOrWhiteSpace(account))
            {
                var arr = account.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // Index 3 needs at least four non-empty fields. "shop||key||pass||True" yields
                // true, while "shop||key||pass" yields false.
                if (arr.Length > 3)
                {
                    try
                    {
                        // Boolean.Parse accepts "True" or "False" in any letter case, with
                        // surrounding whitespace allowed. Values such as "yes" or "1" throw
                        // FormatException.
                        isEnabled = Boolean.Parse(arr[3]);
                    }
                    catch (Exception)
                    {
                        // Any parse failure maps to disabled rather than being passed on to the
                        // caller.
                        isEnabled = false;
                    }
                }
            }

            return isEnabled;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns a fixed label. Nothing is computed, so the text changes only when this literal
        /// is edited.
        /// </summary>
        public string ReleaseDateAsString
        {
            get
            {
                return "Release Date: Apr 20, 2017";
            }
        }

        /// <summary>
        /// Calls HideToolBar, using the same lazy, cached construction as the Shopify commands.
        /// </summary>
        public Main.Helper.RelayCommand HideToolBarCommand
        {
            get
            {
                if (_hideToolBarCommand == null)
                {
                    _hideToolBarCommand = new RelayCommand(param => this.HideToolBar(), false);
                }
                return _hideToolBarCommand;
            }
        }


        /// <summary>
        /// Calls SwitchDatabase, and the command parameter is ignored.
        /// </summary>
        public Main.Helper.RelayCommand SwitchDatabaseCommand
        {
            get
            {
                if (_switchDatabaseCommand == null)
                {
                    _switchDatabaseCommand = new RelayCommand(param => this.SwitchDatabase(), false);
                }
                return _switchDatabaseCommand;
            }
        }

        /// <summary>
        /// Unlike most commands in this file, this one passes true as the RelayCommand's second
        /// argument.
        /// </summary>
        public Main.Helper.RelayCommand CloseAllTabsCommand
        {
            get
            {
                if (_closeAllTabsCommand == null)
                {
                    _closeAllTabsCommand = new RelayCommand(param => this.CloseAllTabs(), true);
                }
                return _closeAllTabsCommand;
            }
        }

        /// <summary>
        /// Also passes true as the second argument, matching CloseAllTabsCommand rather than the
        /// other commands.
        /// </summary>
        public Main.Helper.RelayCommand ImportFromBlackthorneCommand
        {
            get
            {
                if (_importFromBlackthorneCommand == null)
                {
                    _importFromBlackthorneCommand = new RelayCommand(param => this.ImportFromBlackthorne(), true);
                }
                return _importFromBlackthorneCommand;
            }
        }


        /// <summary>
        /// The property name and the target differ: this command calls TestShowPicturesForProduct.
        /// </summary>
        public Main.Helper.RelayCommand ShowPicturesForProductCommand
        {
            get
            {
                if (_showPicturesForProductCommand == null)
                {
                    _showPicturesForProductCommand = new RelayCommand(param => this.TestShowPicturesForProduct(), false);
                }
                return _showPicturesForProductCommand;
            }
        }

        /// <summary>
        /// Calls TestCategorySelector. The instance is created on first read and then reused.
        /// </summary>
        public Main.Helper.RelayCommand TestCategorySelectorCommand
        {
            get
            {
                if (_testCategorySelectorCommand == null)
                {
                    _testCategorySelectorCommand = new RelayCommand(param => this.TestCategorySelector(), false);
                }
                return _testCategorySelectorCommand;
            }
        }


        /// <summary>
        /// Calls BulkLister, and the command parameter is discarded.
        /// </summary>
        public Main.Helper.RelayCommand BulkListerCommand
        {
            get
            {
                if (_bulkListerCommand == null)
                {
                    _bulkListerCommand = new RelayCommand(param => this.BulkLister(), false);
                }
                return _bulkListerCommand;
            }
        }
        

        /// <summary>
        /// Calls ManageListings, built once and cached in its backing field.
        /// </summary>
        public Main.Helper.RelayCommand ManageListingsCommand
        {
            get
            {
                if (_manageListingsCommand == null)
                {
                    _manageListingsCommand = new RelayCommand(param => this.ManageListings(), false);
                }
                return _manageListingsCommand;
            }
        }

        /// <summary>
        /// Calls ManageListingTemplates, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageListingTemplatesCommand
        {
            get
            {
                if (_manageListingTemplatesCommand == null)
                {
                    _manageListingTemplatesCommand = new RelayCommand(param => this.ManageListingTemplates(), false);
                }
                return _manageListingTemplatesCommand;
            }
        }

        /// <summary>
        /// Calls CreateListingTemplatesFromCSVFile. The cached instance is returned on every later
        /// read.
        /// </summary>
        public Main.Helper.RelayCommand CreateListingTemplatesFromCSVFileCommand
        {
            get
            {
                if (_createListingTemplatesFromCSVFileCommand == null)
                {
                    _createListingTemplatesFromCSVFileCommand = new RelayCommand(param => this.CreateListingTemplatesFromCSVFile(), false);
                }
                return _createListingTemplatesFromCSVFileCommand;
            }
        }

        /// <summary>
        /// Calls CreateListingsFromCSVFile, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand CreateListingsFromCSVFileCommand
        {
            get
            {
                if (_createListingsFromCSVFileCommand == null)
                {
                    _createListingsFromCSVFileCommand = new RelayCommand(param => this.CreateListingsFromCSVFile(), false);
                }
                return _createListingsFromCSVFileCommand;
            }
        }

        /// <summary>
        /// Calls UpdateListingsFromCSVFile, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand UpdateListingsFromCSVFileCommand
        {
            get
            {
                if (_updateListingsFromCSVFileCommand == null)
                {
                    _updateListingsFromCSVFileCommand = new RelayCommand(param => this.UpdateListingsFromCSVFile(), false);
                }
                return _updateListingsFromCSVFileCommand;
            }
        }

        /// <summary>
        /// Calls EndListingsFromCSVFile, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand EndListingsFromCSVFileCommand
        {
            get
            {
                if (_endListingsFromCSVFileCommand == null)
                {
                    _endListingsFromCSVFileCommand = new RelayCommand(param => this.EndListingsFromCSVFile(), false);
                }
                return _endListingsFromCSVFileCommand;
            }
        }

        /// <summary>
        /// Calls ReviseListingsAcrossSitesFromCSVFiles, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ReviseListingsAcrossSitesFromCSVFilesCommand
        {
            get
            {
                if (_reviseListingsAcrossSitesFromCSVFilesCommand == null)
                {
                    _reviseListingsAcrossSitesFromCSVFilesCommand = new RelayCommand(param => this.ReviseListingsAcrossSitesFromCSVFiles(), false);
                }
                return _reviseListingsAcrossSitesFromCSVFilesCommand;
            }
        }

        

        /// <summary>
        /// Calls UpdateProductsFromCSVFile, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand UpdateProductsFromCSVFileCommand
        {
            get
            {
                if (_updateProductsFromCSVFileCommand == null)
                {
                    _updateProductsFromCSVFileCommand = new RelayCommand(param => this.UpdateProductsFromCSVFile(), false);
                }
                return _updateProductsFromCSVFileCommand;
            }
        }

        /// <summary>
        /// Calls ManageSales, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageSalesCommand
        {
            get
            {
                if (_manageSalesCommand == null)
                {
                    _manageSalesCommand = new RelayCommand(param => this.ManageSales(), false);
                }
                return _manageSalesCommand;
            }
        }

        /// <summary>
        /// Calls ManageAmznSales, which is separate from ManageSalesCommand above.
        /// </summary>
        public Main.Helper.RelayCommand ManageAmznSalesCommand
        {
            get
            {
                if (_manageAmznSalesCommand == null)
                {
                    _manageAmznSalesCommand = new RelayCommand(param => this.ManageAmznSales(), false);
                }
                return _manageAmznSalesCommand;
            }
        }
        
        /// <summary>
        /// Calls ManageOrders, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageOrdersCommand
        {
            get
            {
                if (_manageOrdersCommand == null)
                {
                    _manageOrdersCommand = new RelayCommand(param => this.ManageOrders(), false);
                }
                return _manageOrdersCommand;
            }
        }

        /// <summary>
        /// Calls AddProduct, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand AddProductCommand
        {
            get
            {
                if (_addProductCommand == null)
                {
                    _addProductCommand = new RelayCommand(param => this.AddProduct(), false);
                }
                return _addProductCommand;
            }
        }

        /// <summary>
        /// Calls ManageBestOffers, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageBestOffersCommand
        {
            get
            {
                if (_manageBestOffersCommand == null)
                {
                    _manageBestOffersCommand = new RelayCommand(param => this.ManageBestOffers(), false);
                }
                return _manageBestOffersCommand;
            }
        }
                
        /// <summary>
        /// Calls ManageListingAutomationRules, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageListingAutomationRulesCommand
        {
            get
            {
                if (_manageListingAutomationRulesCommand == null)
                {
                    _manageListingAutomationRulesCommand = new RelayCommand(param => this.ManageListingAutomationRules(), false);
                }
                return _manageListingAutomationRulesCommand;
            }
        }


        /// <summary>
        /// Calls AddOrder, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand AddOrderCommand
        {
            get
            {
                if (_addOrderCommand == null)
                {
                    _addOrderCommand = new RelayCommand(param => this.AddOrder(), false);
                }
                return _addOrderCommand;
            }
        }

        /// <summary>
        /// Calls ManageeBayAccounts, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageeBayAccountsCommand
        {
            get
            {
                if (_manageeBayAccountsCommand == null)
                {
                    _manageeBayAccountsCommand = new RelayCommand(param => this.ManageeBayAccounts(), false);
                }
                return _manageeBayAccountsCommand;
            }
        }

        /// <summary>
        /// Calls ManageSites, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageSitesCommand
        {
            get
            {
                if (_manageSitesCommand == null)
                {
                    _manageSitesCommand = new RelayCommand(param => this.ManageSites(), false);
                }
                return _manageSitesCommand;
            }
        }

        /// <summary>
        /// Calls ManageUsers, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ManageUsersCommand
        {
            get
            {
                if (_manageUsersCommand == null)
                {
                    _manageUsersCommand = new RelayCommand(param => this.ManageUsers(), false);
                }
                return _manageUsersCommand;
            }
        }

        /// <summary>
        /// Calls RefresheBayDetails, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefresheBayDetailsCommand
        {
            get
            {
                if (_refresheBayDetailsCommand == null)
                {
                    _refresheBayDetailsCommand = new RelayCommand(param => this.RefresheBayDetails(), false);
                }
                return _refresheBayDetailsCommand;
            }
        }


        /// <summary>
        /// Calls RefreshCategories. RefreshCategorySpecificsCommand below is a separate command
        /// with its own backing field.
        /// </summary>
        public Main.Helper.RelayCommand RefreshCategoriesCommand
        {
            get
            {
                if (_refreshCategoriesCommand == null)
                {
                    _refreshCategoriesCommand = new RelayCommand(param => this.RefreshCategories(), false);
                }
                return _refreshCategoriesCommand;
            }
        }

        /// <summary>
        /// Calls RefreshCategorySpecifics, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshCategorySpecificsCommand
        {
            get
            {
                if (_refreshCategorySpecificsCommand == null)
                {
                    _refreshCategorySpecificsCommand = new RelayCommand(param => this.RefreshCategorySpecifics(), false);
                }
                return _refreshCategorySpecificsCommand;
            }
        }
        
        /// <summary>
        /// Calls RefreshCharities, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshCharitiesCommand
        {
            get
            {
                if (_refreshCharitiesCommand == null)
                {
                    _refreshCharitiesCommand = new RelayCommand(param => this.RefreshCharities(), false);
                }
                return _refreshCharitiesCommand;
            }
        }


        /// <summary>
        /// Calls RefreshDescriptionTemplates, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshDescriptionTemplatesCommand
        {
            get
            {
                if (_refreshDescriptionTemplatesCommand == null)
                {
                    _refreshDescriptionTemplatesCommand = new RelayCommand(param => this.RefreshDescriptionTemplates(), false);
                }
                return _refreshDescriptionTemplatesCommand;
            }
        }

        /// <summary>
        /// Calls RefreshUserPreferences, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshUserPreferencesCommand
        {
            get
            {
                if (_refreshUserPreferencesCommand == null)
                {
                    _refreshUserPreferencesCommand = new RelayCommand(param => this.RefreshUserPreferences(), false);
                }
                return _refreshUserPreferencesCommand;
            }
        }

        /// <summary>
        /// Calls RefreshStore, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshStoreCommand
        {
            get
            {
                if (_refreshStoreCommand == null)
                {
                    _refreshStoreCommand = new RelayCommand(param => this.RefreshStore(), false);
                }
                return _refreshStoreCommand;
            }
        }

        /// <summary>
        /// Calls RefreshCompatibilities, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshCompatibilitiesCommand
        {
            get
            {
                if (_refreshCompatibilitiesCommand == null)
                {
                    _refreshCompatibilitiesCommand = new RelayCommand(param => this.RefreshCompatibilities(), false);
                }
                return _refreshCompatibilitiesCommand;
            }
        }
        

        /// <summary>
        /// Calls RefreshAccount, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshAccountCommand
        {
            get
            {
                if (_refreshAccountCommand == null)
                {
                    _refreshAccountCommand = new RelayCommand(param => this.RefreshAccount(), false);
                }
                return _refreshAccountCommand;
            }
        }

        /// <summary>
        /// Calls ImportListingsFromeBay, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ImportListingsFromeBayCommand
        {
            get
            {
                if (_importListingsFromeBayCommand == null)
                {
                    _importListingsFromeBayCommand = new RelayCommand(param => this.ImportListingsFromeBay(), false);
                }
                return _importListingsFromeBayCommand;
            }
        }

        /// <summary>
        /// Calls ImportOrdersFromeBay, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ImportOrdersFromeBayCommand
        {
            get
            {
                if (_importOrdersFromeBayCommand == null)
                {
                    _importOrdersFromeBayCommand = new RelayCommand(param => this.ImportOrdersFromeBay(), false);
                }
                return _importOrdersFromeBayCommand;
            }
        }

        /// <summary>
        /// Calls ImportBestOffersFromeBay, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand ImportBestOffersFromeBayCommand
        {
            get
            {
                if (_importBestOffersFromeBayCommand == null)
                {
                    _importBestOffersFromeBayCommand = new RelayCommand(param => this.ImportBestOffersFromeBay(), false);
                }
                return _importBestOffersFromeBayCommand;
            }
        }


        /// <summary>
        /// Calls RefreshBusinessProfiles, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshBusinessProfilesCommand
        {
            get
            {
                if (_refreshBusinessProfilesCommand == null)
                {
                    _refreshBusinessProfilesCommand = new RelayCommand(param => this.RefreshBusinessProfiles(), false);
                }
                return _refreshBusinessProfilesCommand;
            }

        }

        /// <summary>
        /// Calls RefreshFeedback, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RefreshFeedbackCommand
        {
            get
            {
                if (_refreshFeedbackCommand == null)
                {
                    _refreshFeedbackCommand = new RelayCommand(param => this.RefreshFeedback(), false);
                }
                return _refreshFeedbackCommand;
            }
        }

        /// <summary>
        /// Calls ManageQueueEntries. This property also declares a setter.
        /// </summary>
        public Main.Helper.RelayCommand ManageQueueEntriesCommand
        {
            get
            {
                if (_manageQueueEntriesCommand == null)
                {
                    _manageQueueEntriesCommand = new RelayCommand(param => this.ManageQueueEntries(), false);
                }
                return _manageQueueEntriesCommand;
            }
            // The empty setter accepts and discards any assigned value, so the getter keeps
            // returning the cached command.
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// The target name differs from the property: this command calls TestGetAllBidders.
        /// </summary>
        public Main.Helper.RelayCommand GetAllBiddersCommand
        {
            get
            {
                if (_getAllBiddersCommand == null)
                {
                    _getAllBiddersCommand = new RelayCommand(param => this.TestGetAllBidders(), false);
                }
                return _getAllBiddersCommand;
            }
            // As with ManageQueueEntriesCommand, an assigned value is discarded and the cached
            // command stays in place.
            set
            {
            }
        }

        /// <summary>
        /// Calls TestGetMyMessages, although the property name has no Test prefix.
        /// </summary>
        public Main.Helper.RelayCommand GetMyMessagesCommand
        {
            get
            {
                if (_getMyMessagesCommand == null)
                {
                    _getMyMessagesCommand = new RelayCommand(param => this.TestGetMyMessages(), false);
                }
                return _getMyMessagesCommand;
            }
        }

        /// <summary>
        /// Calls TestExecuteGetUserDisputes, although the property name has no Test prefix.
        /// </summary>
        public Main.Helper.RelayCommand ExecuteGetUserDisputesCommand
        {
            get
            {
                if (_executeGetUserDisputesCommand == null)
                {
                    _executeGetUserDisputesCommand = new RelayCommand(param => this.TestExecuteGetUserDisputes(), false);
                }
                return _executeGetUserDisputesCommand;
            }
        }

        /// <summary>
        /// Calls TestGetShippingDiscountProfilesAPI, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestGetShippingDiscountProfilesAPICommand
        {
            get
            {
                if (_testGetShippingDiscountProfilesAPICommand == null)
                {
                    _testGetShippingDiscountProfilesAPICommand = new RelayCommand(param => this.TestGetShippingDiscountProfilesAPI(), false);
                }
                return _testGetShippingDiscountProfilesAPICommand;
            }
        }

        /// <summary>
        /// Calls TestEvaluate, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestEvaluateCommand
        {
            get
            {
                if (_testEvaluateCommand == null)
                {
                    _testEvaluateCommand = new RelayCommand(param => this.TestEvaluate(), false);
                }
                return _testEvaluateCommand;
            }
        }
        
        /// <summary>
        /// Calls RemovePoweredByWLLogoOnListings, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RemovePoweredByWLLogoOnListingsCommand
        {
            get
            {
                if (_removePoweredByWLLogoOnListingsCommand == null)
                {
                    _removePoweredByWLLogoOnListingsCommand = new RelayCommand(param => this.RemovePoweredByWLLogoOnListings(), false);
                }
                return _removePoweredByWLLogoOnListingsCommand;
            }
        }


        /// <summary>
        /// Calls RunAllLMSTests, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RunAllLMSTestsCommand
        {
            get
            {
                if (_runAllLMSTestsCommand == null)
                {
                    _runAllLMSTestsCommand = new RelayCommand(param => this.RunAllLMSTests(), false);
                }
                return _runAllLMSTestsCommand;
            }
        }
        
        
        /// <summary>
        /// Calls TestImageSize, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestImageSizeCommand
        {
            get
            {
                if (_testImageSizeCommand == null)
                {
                    _testImageSizeCommand = new RelayCommand(param => this.TestImageSize(), false);
                }
                return _testImageSizeCommand;
            }
        }

        /// <summary>
        /// Calls TestCSVExportColumnNamesMapper, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestCSVExportColumnNamesMapperCommand
        {
            get
            {
                if (_testCSVExportColumnNamesMapperCommand == null)
                {
                    _testCSVExportColumnNamesMapperCommand = new RelayCommand(param => this.TestCSVExportColumnNamesMapper(), false);
                }
                return _testCSVExportColumnNamesMapperCommand;
            }
        }

        /// <summary>
        /// Calls TestReConfigureProductsDescriptionTable, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestReConfigureProductsDescriptionTableCommand
        {
            get
            {
                if (_testReConfigureProductsDescriptionTableCommand == null)
                {
                    _testReConfigureProductsDescriptionTableCommand = new RelayCommand(param => this.TestReConfigureProductsDescriptionTable(), false);
                }
                return _testReConfigureProductsDescriptionTableCommand;
            }
        }

        /// <summary>
        /// Calls TestInitialImportOfListings, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestInitialImportOfListingsCommand
        {
            get
            {
                if (_testInitialImportOfListingsCommand == null)
                {
                    _testInitialImportOfListingsCommand = new RelayCommand(param => this.TestInitialImportOfListings(), false);
                }
                return _testInitialImportOfListingsCommand;
            }
        }


        /// <summary>
        /// Calls TestAutoConfigureUI, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestAutoConfigureUICommand
        {
            get
            {
                if (_testAutoConfigureUICommand == null)
                {
                    _testAutoConfigureUICommand = new RelayCommand(param => this.TestAutoConfigureUI(), false);
                }
                return _testAutoConfigureUICommand;
            }
        }

        /// <summary>
        /// Calls RecoverWronglyUpdatedVariationQuantities, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand RecoverWronglyUpdatedVariationQuantitiesCommand
        {
            get
            {
                if (_recoverWronglyUpdatedVariationQuantitiesCommand == null)
                {
                    _recoverWronglyUpdatedVariationQuantitiesCommand = new RelayCommand(param => this.RecoverWronglyUpdatedVariationQuantities(), false);
                }
                return _recoverWronglyUpdatedVariationQuantitiesCommand;
            }
        }

        /// <summary>
        /// The target name differs from the property: this command calls
        /// TestExecuteGetApiAccessRules.
        /// </summary>
        public Main.Helper.RelayCommand ExecuteGetApiAccessRulesCommand
        {
            get
            {
                if (_executeGetApiAccessRulesCommand == null)
                {
                    _executeGetApiAccessRulesCommand = new RelayCommand(param => this.TestExecuteGetApiAccessRules(), false);
                }
                return _executeGetApiAccessRulesCommand;
            }
        }


        /// <summary>
        /// Calls ManagePreferences. Like the queue and bidder commands, it has a setter.
        /// </summary>
        public Main.Helper.RelayCommand ManagePreferencesCommand
        {
            get
            {
                if (_managePreferencesCommand == null)
                {
                    _managePreferencesCommand = new RelayCommand(param => this.ManagePreferences(), false);
                }
                return _managePreferencesCommand;
            }
            // Assignments are ignored, so bindings cannot replace the command.
            set
            {
            }
        }

        /// <summary>
        /// Calls TestConnectionToeBay, built once and cached.
        /// </summary>
        public Main.Helper.RelayCommand TestConnectionToeBayCommand
        {
            get
            {
                if (_testConnectionToeBayCommand == null)
                {
                    _testConnectionToeBayCommand = new RelayCommand(param => this.TestConnectionToeBay(), false);
                }
                return _testConnectionToeBayCommand;
            }
            // The setter discards the value, and the cached command remains the one returned.
            set
            {
            }
        }

        /// <summary>
        /// Calls ToolsOptions. The getter has no setter, like most commands in this file.
        /// </summary>
        public Main.Helper.RelayCommand ToolsOptionsCommand
        {
            get
            {
                if (_toolsOptionsCommand == null)
                {
                    _toolsOptionsCommand = new RelayCommand(param => this.ToolsOptions(), false);
                }
                return _toolsOptionsCommand;
            }
        }
    }
}
