/*
 * Loads the products that can be bulk-listed, lets the user tick rows and edit their values in
 * bulk, then submits each ticked row as a new listing copied from its existing one. Initialize
 * stores a caller-supplied SQL condition and parameter list, and ShowProducts reuses both on every
 * refresh to build the AvailableProducts grid through ProcessProducts and
 * CreateProductListingCombo. ApplyBulkChanges writes the chosen edits of a BulkChangeViewModel
 * onto each ticked ProductListingCombo. ListAllSelected and ListThisProduct then pass rows one at
 * a time to CreateNewListingFromSpecifiedListing, which fills a short-lived CreateListingViewModel
 * from the row and the shared scheduling settings. Each long operation turns IsUIEnabled off and
 * turns it back on in a finally block.
 */
using Common;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;

namespace Main.ViewModel
{
    /// <summary>
    /// View-Model for the Bulk Lister View
    /// </summary>
    public class BulkListerViewModel : BaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        public BulkListerViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Bulk Lister";

            // Every submission from this window shares this scheduling child. Its flags are copied
            // into each temporary CreateListingViewModel, and its ScheduledDateTime is the first
            // start time in a ListAllSelected run.
            CreateListingForSchedulingViewModelObj = new CreateListingForSchedulingViewModel(this, allowUseWLScheduling: true);

            //Create the ObservableCollections
            AvailableProducts = MyObservableCollection<ProductListingCombo>.CreateObservableCollection();
            // The UI starts enabled. Each long operation below sets it to false and restores it in
            // a finally block, so an exception cannot leave the window locked.
            this.IsUIEnabled = true;
        }
        #endregion

        #region Cleanup

        /// <summary>
        /// Cleanup
        /// </summary>
        public override void Cleanup()
        {
            // Closes the scheduling child through its own CloseCommand. The null check covers the
            // property being set to null from outside, since its setter is public.
            if (this.CreateListingForSchedulingViewModelObj != null)
            {
               this.CreateListingForSchedulingViewModelObj.CloseCommand.Execute(null);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command below is created on the first get and cached in its field, so every binding
        /// receives the same instance.
        /// </summary>
        private RelayCommand _applyBulkChangesCommand;
        /// <summary>
        /// Apply the changes for all products selected in this window
        /// </summary>
        public RelayCommand ApplyBulkChangesCommand
        {
            get
            {
                if (this._applyBulkChangesCommand == null)
                {
                    // The command parameter is cast directly to BulkChangeViewModel. The binding
                    // must pass the object holding the bulk edits, because a value of any other
                    // type makes the cast throw.
                    this._applyBulkChangesCommand = new RelayCommand((p1) => this.ApplyBulkChanges((BulkChangeViewModel)p1));
                }

                return this._applyBulkChangesCommand;
            }

        }

        private RelayCommand _showEligibleProductsCommand;
        /// <summary>
        /// Shows all the products that are eligible for bulk listing according to their 
        /// listing status (Live/Closed) and listing type (FixedPrice/Auction).
        /// </summary>
        public RelayCommand ShowEligibleProductsCommand
        {
            get
            {
                if (this._showEligibleProductsCommand == null)
                {
                    // The parameter is ignored. The query reruns with the condition and values
                    // stored by Initialize.
                    this._showEligibleProductsCommand = new RelayCommand((p1) => this.ShowEligibleProducts());
                }

                return this._showEligibleProductsCommand;
            }

        }

        private RelayCommand _selectAllCommand;
        /// <summary>
        /// Select all checkboxes
        /// </summary>
        public RelayCommand SelectAllCommand
        {
            get
            {
                if (this._selectAllCommand == null)
                {
                    // Sets ListIt on every loaded row. ListIt is the only flag that
                    // ApplyBulkChanges and ListAllSelected check when choosing rows.
                    this._selectAllCommand = new RelayCommand((p1) => this.SelectAll());
                }

                return this._selectAllCommand;
            }

        }

        private RelayCommand _unselectAllCommand;
        /// <summary>
        /// Unselect all checkboxes
        /// </summary>
        public RelayCommand UnselectAllCommand
        {
            get
            {
                if (this._unselectAllCommand == null)
                {
                    // Clears ListIt on every loaded row, so a later bulk change or "list all"
                    // touches nothing until rows are ticked again.
                    this._unselectAllCommand = new RelayCommand((p1) => this.UnselectAll());
                }

                return this._unselectAllCommand;
            }

        }

        private RelayCommand _listAllSelectedCommand;
        /// <summary>
        /// Lists all the items which have been selected
        /// </summary>
        public RelayCommand ListAllSelectedCommand
        {
            get
            {
                if (this._listAllSelectedCommand == null)
                {
                    // Submits every ticked row in grid order. The parameter is ignored.
                    this._listAllSelectedCommand = new RelayCommand((p1) => this.ListAllSelected());
                }

                return this._listAllSelectedCommand;
            }

        }

        private RelayCommand _listThisProductCommand;
        /// <summary>
        /// Lists this product combo
        /// </summary>
        public RelayCommand ListThisProductCommand
        {
            get
            {
                if (this._listThisProductCommand == null)
                {
                    // Uses "as" rather than a cast, so a parameter that is not a
                    // ProductListingCombo arrives as null and ListThisProduct reports "Please
                    // select a product first."
                    this._listThisProductCommand = new RelayCommand((p1) => this.ListThisProduct(p1 as ProductListingCombo));
                }

                return this._listThisProductCommand;
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the ViewModel with sqlCondition to filter the bulk lisable items
        /// </summary>
        /// <param name="sqlCondition">condition appended to the bulk lister query with AND</param>
        /// <param name="parameterValues">The values for the parameters, if any have been specified in <paramref name="sqlCondition" />
        /// </param>
        internal void Initialize(string sqlCondition, List<object> parameterValues)
        {
            // A null or whitespace condition becomes empty, so the Trim below cannot throw and
            // ShowProducts appends no AND clause.
            if (String.IsNullOrWhiteSpace(sqlCondition))
            {
                sqlCondition = string.Empty;
            }
            // The condition is raw SQL text that is concatenated into the statement later. Values
            // belong in _parameterValues rather than inside this text.
            _sqlCondition = sqlCondition.Trim();
            // The same list object is handed to DbManager on every refresh. Changing it after this
            // call changes what later refreshes send.
            _parameterValues = parameterValues;

            // Loads the grid right away, so no separate refresh is needed after Initialize.
            this.ShowProducts();
        }

        /// <summary>
        /// Shows the products which can be bulk-listed
        /// </summary>
        /// <param name="removeMessage"></param>
        private void ShowProducts(bool removeMessage = true)
        {
            // Clearing is the default. Both shown callers leave it on, so a refresh starts without
            // an old status line.
            if (removeMessage)
            {
                this.Message = null;
            }
            // The condition is joined to the base statement with " AND ". For that to parse, the
            // base statement has to end where one more filter term is valid.
            string sqlStatement = DbManager.GetBulkListerViewSQL();
            if (!string.IsNullOrWhiteSpace(_sqlCondition))
            {
                sqlStatement = sqlStatement + " AND " + _sqlCondition;
            }
            // The returned table replaces the grid completely in ProcessProducts. Any ticks, bulk
            // edits and submission statuses on the old rows are lost.
            DataTable productListingCombosDataSet = DbManager.ExecuteSelectSQLWithParameterValues(sqlStatement, _parameterValues); 
            this.ProcessProducts(productListingCombosDataSet);
        }

        /// <summary>
        /// Shows the products which can be listed through bulk lister
        /// </summary>
        private void ShowEligibleProducts()
        {
            this.IsUIEnabled = false;
            try
            {
                // The status text is set before the query runs. If the query throws, this text
                // stays in place, while the finally block still re-enables the UI.
                this.Message = new InfoMessageType("Computing. Please stand by...");

                this.ShowProducts(removeMessage: true);
                // Reached only when loading succeeds. It removes the "stand by" text once the new
                // rows are in place.
                this.Message = null;
            }
            finally
            {
                this.IsUIEnabled = true;
            }
        }
        
        /// <summary>
        /// Applies the Bulk Changes to the Products that are available for Bulk-Listing.
        /// </summary>
        /// <param name="bulkChangeViewModelObj">The bulk change view model</param>
        private void ApplyBulkChanges(BulkChangeViewModel bulkChangeViewModelObj)
        {
            // Rows are changed in memory only, except in the product-level group further down,
            // which calls BLManager and may return a new product ID. Nothing is submitted to eBay
            // until a listing command runs.
            this.IsUIEnabled = false;
            try
            {
                foreach (ProductListingCombo productListingCombo in AvailableProducts)
                {
                    // Rows that are not ticked are skipped, so the bulk edits reach only rows with
                    // ListIt set.
                    if (productListingCombo.ListIt == false)
                    {
                        continue;
                    }

                    // When the type is switched, the price the new type needs is seeded from the
                    // other price if it is zero or below. For example, StartPrice 9.99 with
                    // FixedPrice 0 switched to FixedPriceItem gives FixedPrice 9.99. Any other
                    // type copies FixedPrice into a non-positive StartPrice. This runs before the
                    // price edits, so those edits act on the seeded value.
                    if (bulkChangeViewModelObj.ChangeListingType && bulkChangeViewModelObj.SelectedListingType != null)
                    {
                        productListingCombo.ListingType = bulkChangeViewModelObj.SelectedListingType;

                        if (bulkChangeViewModelObj.SelectedListingType == ListingTypeCodeType.FixedPriceItem.ToString())
                        {
                            if (productListingCombo.FixedPrice <= 0)
                            {
                                productListingCombo.FixedPrice = productListingCombo.StartPrice;
                            }
                        }
                        else
                        {
                            if (productListingCombo.StartPrice <= 0)
                            {
                                productListingCombo.StartPrice = productListingCombo.FixedPrice;
                            }
                        }
                    }

                    // The account is taken from the "UserID" column of the selected row. The store
                    // category and profile checks below compare against this value, so a seller
                    // change in the same pass decides which categories and profiles can apply.
                    if (bulkChangeViewModelObj.ChangeSellerAccount && bulkChangeViewModelObj.SelectedSellerAccount != null)
                    {
                        productListingCombo.SelectedSellerAccount = bulkChangeViewModelObj.SelectedSellerAccount["UserID"] as string;
                    }

                    if (bulkChangeViewModelObj.ChangeFixedPrice)
                    {
                        // The option string picks add, percent or replace. ApplyAmountChangeOption
                        // holds the worked examples, and the same rule is used for all four
                        // prices.
                        productListingCombo.FixedPrice = ApplyAmountChangeOption(
                            productListingCombo.FixedPrice,
                            bulkChangeViewModelObj.FixedPrice,
                            bulkChangeViewModelObj.SelectedChangeAmountOptionForFixedPrice);
                    }

                    if (bulkChangeViewModelObj.ChangeStartPrice)
                    {
                        productListingCombo.StartPrice = ApplyAmountChangeOption(
                            productListingCombo.StartPrice,
                            bulkChangeViewModelObj.StartPrice,
                            bulkChangeViewModelObj.SelectedChangeAmountOptionForStartPrice);
                    }

                    if (bulkChangeViewModelObj.ChangeBINPrice)
                    {
                        productListingCombo.BuyItNowPrice = ApplyAmountChangeOption(
                            productListingCombo.BuyItNowPrice,
                            bulkChangeViewModelObj.BINPrice,
                            bulkChangeViewModelObj.SelectedChangeAmountOptionForBINPrice);
                    }

                    if (bulkChangeViewModelObj.ChangeReservePrice)
                    {
                        productListingCombo.ReservePrice = ApplyAmountChangeOption(
                            productListingCombo.ReservePrice,
                            bulkChangeViewModelObj.ReservePrice,
                            bulkChangeViewModelObj.SelectedChangeAmountOptionForReservePrice);
                    }

                    if (bulkChangeViewModelObj.ChangeVATPercent)
                    {
                        // VAT is overwritten as given, with no change option. It is converted to
                        // decimal only when the listing is built.
                        productListingCombo.VATPercent = bulkChangeViewModelObj.VATPercent;
                    }

                    if (bulkChangeViewModelObj.ChangeDuration && bulkChangeViewModelObj.SelectedDuration != null)
                    {
                        productListingCombo.SelectedDuration = bulkChangeViewModelObj.SelectedDuration;
                    }

                    // Option index 0 adds the amount and index 1 replaces it. For example,
                    // QuantityToList 3 with Quantity 2 becomes 5 under option 0 and 2 under option
                    // 1. A blank or unknown option leaves the quantity as it is.
                    if (bulkChangeViewModelObj.ChangeQuantity)
                    {
                        if (!string.IsNullOrWhiteSpace(bulkChangeViewModelObj.SelectedChangeQtyOption))
                        {
                            if (bulkChangeViewModelObj.SelectedChangeQtyOption == BulkChangeViewModel.AvailableChangeQtyOptions[0])
                            {
                                productListingCombo.QuantityToList += bulkChangeViewModelObj.Quantity;
                            }
                            else if (bulkChangeViewModelObj.SelectedChangeQtyOption == BulkChangeViewModel.AvailableChangeQtyOptions[1])
                            {
                                productListingCombo.QuantityToList = bulkChangeViewModelObj.Quantity;
                            }
                        }
                    }

                    if (bulkChangeViewModelObj.ChangeCategory)
                    {
                        // Category IDs are copied as strings, with no check against the row's site
                        // or account.
                        productListingCombo.Category = bulkChangeViewModelObj.Category;
                    }

                    if (bulkChangeViewModelObj.ChangeSecondaryCategory)
                    {
                        productListingCombo.SecondaryCategory = bulkChangeViewModelObj.SecondaryCategory;
                    }

                    // Reused by the store category and profile blocks. Each block assigns it
                    // before reading it.
                    string linkedEBayAccount;
                    // A store category applies only when its owning eBayUserID equals the row's
                    // seller account. If the owner is different or blank, the row's category is
                    // reset to 0 instead of being left unchanged.
                    if (bulkChangeViewModelObj.ChangeStoreCategory1 && bulkChangeViewModelObj.SelectedStoreCategory1 != null)
                    {
                        linkedEBayAccount = bulkChangeViewModelObj.SelectedStoreCategory1["eBayUserID"] as string;
                        if (!string.IsNullOrWhiteSpace(linkedEBayAccount) && productListingCombo.SelectedSellerAccount.Equals(linkedEBayAccount))
                        {
                            productListingCombo.StoreCategoryID1 = Convert.ToInt64(bulkChangeViewModelObj.SelectedStoreCategory1["CategoryID"]);
                        }
                        else
                        {
                            productListingCombo.StoreCategoryID1 = 0;
                        }
                    }

                    // Follows the same owner rule as the first store category and also resets to 0
                    // when the owner does not match.
                    if (bulkChangeViewModelObj.ChangeStoreCategory2 && bulkChangeViewModelObj.SelectedStoreCategory2 != null)
                    {
                        linkedEBayAccount = bulkChangeViewModelObj.SelectedStoreCategory2["eBayUserID"] as string;
                        if (!string.IsNullOrWhiteSpace(linkedEBayAccount) && productListingCombo.SelectedSellerAccount.Equals(linkedEBayAccount))
                        {
                            productListingCombo.StoreCategoryID2 = Convert.ToInt64(bulkChangeViewModelObj.SelectedStoreCategory2["CategoryID"]);
                        }
                        else
                        {
                            productListingCombo.StoreCategoryID2 = 0;
                        }
                    }

                    // This block runs when any product-level change is requested. All of those
                    // changes go to BLManager in one call per row rather than being set on the
                    // combo directly.
                    if ((bulkChangeViewModelObj.ChangeAdTemplate && bulkChangeViewModelObj.SelectedAdTemplate != null)
                        || (bulkChangeViewModelObj.ChangeMeasurementSystem && bulkChangeViewModelObj.SelectedMeasurementSystem != null)
                        || bulkChangeViewModelObj.ChangeWeight
                        || bulkChangeViewModelObj.ChangeDimensions
                        || (bulkChangeViewModelObj.ChangeConsignor && bulkChangeViewModelObj.SelectedConsignor != null)
                        || (bulkChangeViewModelObj.ChangeConsignorPolicy && bulkChangeViewModelObj.SelectedConsignorPolicy != null)
                        )
                    {
                        // Template, measurement system, consignor and policy are read from
                        // whatever is selected, regardless of their own Change flags. Weight and
                        // dimensions also require ChangeWeight or ChangeDimensions.
                        long? templateID = null;
                        if (bulkChangeViewModelObj.SelectedAdTemplate != null)
                        {
                            templateID = Convert.ToInt64(bulkChangeViewModelObj.SelectedAdTemplate["TemplateID"]);
                        }

                        string measurementSystem = bulkChangeViewModelObj.SelectedMeasurementSystem;

                        decimal? weightMajor = null;
                        decimal? weightMinor = null;
                        if (bulkChangeViewModelObj.ChangeWeight)
                        {
                            // Each part stays null when its box is empty, so a single part such as
                            // the minor weight can be passed alone.
                            if (bulkChangeViewModelObj.WeightMajor != null)
                            {
                                weightMajor = bulkChangeViewModelObj.WeightMajor.Value;
                            }

                            if (bulkChangeViewModelObj.WeightMinor != null)
                            {
                                weightMinor = bulkChangeViewModelObj.WeightMinor.Value;
                            }
                        }

                        decimal? packageLength = null;
                        decimal? packageWidth = null;
                        decimal? packageHeight = null;
                        // The three dimensions are handled one by one. Any of them can be null
                        // while the others carry values.
                        if (bulkChangeViewModelObj.ChangeDimensions)
                        {
                            if (bulkChangeViewModelObj.PackageLength != null)
                            {
                                packageLength = bulkChangeViewModelObj.PackageLength.Value;
                            }

                            if (bulkChangeViewModelObj.PackageWidth != null)
                            {
                                packageWidth = bulkChangeViewModelObj.PackageWidth.Value;
                            }

                            if (bulkChangeViewModelObj.PackageHeight != null)
                            {
                                packageHeight = bulkChangeViewModelObj.PackageHeight.Value;
                            }
                        }

                        long? selectedConsignorID = null;
                        if (bulkChangeViewModelObj.SelectedConsignor != null)
                        {
                            // Consignor and policy IDs come from the selected rows' key columns.
                            // Convert.ToInt64 throws if a column holds DBNull or text that is not
                            // numeric.
                            selectedConsignorID = Convert.ToInt64(bulkChangeViewModelObj.SelectedConsignor["ConsignorID"]);
                        }

                        long? selectedConsignorPolicyID = null;
                        if (bulkChangeViewModelObj.SelectedConsignorPolicy != null)
                        {
                            selectedConsignorPolicyID = Convert.ToInt64(bulkChangeViewModelObj.SelectedConsignorPolicy["ConsignorPolicyID"]);
                        }

                        // Brand and MPN are passed as flag and value pairs for BLManager to apply.
                        // The returned ID is kept only when it is positive.
                        var newProductID = BLManager.UpdateAdTemplateAndMeasurementSystemForProduct(
                            productListingCombo,
                            templateID,
                            measurementSystem,
                            selectedConsignorID,
                            selectedConsignorPolicyID,
                            weightMajor,
                            weightMinor,
                            packageLength,
                            packageWidth,
                            packageHeight,
                            bulkChangeViewModelObj.ChangeBrand, bulkChangeViewModelObj.Brand, bulkChangeViewModelObj.ChangeMPN, bulkChangeViewModelObj.MPN
                            );

                        if (newProductID > 0)
                        {
                            // CreateNewListingFromSpecifiedListing uses this ID in place of the
                            // row's ProductID when the two differ, so the duplicated listing
                            // points at the updated product.
                            productListingCombo.NewProductID = newProductID;
                        }

                    }

                    // Shared by the three profile blocks below. Each block parses its own SiteID
                    // before use.
                    SiteCodeType site;
                    Boolean profileSiteMatched = false;
                    if (bulkChangeViewModelObj.ChangePaymentProfile && bulkChangeViewModelObj.SelectedPaymentProfile != null)
                    {
                        // Enum.Parse needs the exact name of a SiteCodeType member. A null or
                        // unknown SiteID throws out of the loop, so the rows after this one get
                        // none of the edits, while earlier rows keep theirs.
                        site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), bulkChangeViewModelObj.SelectedPaymentProfile["SiteID"] as string);
                        linkedEBayAccount = bulkChangeViewModelObj.SelectedPaymentProfile["eBayUserID"] as string;
                        // A profile is applied only when BLManager says its site suits the
                        // listing's site and its account equals the row's seller account. Unlike
                        // store categories, a mismatch leaves the existing profile ID unchanged.
                        profileSiteMatched = BLManager.CheckSiteOfProfileWithListing(productListingCombo.Site, site.ToString());

                        //  check if the site of the profile and the listing are the same.
                        if (profileSiteMatched && productListingCombo.SelectedSellerAccount.Equals(linkedEBayAccount))
                        {
                            productListingCombo.WLPaymentProfileID = Convert.ToInt64(bulkChangeViewModelObj.SelectedPaymentProfile["WLProfileID"]);
                        }
                    }

                    if (bulkChangeViewModelObj.ChangeShippingProfile && bulkChangeViewModelObj.SelectedShippingProfile != null)
                    {
                        // Same site and account rule as the payment profile, applied to the
                        // shipping profile ID.
                        site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), bulkChangeViewModelObj.SelectedShippingProfile["SiteID"] as string);
                        linkedEBayAccount = bulkChangeViewModelObj.SelectedShippingProfile["eBayUserID"] as string;
                        profileSiteMatched = BLManager.CheckSiteOfProfileWithListing(productListingCombo.Site, site.ToString());

                        //  check if the site of the profile and the listing are the same.
                        if (profileSiteMatched && productListingCombo.SelectedSellerAccount.Equals(linkedEBayAccount))
                        {
                            productListingCombo.WLShippingProfileID = Convert.ToInt64(bulkChangeViewModelObj.SelectedShippingProfile["WLProfileID"]);
                        }
                    }

                    if (bulkChangeViewModelObj.ChangeReturnPolicyProfile && bulkChangeViewModelObj.SelectedReturnPolicyProfile != null)
                    {
                        // Same site and account rule again, applied to the return policy profile
                        // ID.
                        site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), bulkChangeViewModelObj.SelectedReturnPolicyProfile["SiteID"] as string);
                        linkedEBayAccount = bulkChangeViewModelObj.SelectedReturnPolicyProfile["eBayUserID"] as string;
                        profileSiteMatched = BLManager.CheckSiteOfProfileWithListing(productListingCombo.Site, site.ToString());
                        //  check if the site of the profile and the listing are the same.
                        if (profileSiteMatched && productListingCombo.SelectedSellerAccount.Equals(linkedEBayAccount))
                        {
                            productListingCombo.WLReturnPolicyProfileID = Convert.ToInt64(bulkChangeViewModelObj.SelectedReturnPolicyProfile["WLProfileID"]);
                        }
                    }

                    if (bulkChangeViewModelObj.ChangePrivateListing)
                    {
                        // These flags are nullable on the combo. Once set here,
                        // CreateNewListingFromSpecifiedListing overrides the duplicated listing's
                        // value, and it leaves that value alone while they are null.
                        productListingCombo.IsPrivateListing = bulkChangeViewModelObj.IsPrivateListing;
                    }

                    if (bulkChangeViewModelObj.ChangeBestOffer)
                    {
                        productListingCombo.IsBestOffer = bulkChangeViewModelObj.IsBestOffer;
                    }

                    if (bulkChangeViewModelObj.ChangeInventoryTrackingMethodToSKU)
                    {
                        productListingCombo.IsInventoryTrackingMethodToSKU = bulkChangeViewModelObj.IsInventoryTrackingMethodToSKU;
                    }

                    if (bulkChangeViewModelObj.ChangeStorageLocation && bulkChangeViewModelObj.SelectedStorageLocation != null)
                    {
                        // Only the LocationID is stored. The storage location view model resolves
                        // it by ID when the listing is built.
                        productListingCombo.LocationID = Convert.ToInt64(bulkChangeViewModelObj.SelectedStorageLocation["LocationID"]);
                    }

                    if (bulkChangeViewModelObj.ChangeVisitorCounter && bulkChangeViewModelObj.SelectedVisitorCounter != null)
                    {
                        // Visitor counter and gallery type are applied at submission only when
                        // they are non-null, so rows never changed here keep the values they were
                        // duplicated with.
                        productListingCombo.SelectedVisitorCounter = bulkChangeViewModelObj.SelectedVisitorCounter;
                    }

                    if (bulkChangeViewModelObj.ChangeGalleryType && bulkChangeViewModelObj.SelectedGalleryType != null)
                    {
                        productListingCombo.SelectedGalleryType = bulkChangeViewModelObj.SelectedGalleryType;
                    }

                    if (bulkChangeViewModelObj.ChangeTheme && bulkChangeViewModelObj.SelectedTheme != null)
                    {
                        // The theme value has the form "site:themeID". For example, "US:12" gives
                        // site "US" and theme "12".
                        string themeAndSiteID = bulkChangeViewModelObj.SelectedTheme["ID"] as string;
                        if (string.IsNullOrWhiteSpace(themeAndSiteID))
                        {
                            // A blank ID clears the theme. At submission a blank theme is skipped,
                            // so the duplicated listing keeps its own theme.
                            productListingCombo.SelectedThemeID = null;
                        }
                        else
                        {
                            // RemoveEmptyEntries drops empty parts, so a value such as ":12"
                            // yields one part and is ignored.
                            string[] splitString = themeAndSiteID.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            // should have obtained 2 strings after the split.
                            if (splitString.Length == 2)
                            {
                                // The theme is applied only when the site part equals the name of
                                // the row's Site enum. Otherwise the row keeps its current theme.
                                if (productListingCombo.Site.ToString().Equals(splitString[0]))
                                {
                                    productListingCombo.SelectedThemeID = splitString[1];
                                }

                            }
                        }
                    }

                    if (bulkChangeViewModelObj.ChangeShippingPackage && bulkChangeViewModelObj.SelectedShippingPackage != null)
                    {
                        // The package is passed by its name from the "ShippingPackage" column, and
                        // the combo selects the matching entry itself.
                        productListingCombo.SelectShippingPackage(bulkChangeViewModelObj.SelectedShippingPackage["ShippingPackage"] as string);
                    }

                    if (bulkChangeViewModelObj.ChangeShippingIrregular)
                    {
                        // This flag is copied without any null check, unlike the nullable flags
                        // above.
                        productListingCombo.IsShippingIrregular = bulkChangeViewModelObj.IsShippingIrregular;
                    }

                }

            }
            finally
            {
                this.IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Select all checkboxes
        /// </summary>
        private void SelectAll()
        {
            // Ticks every row, including rows that already failed a submission, so "list all"
            // after this will try them again.
            foreach (ProductListingCombo productListingCombo in AvailableProducts)
            {
                productListingCombo.ListIt = true;
            }
        }

        /// <summary>
        /// Unselect all checkboxes
        /// </summary>
        private void UnselectAll()
        {
            // Unticks every row. Nothing is removed from the grid.
            foreach (ProductListingCombo productListingCombo in AvailableProducts)
            {
                productListingCombo.ListIt = false;
            }
        }

        /// <summary>
        /// Lists all the items which have been selected.
        /// </summary>
        private void ListAllSelected()
        {
            this.IsUIEnabled = false;
            try
            {
                // This first pass counts the ticked rows, so progress can show "n/total" and the
                // estimate can use the total. A count of zero stops early with an error message.
                int numberOfSelectedListings = 0;
                foreach (ProductListingCombo productListingCombo in AvailableProducts)
                {
                    if (productListingCombo.ListIt)
                    {
                        numberOfSelectedListings++;
                    }
                }

                if (numberOfSelectedListings == 0)
                {
                    this.Message = new ErrorMessageType("Please select at least one product to list.");
                    return;
                }

                this.Message = new InfoMessageType(numberOfSelectedListings + " products selected for Listing. Please stand by...");

                int numberOfFailedOperations = 0;
                int numberOfOperationsCompleted = 0;

                // Each later row is scheduled relative to this starting time, according to the
                // interval setting.
                DateTime scheduledDateTime = this.CreateListingForSchedulingViewModelObj.ScheduledDateTime;
                DateTime nextScheduledStartTime = scheduledDateTime;
                // UTC is used only to measure elapsed time, so time zone and daylight saving
                // changes do not skew the estimate.
                DateTime firstListingStarted = DateTime.UtcNow;
                foreach (ProductListingCombo productListingCombo in AvailableProducts)
                {
                    // Checked before each row. When a shutdown starts, the remaining rows are not
                    // submitted and the final message counts only the failures seen so far.
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    if (!productListingCombo.ListIt)
                    {
                        continue;
                    }

                    // Counts rows started, including the current one. It goes up before
                    // submission, so it also counts the row being listed now.
                    numberOfOperationsCompleted++;

                    if (numberOfOperationsCompleted > 1)
                    {
                        var elapsedTime = (DateTime.UtcNow - firstListingStarted).TotalSeconds;
                        // Average seconds per finished row times the rows not yet finished. For
                        // example, with 10 selected, the 3rd row starting and 20 seconds elapsed,
                        // the estimate is 20 / 2 × (10 − 2) = 80 seconds.
                        var expectedTimeRemaining = elapsedTime / (numberOfOperationsCompleted - 1) * (numberOfSelectedListings - (numberOfOperationsCompleted - 1));
                        this.Message = new InfoMessageType("Listing " + numberOfOperationsCompleted + "/" + numberOfSelectedListings + ", Time taken (in secs): " + Math.Round(elapsedTime, 0) + ", Expected time remaining (in secs): " + Math.Round(expectedTimeRemaining, 0));
                    }
                    else
                    {
                        this.Message = new InfoMessageType("Listing " + numberOfOperationsCompleted + "/" + numberOfSelectedListings );
                    }

                    // Exceptions from this call are not caught here. They leave the loop, and the
                    // finally block only re-enables the UI.
                    bool listingSuccessful = this.CreateNewListingFromSpecifiedListing(productListingCombo, nextScheduledStartTime);

                    if (!listingSuccessful)
                    {
                        // A failed row does not move the schedule forward, so the next row reuses
                        // the same start time.
                        numberOfFailedOperations++;
                    }
                    else if (this.CreateListingForSchedulingViewModelObj.SchedulingInterval > 0)
                    {
                        if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Seconds)
                        {
                            nextScheduledStartTime = nextScheduledStartTime.AddSeconds(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                        }
                        else if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Minutes)
                        {
                            nextScheduledStartTime = nextScheduledStartTime.AddMinutes(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                        }
                        else if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Hours)
                        {
                            nextScheduledStartTime = nextScheduledStartTime.AddHours(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                        }
                        else if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Days)
                        {
                            nextScheduledStartTime = nextScheduledStartTime.AddDays(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                        }
                    }
                }

                // set the message fields and perform other operations in response
                if (numberOfFailedOperations > 0)
                {
                    // Per-row reasons are in each combo's SubmissionStatus. This message gives
                    // only the count of failures.
                    this.Message = new ErrorMessageType(numberOfFailedOperations + " products could not be submitted. Please see Submission Status column for details.");
                }
                else
                {
                    this.Message = new InfoMessageType("All products submitted successfully.");
                }
            }
            finally
            {
                this.IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Lists this item.
        /// </summary>
        /// <param name="productListingCombo">The product listing combo.</param>
        private void ListThisProduct(ProductListingCombo productListingCombo)
        {
            this.IsUIEnabled = false;
            try
            {

                if (productListingCombo == null)
                {
                    // Also reached when the command parameter was not a ProductListingCombo,
                    // because ListThisProductCommand converts it with "as".
                    this.Message = new ErrorMessageType("Please select a product first.");
                    return;
                }

                this.Message = new InfoMessageType("Listing selected product. Please stand by...");

                // A single row uses the scheduled time as it is, with no interval added.
                if (!CreateNewListingFromSpecifiedListing(productListingCombo, this.CreateListingForSchedulingViewModelObj.ScheduledDateTime))
                {
                    this.Message = new ErrorMessageType("An error occurred in Listing. Please see the column 'SystemMessage' of the Grid for details.");
                }
                else
                {
                    // Cleared on success. The row's own SubmissionStatus shows the result.
                    this.Message = null;
                }
            }
            finally
            {
                this.IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Creates the new listing from specified listing.
        /// </summary>
        /// <param name="productListingCombo">The product listing combo.</param>
        /// <param name="nextScheduledStartTime">The next scheduled start time.</param>
        /// <returns>true if list is successful</returns>
        private bool CreateNewListingFromSpecifiedListing(ProductListingCombo productListingCombo, DateTime nextScheduledStartTime)
        {
            // HasSubmissionError is reset to null, which differs from both 0 and 1, and the status
            // text shows the row is in progress while it submits.
            productListingCombo.HasSubmissionError = null;
            productListingCombo.SubmissionStatus = "Submitting...";

            var errorMessage = string.Empty;
            // A new CreateListingViewModel is created for each row. It is always closed in the
            // finally block, even when setup or submission throws.
            CreateListingViewModel createListingViewModelObj = new CreateListingViewModel(this);
            try
            {
                // Duplicate mode loads everything from the row's original listing. The steps below
                // only override what the row carries, and every other field keeps the original's
                // value.
                createListingViewModelObj.Initialize(ListingModesEnum.Duplicate, false, productListingCombo.ListingID);

                // The product is swapped only when ApplyBulkChanges produced a new product ID that
                // differs from the loaded one.
                if (productListingCombo.NewProductID > 0 && !productListingCombo.ProductID.Equals(productListingCombo.NewProductID))
                {
                    createListingViewModelObj.ProductEditorViewModelObj.ProductID = productListingCombo.NewProductID;
                }

                createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.eBayUserID = productListingCombo.SelectedSellerAccount;

                // Chinese and Dutch count as auctions and FixedPriceItem as fixed price. Any other
                // type string leaves the format as the duplicated listing had it.
                if (productListingCombo.ListingType == ListingTypeCodeType.Chinese.ToString() || productListingCombo.ListingType == ListingTypeCodeType.Dutch.ToString())
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsAuction = true;
                }
                else if (productListingCombo.ListingType == ListingTypeCodeType.FixedPriceItem.ToString())
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsFixedPrice = true;
                }

                // All four prices are copied whatever the format, so the values seeded when the
                // listing type was switched are carried over as well.
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.FixedPrice = Convert.ToDouble(productListingCombo.FixedPrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.StartPrice = Convert.ToDouble(productListingCombo.StartPrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.BINPrice = Convert.ToDouble(productListingCombo.BuyItNowPrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.ReservePrice = Convert.ToDouble(productListingCombo.ReservePrice); ;
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.VATPercent = Convert.ToDecimal(productListingCombo.VATPercent);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.Quantity = productListingCombo.QuantityToList;
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.Duration = productListingCombo.SelectedDuration;

                createListingViewModelObj.SelectCategoryViewModelObj.SelectedCategoryID = productListingCombo.Category;
                createListingViewModelObj.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = productListingCombo.SecondaryCategory;

                // Store categories are set by the IDs on the row. ApplyBulkChanges sets them to 0
                // when the category's account did not match.
                createListingViewModelObj.SelectCategoryViewModelObj.SetStoreCategory1ByID(productListingCombo.StoreCategoryID1);
                createListingViewModelObj.SelectCategoryViewModelObj.SetStoreCategory2ByID(productListingCombo.StoreCategoryID2);

                // Profiles are set by their IDs on the row. CreateProductListingCombo sets an ID
                // to 0 when its column fails to convert.
                createListingViewModelObj.SelectPaymentProfileViewModelObj.SetProfileByWLID(productListingCombo.WLPaymentProfileID);
                createListingViewModelObj.SelectShippingProfileViewModelObj.SetProfileByWLID(productListingCombo.WLShippingProfileID);
                createListingViewModelObj.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(productListingCombo.WLReturnPolicyProfileID);

                // Nullable flags override the duplicated values only when they have been set.
                if (productListingCombo.IsPrivateListing.HasValue)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsPrivate = productListingCombo.IsPrivateListing.Value;
                }

                if (productListingCombo.IsBestOffer.HasValue)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = productListingCombo.IsBestOffer.Value;
                }

                if (productListingCombo.IsInventoryTrackingMethodToSKU.HasValue)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = productListingCombo.IsInventoryTrackingMethodToSKU.Value;
                }

                // The location is applied only when one was chosen through the bulk edit.
                // CreateProductListingCombo never fills it.
                if (productListingCombo.LocationID.HasValue)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SetStorageLocationByID(productListingCombo.LocationID.Value);
                }

                if (productListingCombo.SelectedVisitorCounter != null)
                {
                    createListingViewModelObj.SelectCategorySpecificListingPropertiesViewModelObj.SelectedVisitorCounter = productListingCombo.SelectedVisitorCounter;
                }

                if (productListingCombo.SelectedGalleryType != null)
                {
                    createListingViewModelObj.SelectCategorySpecificListingPropertiesViewModelObj.SetGalleryType(productListingCombo.SelectedGalleryType.Value);
                }

                if (!string.IsNullOrWhiteSpace(productListingCombo.SelectedThemeID))
                {
                    createListingViewModelObj.SelectCategorySpecificListingPropertiesViewModelObj.SetThemeByID(productListingCombo.SelectedThemeID);
                }

                // All three scheduling mode flags are copied from the window, so the per-row view
                // model follows the window's mode.
                createListingViewModelObj.CreateListingForSchedulingViewModelObj.UseWLScheduling = this.CreateListingForSchedulingViewModelObj.UseWLScheduling;
                createListingViewModelObj.CreateListingForSchedulingViewModelObj.UseeBayScheduling = this.CreateListingForSchedulingViewModelObj.UseeBayScheduling;
                createListingViewModelObj.CreateListingForSchedulingViewModelObj.UseNoScheduling = this.CreateListingForSchedulingViewModelObj.UseNoScheduling;

                // The start time is passed on only when some form of scheduling is used. With no
                // scheduling, the time computed in ListAllSelected has no effect.
                if (this.CreateListingForSchedulingViewModelObj.UseNoScheduling == false)
                {
                    createListingViewModelObj.CreateListingForSchedulingViewModelObj.ScheduledDateTime = nextScheduledStartTime;
                }

                long createdListingID;
                // The listing is committed to the database and submitted with fast submit. The
                // created ID is not used afterwards. When submission returns false, the view
                // model's message becomes the first error text.
                if (!createListingViewModelObj.SubmitListingOrTemplate(out createdListingID, commitToDB: true, useFastSubmit: true))
                {
                    errorMessage = createListingViewModelObj.Message.Content;
                }

                // A first error from the submission results takes priority over everything else.
                // Without one, only an Exception or ProgrammaticError message counts, so a false
                // return whose message is some other type keeps the text captured above.
                if (createListingViewModelObj.CreateListingSubmissionResultsViewModelObj != null && !string.IsNullOrWhiteSpace(createListingViewModelObj.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                {
                    errorMessage = createListingViewModelObj.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                }
                else if (createListingViewModelObj.Message != null && (createListingViewModelObj.Message.MessageType == MessageTypeEnum.Exception || createListingViewModelObj.Message.MessageType == MessageTypeEnum.ProgrammaticError))
                {
                    errorMessage = createListingViewModelObj.Message.Content;
                }

                // HasSubmissionError is 0 for success and 1 for failure, and the status column
                // shows either the success text or the error text.
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    productListingCombo.HasSubmissionError = 0;
                    productListingCombo.SubmissionStatus = "Submitted successfully";
                }
                else
                {
                    productListingCombo.HasSubmissionError = 1;
                    productListingCombo.SubmissionStatus = errorMessage;
                }
            }
            finally
            {
                // Closing happens even if submission throws, so each temporary view model is
                // released before the next row starts.
                createListingViewModelObj.CloseCommand.Execute(null);
            }
            // The result depends only on whether error text was captured.
            // SubmitListingOrTemplate's own return value matters only through that text.
            return String.IsNullOrWhiteSpace(errorMessage);
        }

        /// <summary>
        /// Processes the products.
        /// </summary>
        /// <param name="dtBulkListableProducts">The dt bulk listable products.</param>
        private void ProcessProducts(DataTable dtBulkListableProducts)
        {
            // The new rows are built in a plain list first and wrapped in one observable
            // collection at the end, so the grid is replaced in a single step.
            List<ProductListingCombo> products = new List<ProductListingCombo>();

            // These are static members shared by every ProductListingCombo. They are reset to null
            // before the new rows are created.
            ProductListingCombo.AllAvailableStoreCategories = null;
            ProductListingCombo.AllAvailablePaymentProfiles = null;
            ProductListingCombo.AllAvailableShippingProfiles = null;
            ProductListingCombo.AllAvailableReturnPolicyProfiles = null;

            foreach (DataRow bulkListableProduct in dtBulkListableProducts.Rows)
            {
                try
                {
                    // A row that throws during conversion is dropped without any message, for
                    // example when its Site is not a SiteCodeType name or its ProductID is DBNull.
                    // NumOfProducts can therefore be lower than the table's row count.
                    ProductListingCombo productListingCombo = this.CreateProductListingCombo(bulkListableProduct);

                    products.Add(productListingCombo);
                }
                catch (Exception)
                {
                }
            }

            // Assigning a new collection runs the private setter, which raises the change and sets
            // NumOfProducts from its count.
            this.AvailableProducts = MyObservableCollection<ProductListingCombo>.CreateObservableCollection(products);
            // Raised again here, even though the setter already updated NumOfProducts.
            OnPropertyChanged("NumOfProducts");
        }

        /// <summary>
        /// Creates the product listing combo.
        /// </summary>
        /// <param name="drBulkListableProduct">The table row.</param>
        /// <returns>ProductListingCombo</returns>
        private ProductListingCombo CreateProductListingCombo(DataRow drBulkListableProduct)
        {
            var productListingCombo = new ProductListingCombo();
            // "as string" gives null for DBNull or for a value that is not a string, so the title
            // can be null.
            productListingCombo.ProductTitle = drBulkListableProduct["Title"] as string;
            // The ID, type, status and site conversions have no try block. Convert.ToInt64 on
            // DBNull, or Enum.Parse on an empty or unknown site name, throws to ProcessProducts,
            // which drops the row.
            productListingCombo.ProductID = Convert.ToInt64(drBulkListableProduct["ProductID"]);
            productListingCombo.ListingID = Convert.ToInt64(drBulkListableProduct["ListingID"]);
            productListingCombo.ListingType = Convert.ToString(drBulkListableProduct["ListingType"]);
            productListingCombo.ListingStatus = Convert.ToString(drBulkListableProduct["ListingStatus"]);
            productListingCombo.Site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), Convert.ToString(drBulkListableProduct["Site"]));
            try
            {
                // Both prices come from the StartPrice column. If it is DBNull, the conversion
                // throws, the catch sets both prices to 0, and ApplyBulkChanges can later seed one
                // price from the other.
                productListingCombo.FixedPrice = Convert.ToDouble(drBulkListableProduct["StartPrice"]);
                productListingCombo.StartPrice = Convert.ToDouble(drBulkListableProduct["StartPrice"]);
            }
            catch (Exception)
            {
                productListingCombo.FixedPrice = 0;
                productListingCombo.StartPrice = 0;
            }
            try
            {
                // With the DBNull check, a missing value leaves the property at its default. The
                // catch handles only values that cannot be converted.
                if (drBulkListableProduct["BuyItNowPrice"] != System.DBNull.Value)
                {
                    productListingCombo.BuyItNowPrice = Convert.ToDouble(drBulkListableProduct["BuyItNowPrice"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.BuyItNowPrice = 0;
            }
            try
            {
                if (drBulkListableProduct["ReservePrice"] != System.DBNull.Value)
                {
                    productListingCombo.ReservePrice = Convert.ToDouble(drBulkListableProduct["ReservePrice"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.ReservePrice = 0;
            }
            try
            {
                if (drBulkListableProduct["VATPercent"] != System.DBNull.Value)
                {
                    productListingCombo.VATPercent = Convert.ToDouble(drBulkListableProduct["VATPercent"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.VATPercent = 0;
            }
            // "as string" gives null when the column is DBNull. The account comparisons in
            // ApplyBulkChanges call Equals on this value.
            productListingCombo.SelectedSellerAccount = drBulkListableProduct["eBayUserID"] as string;
            try
            {
                // A DBNull or non-numeric quantity falls back to 0.
                productListingCombo.QuantityToList = Convert.ToInt32(drBulkListableProduct["Quantity"]);
            }
            catch (Exception)
            {
                productListingCombo.QuantityToList = 0;
            }
            try
            {
                // The "Days_" prefix is stripped, so "Days_7" becomes "7". Values without the
                // prefix, such as "GTC", are kept unchanged.
                productListingCombo.SelectedDuration = Convert.ToString(drBulkListableProduct["ListingDuration"]);
                productListingCombo.SelectedDuration = productListingCombo.SelectedDuration.Replace("Days_","");
            }
            catch (Exception)
            {
                productListingCombo.SelectedDuration = null;
            }
            try
            {
                // Convert.ToString turns DBNull into an empty string, so a missing category gives
                // an empty string rather than null, the same value as the catch uses.
                productListingCombo.Category = Convert.ToString(drBulkListableProduct["PrimaryCategoryID"]);
            }
            catch (Exception)
            {
                productListingCombo.Category = string.Empty;
            }
            try
            {
                productListingCombo.SecondaryCategory = Convert.ToString(drBulkListableProduct["SecondaryCategory_CategoryID"]);
            }
            catch (Exception)
            {
                productListingCombo.SecondaryCategory = string.Empty;
            }
            try
            {
                // The store category, payment, shipping and return columns all follow the same
                // pattern. DBNull leaves the ID at its default, and a value that cannot be
                // converted sets it to 0.
                if (drBulkListableProduct["Storefront_StoreCategoryID"] != System.DBNull.Value)
                {
                    productListingCombo.StoreCategoryID1 = Convert.ToInt64(drBulkListableProduct["Storefront_StoreCategoryID"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.StoreCategoryID1 = 0;
            }
            try
            {
                if (drBulkListableProduct["Storefront_StoreCategory2ID"] != System.DBNull.Value)
                {
                    productListingCombo.StoreCategoryID2 = Convert.ToInt64(drBulkListableProduct["Storefront_StoreCategory2ID"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.StoreCategoryID2 = 0;
            }
            try
            {
                if (drBulkListableProduct["WLPaymentProfileID"] != System.DBNull.Value)
                {
                    productListingCombo.WLPaymentProfileID = Convert.ToInt64(drBulkListableProduct["WLPaymentProfileID"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.WLPaymentProfileID = 0;
            }
            try
            {
                if (drBulkListableProduct["WLShippingProfileID"] != System.DBNull.Value)
                {
                    productListingCombo.WLShippingProfileID = Convert.ToInt64(drBulkListableProduct["WLShippingProfileID"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.WLShippingProfileID = 0;
            }
            try
            {
                // The return policy ID is read from the "WLReturnProfileID" column.
                if (drBulkListableProduct["WLReturnProfileID"] != System.DBNull.Value)
                {
                    productListingCombo.WLReturnPolicyProfileID = Convert.ToInt64(drBulkListableProduct["WLReturnProfileID"]);
                }
            }
            catch (Exception)
            {
                productListingCombo.WLReturnPolicyProfileID = 0;
            }

            return productListingCombo;
        }

        /// <summary>
        /// Applies the amount change option.
        /// </summary>
        /// <param name="amount">The original amount.</param>
        /// <param name="deltaAmount">The delta amount.</param>
        /// <param name="selectedChangeAmountOption">Selected change amount option (i.e. whether it is to be added/subtracted as-is, or as a percent)</param>
        /// <returns>amount after applying the option</returns>
        internal static double ApplyAmountChangeOption(double amount, double deltaAmount, string selectedChangeAmountOption)
        {
            // A null or blank option returns the amount unchanged, which is how a Change flag
            // without a chosen option becomes a no-op.
            if (string.IsNullOrWhiteSpace(selectedChangeAmountOption))
            {
                return amount;
            }

            double result = 0.0;
            // Option 0 adds the delta. For example, 10 + 2.5 = 12.5, and a negative delta
            // subtracts.
            if (selectedChangeAmountOption.Equals(BulkChangeViewModel.AvailableChangeAmountOptions[0]))
            {
                result = amount + deltaAmount;
            }
            else if (selectedChangeAmountOption.Equals(BulkChangeViewModel.AvailableChangeAmountOptions[1]))
            {
                // Option 1 treats the delta as a percent change. For example, 20 with delta 10
                // gives 20 × 110 / 100 = 22, and delta −25 gives 15.
                result = Convert.ToDouble(amount * ((100 + deltaAmount) / 100));
            }
            else
            {
                // Any other non-blank option replaces the amount with the delta. For example, 20
                // with delta 7 gives 7. No branch clamps the result, so 10 with delta −15 under
                // option 0 gives −5.
                result = deltaAmount;
            }

            return result;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Backs the grid. It is replaced as a whole by the constructor and by ProcessProducts, and
        /// never edited row by row here.
        /// </summary>
        private MyObservableCollection<ProductListingCombo> _availableProducts;
        /// <summary>
        /// Gets or sets the available products.
        /// </summary>
        public MyObservableCollection<ProductListingCombo> AvailableProducts
        {
            get
            {
                return _availableProducts;
            }
            private set
            {
                // The reference check skips both the notification and the count update when the
                // same instance is assigned again.
                if (!object.ReferenceEquals(_availableProducts, value))
                {
                    SetNotifyingProperty(() => this.AvailableProducts, ref _availableProducts, value);

                    if (value == null)
                    {
                        this.NumOfProducts = 0;
                    }
                    else
                    {
                        // The count is taken when the collection is assigned. Later adds or
                        // removes on the same collection do not update it here.
                        this.NumOfProducts = value.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of products.
        /// </summary>
        private int _numOfProducts;
        /// <summary>
        /// The setter is public, unlike the other properties here, so outside code can change the
        /// displayed count apart from AvailableProducts.
        /// </summary>
        public int NumOfProducts
        {
            get
            {
                return _numOfProducts;
            }
            set
            {
                SetNotifyingProperty(() => this.NumOfProducts, ref _numOfProducts, value);
            }
        }

        /// <summary>
        /// Gets or sets the create listing for scheduling view model obj.
        /// </summary>
        public CreateListingForSchedulingViewModel CreateListingForSchedulingViewModelObj { get; set; }

        /// <summary>
        /// Bound to lock the window. Only this class can set it, through the try/finally pairs in
        /// each long operation.
        /// </summary>
        private bool _isUIEnabled;
        /// <summary>
        /// To Enter or Lock UI
        /// </summary>
        /// <value><c>true</c> if [is UI enabled]; otherwise, <c>false</c>.</value>
        public bool IsUIEnabled
        {
            get
            {
                return this._isUIEnabled;
            }

            private set
            {
                SetNotifyingProperty(() => this.IsUIEnabled, ref _isUIEnabled, value);
            }
        }

        /// <summary>
        /// The trimmed condition from Initialize. ShowProducts appends it after " AND " whenever it
        /// is non-blank.
        /// </summary>
        private string _sqlCondition;
        /// <summary>
        /// The parameter values from Initialize, sent with every query whether or not the condition
        /// is blank.
        /// </summary>
        private List<object> _parameterValues;
        #endregion
    }
}
