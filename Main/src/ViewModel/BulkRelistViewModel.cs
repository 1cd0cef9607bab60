/*
 * Drives a grid of existing listings that can be edited in bulk and then submitted again, either
 * relisted or copied as new listings. Initialize stores listing IDs, ShowListings queries the
 * database for them, and ProcessListings turns each returned row into a ProductListingCombo bound
 * through AvailableListings. ApplyBulkChanges writes the enabled options of a BulkChangeViewModel
 * onto every ticked row (ListIt). The list commands then hand ticked rows to
 * CreateNewListingFromSpecifiedListing, which fills a temporary CreateListingViewModel, submits it
 * and records the outcome on the row. The shared CreateListingForSchedulingViewModelObj supplies
 * the start time and spacing for scheduled submissions, and IsUIEnabled is cleared while the long
 * operations run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

using Common;

using Main.Helper;

using Main.DatabaseManager;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// Main ViewModel for the Bulk Relist module
    /// </summary>
    public class BulkRelistViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field for the AvailableListings collection
        /// </summary>
        private MyObservableCollection<ProductListingCombo> _availableListings;
        /// <summary>
        /// Backing field for the NumOfListings property
        /// </summary>
        private int _numOfListings;
        /// <summary>
        /// Backing field for the IsUIEnabled property
        /// </summary>
        private bool _isUIEnabled;
        /// <summary>
        /// Backing field for the ListingIDsToRelist property
        /// </summary>
        private List<long> _listingIDsToRelist;

        #region Commands
        /// <summary>
        /// Backing field for the ApplyBulkChangesCommand property
        /// </summary>
        private RelayCommand _applyBulkChangesCommand;
        /// <summary>
        /// Backing field for the SelectAllCommand property
        /// </summary>
        private RelayCommand _selectAllCommand;
        /// <summary>
        /// Backing field for the UnselectAllCommand property
        /// </summary>
        private RelayCommand _unselectAllCommand;
        /// <summary>
        /// Backing field for the ListAllSelectedCommand property
        /// </summary>
        private RelayCommand _listAllSelectedCommand;
        /// <summary>
        /// Backing field for the RelistAllSelectedCommand property
        /// </summary>
        private RelayCommand _relistAllSelectedCommand;
        /// <summary>
        /// Backing field for the ListThisCommand property
        /// </summary>
        private RelayCommand _listThisCommand;
        /// <summary>
        /// Backing field for the RelistThisCommand property
        /// </summary>
        private RelayCommand _relistThisCommand;
        #endregion


        #endregion

        #region Properties

        #region Commands

        /// <summary>
        /// Gets the Command to apply Bulk Change Option to the selected products
        /// </summary>
        public RelayCommand ApplyBulkChangesCommand
        {
            // Built on first read and cached in the backing field, so the view binds to one
            // command instance. The parameter is cast directly to BulkChangeViewModel, so a
            // parameter of another type throws InvalidCastException when the command executes.
            get
            {
                if (_applyBulkChangesCommand == null)
                {
                    _applyBulkChangesCommand = new RelayCommand(
                        (p) => ApplyBulkChanges((BulkChangeViewModel)p));

                }
                return _applyBulkChangesCommand;
            }
        }

        /// <summary>
        /// Gets the Command to select all displayed listings for Relisting
        /// </summary>
        /// <value>
        /// The  select all listings command.
        /// </value>
        public RelayCommand SelectAllCommand
        {
            // Lazily created like the other commands. It ignores its parameter and ticks every
            // loaded row, so the next bulk change or bulk submission covers the whole grid.
            get
            {
                if (_selectAllCommand == null)
                {
                    _selectAllCommand = new RelayCommand(
                        (p) => SelectAll());

                }
                return _selectAllCommand;
            }
        }

        /// <summary>
        /// Gets the Command to unselect all displayed listings for Relisting
        /// </summary>
        /// <value>
        /// The  Unselect all listings command.
        /// </value>
        public RelayCommand UnselectAllCommand
        {
            // Also ignores its parameter. It clears ListIt on every row, after which
            // ApplyBulkChanges changes nothing and the bulk submit commands stop at their "select
            // at least one" error.
            get
            {
                if (_unselectAllCommand == null)
                {
                    _unselectAllCommand = new RelayCommand(
                        (p) => UnselectAll());

                }
                return _unselectAllCommand;
            }
        }

        /// <summary>
        /// Gets the Command to List all the selected listings for Listing
        /// </summary>
        /// <value>
        /// The  List all selected listings command.
        /// </value>
        public RelayCommand ListAllSelectedCommand
        {
            // Passes doRelist false, so each ticked row is initialized in Duplicate mode and
            // submitted as a new listing instead of being relisted.
            get
            {
                if (_listAllSelectedCommand == null)
                {
                    _listAllSelectedCommand = new RelayCommand(
                        (p) => RelistAllSelected(false));

                }
                return _listAllSelectedCommand;
            }
        }

        /// <summary>
        /// Gets the Command to Relist all the selected listings for Relisting
        /// </summary>
        /// <value>
        /// The  Relist all selected listings command.
        /// </value>
        public RelayCommand RelistAllSelectedCommand
        {
            // Passes true, the same as RelistAllSelected's default, so each ticked row is
            // initialized in Relist mode.
            get
            {
                if (_relistAllSelectedCommand == null)
                {
                    _relistAllSelectedCommand = new RelayCommand(
                        (p) => RelistAllSelected(true));

                }
                return _relistAllSelectedCommand;
            }
        }

        /// <summary>
        /// Gets the Command to list this listing
        /// </summary>
        /// <value>
        /// The  List this listing command.
        /// </value>
        public RelayCommand ListThisCommand
        {
            // The parameter is expected to be a grid row. The as-cast turns any other value into
            // null, which RelistThis reports as "select a listing first" instead of throwing.
            get
            {
                if (_listThisCommand == null)
                {
                    _listThisCommand = new RelayCommand(
                        (p) => RelistThis(p as ProductListingCombo, false));

                }
                return _listThisCommand;
            }
        }

        /// <summary>
        /// Gets the Command to Relist this listing
        /// </summary>
        /// <value>
        /// The  Relist this listing command.
        /// </value>
        public RelayCommand RelistThisCommand
        {
            // Same single-row path as ListThisCommand, but it relies on RelistThis's default
            // doRelist of true.
            get
            {
                if (_relistThisCommand == null)
                {
                    _relistThisCommand = new RelayCommand(
                        (p) => RelistThis(p as ProductListingCombo));

                }
                return _relistThisCommand;
            }
        }

        #endregion //Commands

        /// <summary>
        /// Gets the AvailableListings collection
        /// </summary>
        public MyObservableCollection<ProductListingCombo> AvailableListings
        {
            get
            {
                return _availableListings;
            }
            // Private, so only this view model replaces the collection. After the change
            // notification it sets NumOfListings to the new collection's count, or 0 for null. The
            // count is recomputed only when a whole collection is assigned here.
            private set
            {
                SetNotifyingProperty(() => this.AvailableListings, ref _availableListings, value);
                if (value != null)
                    NumOfListings = this.AvailableListings.Count;
                else
                    NumOfListings = 0;
            }
        }

        /// <summary>
        /// Gets the NumOfListings of the AvailableListings collection
        /// </summary>
        public int NumOfListings
        {
            get { return _numOfListings; }
            // Written only from the AvailableListings setter and routed through
            // SetNotifyingProperty, like every bindable property in this class.
            private set
            {
                SetNotifyingProperty(() => this.NumOfListings, ref _numOfListings, value);
            }
        }
        /// <summary>
        /// Gets or sets the post CreateListingViewModelObj required for scheduling the listings
        /// </summary>
        public CreateListingForSchedulingViewModel CreateListingForSchedulingViewModelObj { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the UI is enabled for use.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the UI is enabled, <c>false</c> otherwise.
        /// </value>
        public bool IsUIEnabled
        {
            get { return _isUIEnabled; }
            // Cleared at the start of ApplyBulkChanges, of RelistAllSelected's submission loop and
            // of RelistThis. Each of them sets it back in a finally block, so an exception does
            // not leave the view disabled.
            set
            {
                SetNotifyingProperty(() => this.IsUIEnabled, ref _isUIEnabled, value);
            }
        }
        #endregion //Properties

        #region Constructor

        /// <summary>
        /// The optional owner goes to the base class. The scheduling panel is created with this
        /// view model as its owner. An empty collection is assigned, so NumOfListings starts at 0
        /// before Initialize loads any rows.
        /// </summary>
        public BulkRelistViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Bulk Relist";
            // Must exist before any submission. RelistAllSelected, RelistThis and
            // CreateNewListingFromSpecifiedListing all read its schedule settings without a null
            // check.
            this.CreateListingForSchedulingViewModelObj = new CreateListingForSchedulingViewModel(this, true);
            this.AvailableListings = MyObservableCollection<ProductListingCombo>.CreateObservableCollection();
            this.IsUIEnabled = true;
        }

        #endregion

        #region ViewModel overriden methods

        /// <summary>
        /// Clean up as UI module is shutting down
        /// </summary>
        public override void Cleanup()
        {
            // Runs the scheduling panel's own close command, so it is shut down together with this
            // module. The check covers the public setter having been given null.
            if (CreateListingForSchedulingViewModelObj != null)
            {
                CreateListingForSchedulingViewModelObj.CloseCommand.Execute(null);
            }
        }
        #endregion

        #region Command Methods

        /// <summary>
        /// Copies each enabled option of the bulk change form onto every ticked row, in a fixed
        /// order. Each option applies only when its Change flag is set and, for selection options,
        /// something is selected. Most changes stay in memory on the row until it is submitted. The
        /// product-level group (ad template, measurement system, weight, dimensions, consignor,
        /// brand, MPN) is written through BLManager right away.
        /// </summary>
        void ApplyBulkChanges(BulkChangeViewModel bulkChangeViewModelObj)
        {
            IsUIEnabled = false;
            try
            {
                //apply bulk change to selected rows
                foreach (ProductListingCombo productListingCombo in this.AvailableListings)
                {
                    // Rows that are not ticked are skipped entirely, so their values stay as
                    // loaded or as earlier bulk changes left them.
                    if (!productListingCombo.ListIt) continue;

                    if (bulkChangeViewModelObj.ChangeListingType && bulkChangeViewModelObj.SelectedListingType != null)
                    {
                        productListingCombo.ListingType = bulkChangeViewModelObj.SelectedListingType;
                        // Switching the format keeps the row priced. A row changed to fixed price
                        // with no positive FixedPrice takes its StartPrice, and any other type
                        // with no positive StartPrice takes FixedPrice. For example, FixedPrice 0
                        // and StartPrice 9.99 switched to fixed price gives FixedPrice 9.99.
                        if (bulkChangeViewModelObj.SelectedListingType == ListingTypeCodeType.FixedPriceItem.ToString())
                        {
                            if (productListingCombo.FixedPrice <= 0)
                                productListingCombo.FixedPrice = productListingCombo.StartPrice;
                        }
                        else
                        {
                            if (productListingCombo.StartPrice <= 0)
                                productListingCombo.StartPrice = productListingCombo.FixedPrice;
                        }
                    }
                    if (bulkChangeViewModelObj.ChangeSellerAccount && bulkChangeViewModelObj.SelectedSellerAccount != null)
                    {
                        // The account's UserID column becomes the row's seller account. This runs
                        // before the store category and profile steps below, which compare against
                        // it, so a combined change checks against the new account.
                        productListingCombo.SelectedSellerAccount = bulkChangeViewModelObj.SelectedSellerAccount["UserID"] as string;
                    }

                    if (bulkChangeViewModelObj.ChangeFixedPrice)
                    {
                        // ApplyAmountChangeOption decides whether the entered figure is added,
                        // applied as a percentage or used as the new price. With no option chosen
                        // the price is returned unchanged.
                        productListingCombo.FixedPrice = ApplyAmountChangeOption(productListingCombo.FixedPrice, bulkChangeViewModelObj.FixedPrice, bulkChangeViewModelObj.SelectedChangeAmountOptionForFixedPrice);
                    }

                    if (bulkChangeViewModelObj.ChangeStartPrice)
                    {
                        productListingCombo.StartPrice = ApplyAmountChangeOption(productListingCombo.StartPrice, bulkChangeViewModelObj.StartPrice, bulkChangeViewModelObj.SelectedChangeAmountOptionForStartPrice);
                    }

                    if (bulkChangeViewModelObj.ChangeBINPrice)
                    {
                        productListingCombo.BuyItNowPrice = ApplyAmountChangeOption(productListingCombo.BuyItNowPrice, bulkChangeViewModelObj.BINPrice, bulkChangeViewModelObj.SelectedChangeAmountOptionForBINPrice);
                    }

                    if (bulkChangeViewModelObj.ChangeReservePrice)
                    {
                        productListingCombo.ReservePrice = ApplyAmountChangeOption(productListingCombo.ReservePrice, bulkChangeViewModelObj.ReservePrice, bulkChangeViewModelObj.SelectedChangeAmountOptionForReservePrice);
                    }
                    if (bulkChangeViewModelObj.ChangeVATPercent)
                    {
                        // VAT is replaced outright; there is no relative option for it.
                        productListingCombo.VATPercent = bulkChangeViewModelObj.VATPercent;
                    }

                    if (bulkChangeViewModelObj.ChangeDuration && bulkChangeViewModelObj.SelectedDuration != null)
                    {
                        productListingCombo.SelectedDuration = bulkChangeViewModelObj.SelectedDuration;
                    }

                    if (bulkChangeViewModelObj.ChangeQuantity)
                    {
                        if (!string.IsNullOrWhiteSpace(bulkChangeViewModelObj.SelectedChangeQtyOption))
                        {
                            // The first quantity option adds to the current amount (5 plus 3 gives
                            // 8). The second replaces it (gives 3). Any other option leaves the
                            // quantity unchanged.
                            if (bulkChangeViewModelObj.SelectedChangeQtyOption == BulkChangeViewModel.AvailableChangeQtyOptions[0])
                            {
                                productListingCombo.QuantityToList = productListingCombo.QuantityToList + bulkChangeViewModelObj.Quantity;
                            }
                            else if (bulkChangeViewModelObj.SelectedChangeQtyOption == BulkChangeViewModel.AvailableChangeQtyOptions[1])
                            {
                                productListingCombo.QuantityToList = bulkChangeViewModelObj.Quantity;
                            }
                        }
                    }

                    if (bulkChangeViewModelObj.ChangeCategory)
                    {
                        productListingCombo.Category = bulkChangeViewModelObj.Category;
                    }

                    if (bulkChangeViewModelObj.ChangeSecondaryCategory)
                    {
                        productListingCombo.SecondaryCategory = bulkChangeViewModelObj.SecondaryCategory;
                    }

                    if (bulkChangeViewModelObj.ChangeStoreCategory1 && bulkChangeViewModelObj.SelectedStoreCategory1 != null)
                    {
                        string eBayUserID = bulkChangeViewModelObj.SelectedStoreCategory1["eBayUserID"] as string;
                        // A store category belongs to one seller account. It is applied only when
                        // its eBayUserID column matches the row's account; otherwise the row's
                        // store category is reset to 0 rather than kept. SelectedSellerAccount
                        // must be non-null here because Equals is called on it.
                        if (!string.IsNullOrWhiteSpace(eBayUserID) && productListingCombo.SelectedSellerAccount.Equals(eBayUserID))
                            productListingCombo.StoreCategoryID1 = Convert.ToInt64(bulkChangeViewModelObj.SelectedStoreCategory1["CategoryID"]);
                        else
                            productListingCombo.StoreCategoryID1 = 0;
                    }

                    // Same account test as the first store category, applied to the second store
                    // category slot.
                    if (bulkChangeViewModelObj.ChangeStoreCategory2 && bulkChangeViewModelObj.SelectedStoreCategory2 != null)
                    {
                        string eBayUserID = bulkChangeViewModelObj.SelectedStoreCategory2["eBayUserID"] as string;
                        if (!string.IsNullOrWhiteSpace(eBayUserID) && productListingCombo.SelectedSellerAccount.Equals(eBayUserID))
                            productListingCombo.StoreCategoryID2 = Convert.ToInt64(bulkChangeViewModelObj.SelectedStoreCategory2["CategoryID"]);
                        else
                            productListingCombo.StoreCategoryID2 = 0;
                    }

                    // Any one of these product-level options triggers a single BLManager call that
                    // carries all of them. Template, measurement system, consignor and consignor
                    // policy come from their selections alone. Weight and dimensions are passed
                    // only when their own flags are set.
                    if ((bulkChangeViewModelObj.ChangeAdTemplate && bulkChangeViewModelObj.SelectedAdTemplate != null) ||
                        (bulkChangeViewModelObj.ChangeMeasurementSystem && bulkChangeViewModelObj.SelectedMeasurementSystem != null) ||
                        bulkChangeViewModelObj.ChangeWeight || bulkChangeViewModelObj.ChangeDimensions ||
                        (bulkChangeViewModelObj.ChangeConsignor && bulkChangeViewModelObj.SelectedConsignor != null) ||
                        (bulkChangeViewModelObj.ChangeConsignorPolicy && bulkChangeViewModelObj.SelectedConsignorPolicy != null))
                    {
                        long? adTemplateID = null;
                        if (bulkChangeViewModelObj.SelectedAdTemplate != null)
                            adTemplateID = Convert.ToInt64(bulkChangeViewModelObj.SelectedAdTemplate["TemplateID"]);
                        string measurementSystem = bulkChangeViewModelObj.SelectedMeasurementSystem;

                        decimal? weightMajor = null;
                        decimal? weightMinor = null;
                        // Each weight part is checked on its own. A major weight entered without a
                        // minor one passes null for the minor, and with ChangeWeight off both stay
                        // null.
                        if (bulkChangeViewModelObj.ChangeWeight)
                        {
                            if (bulkChangeViewModelObj.WeightMajor.HasValue)
                                weightMajor = bulkChangeViewModelObj.WeightMajor.Value;
                            if (bulkChangeViewModelObj.WeightMinor.HasValue)
                                weightMinor = bulkChangeViewModelObj.WeightMinor.Value;
                        }

                        decimal? packageLength = null;
                        decimal? packageWidth = null;
                        decimal? packageHeight = null;
                        // Package length, width and height follow the same rule as weight: only
                        // entered values under a set ChangeDimensions flag are passed; the rest
                        // stay null.
                        if (bulkChangeViewModelObj.ChangeDimensions)
                        {
                            if (bulkChangeViewModelObj.PackageLength.HasValue)
                                packageLength = bulkChangeViewModelObj.PackageLength.Value;
                            if (bulkChangeViewModelObj.PackageWidth.HasValue)
                                packageWidth = bulkChangeViewModelObj.PackageWidth.Value;
                            if (bulkChangeViewModelObj.PackageHeight.HasValue)
                                packageHeight = bulkChangeViewModelObj.PackageHeight.Value;
                        }

                        long? consignorID = null;
                        if (bulkChangeViewModelObj.SelectedConsignor != null)
                            consignorID = Convert.ToInt64(bulkChangeViewModelObj.SelectedConsignor["ConsignorID"]);
                        long? consignorPolicyID = null;
                        if (bulkChangeViewModelObj.SelectedConsignorPolicy != null)
                            consignorPolicyID = Convert.ToInt64(bulkChangeViewModelObj.SelectedConsignorPolicy["ConsignorPolicyID"]);
                        // A positive return is kept as NewProductID.
                        // CreateNewListingFromSpecifiedListing then submits that product instead
                        // of the row's own, but only when it differs from ProductID. Zero or a
                        // negative return leaves NewProductID as it was.
                        long newProductID = BLManager.UpdateAdTemplateAndMeasurementSystemForProduct(productListingCombo, adTemplateID,
                                                                                      measurementSystem,
                                                                                      consignorID,
                                                                                      consignorPolicyID,
                                                                                      weightMajor, weightMinor,
                                                                                      packageLength, packageWidth, packageHeight,
                                                                                      bulkChangeViewModelObj.ChangeBrand, bulkChangeViewModelObj.Brand, bulkChangeViewModelObj.ChangeMPN, bulkChangeViewModelObj.MPN);
                        if (newProductID > 0)
                        {
                            productListingCombo.NewProductID = newProductID;
                        }
                    }

                    // The three profile blocks below reuse this flag, and each block overwrites it
                    // with its own site check.
                    bool foundProfileForSite = false;
                    if (bulkChangeViewModelObj.ChangePaymentProfile && bulkChangeViewModelObj.SelectedPaymentProfile != null)
                    {
                        // The profile's SiteID text is parsed into SiteCodeType. If Enum.Parse
                        // throws, the exception leaves ApplyBulkChanges with the remaining rows
                        // unchanged, and the finally block still re-enables the UI.
                        SiteCodeType profileSite = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), bulkChangeViewModelObj.SelectedPaymentProfile["SiteID"] as string);
                        string eBayUserID = bulkChangeViewModelObj.SelectedPaymentProfile["eBayUserID"] as string;
                        foundProfileForSite = BLManager.CheckSiteOfProfileWithListing(productListingCombo.Site, profileSite.ToString());
                        // A profile is assigned only when BLManager accepts its site for the
                        // listing's site and it belongs to the row's seller account. Otherwise the
                        // row keeps its current profile ID, unlike store categories, which are
                        // reset to 0.
                        if (foundProfileForSite && productListingCombo.SelectedSellerAccount.Equals(eBayUserID))
                            productListingCombo.WLPaymentProfileID = Convert.ToInt64(bulkChangeViewModelObj.SelectedPaymentProfile["WLProfileID"]);
                    }

                    // Same site and account test as the payment profile, writing the shipping
                    // profile ID.
                    if (bulkChangeViewModelObj.ChangeShippingProfile && bulkChangeViewModelObj.SelectedShippingProfile != null)
                    {
                        SiteCodeType profileSite = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), bulkChangeViewModelObj.SelectedShippingProfile["SiteID"] as string);
                        string eBayUserID = bulkChangeViewModelObj.SelectedShippingProfile["eBayUserID"] as string;
                        foundProfileForSite = BLManager.CheckSiteOfProfileWithListing(productListingCombo.Site, profileSite.ToString());
                        if (foundProfileForSite && productListingCombo.SelectedSellerAccount.Equals(eBayUserID))
                            productListingCombo.WLShippingProfileID = Convert.ToInt64(bulkChangeViewModelObj.SelectedShippingProfile["WLProfileID"]);
                    }

                    // Same site and account test again, writing the return policy profile ID.
                    if (bulkChangeViewModelObj.ChangeReturnPolicyProfile && bulkChangeViewModelObj.SelectedReturnPolicyProfile != null)
                    {
                        SiteCodeType profileSite = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), bulkChangeViewModelObj.SelectedReturnPolicyProfile["SiteID"] as string);
                        string eBayUserID = bulkChangeViewModelObj.SelectedReturnPolicyProfile["eBayUserID"] as string;
                        foundProfileForSite = BLManager.CheckSiteOfProfileWithListing(productListingCombo.Site, profileSite.ToString());
                        if (foundProfileForSite && productListingCombo.SelectedSellerAccount.Equals(eBayUserID))
                            productListingCombo.WLReturnPolicyProfileID = Convert.ToInt64(bulkChangeViewModelObj.SelectedReturnPolicyProfile["WLProfileID"]);
                    }

                    // These option values are copied as given.
                    // CreateNewListingFromSpecifiedListing applies the nullable ones only when
                    // they hold a value.
                    if (bulkChangeViewModelObj.ChangePrivateListing)
                    {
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
                        // The storage location row's LocationID is stored on the row and later
                        // applied through SetStorageLocationByID when the row is submitted.
                        productListingCombo.LocationID = Convert.ToInt64(bulkChangeViewModelObj.SelectedStorageLocation["LocationID"]);
                    }

                    if (bulkChangeViewModelObj.ChangeVisitorCounter && bulkChangeViewModelObj.SelectedVisitorCounter != null)
                    {
                        productListingCombo.SelectedVisitorCounter = bulkChangeViewModelObj.SelectedVisitorCounter;
                    }

                    if (bulkChangeViewModelObj.ChangeGalleryType && bulkChangeViewModelObj.SelectedGalleryType != null)
                    {
                        productListingCombo.SelectedGalleryType = bulkChangeViewModelObj.SelectedGalleryType;
                    }

                    if (bulkChangeViewModelObj.ChangeTheme && bulkChangeViewModelObj.SelectedTheme != null)
                    {
                        // Theme IDs carry a site prefix before a colon. For example, "A:7" on a
                        // row whose Site prints as "A" sets theme 7, and any other site leaves the
                        // theme unchanged. An ID that does not split into exactly two parts is
                        // ignored, and a blank ID clears the theme.
                        string selectedThemeID = bulkChangeViewModelObj.SelectedTheme["ID"] as string;
                        if (string.IsNullOrWhiteSpace(selectedThemeID))
                            productListingCombo.SelectedThemeID = null;
                        else
                        {
                            string[] themeParts = selectedThemeID.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (themeParts.Length == 2)
                            {
                                if (productListingCombo.Site.ToString().Equals(themeParts[0]))
                                {
                                    productListingCombo.SelectedThemeID = themeParts[1];
                                }
                            }
                        }
                    }

                    if (bulkChangeViewModelObj.ChangeShippingPackage && bulkChangeViewModelObj.SelectedShippingPackage != null)
                    {
                        // The package is chosen by the name held in the ShippingPackage column;
                        // the row's SelectShippingPackage does the lookup.
                        productListingCombo.SelectShippingPackage(bulkChangeViewModelObj.SelectedShippingPackage["ShippingPackage"] as string);
                    }

                    if (bulkChangeViewModelObj.ChangeShippingIrregular)
                    {
                        productListingCombo.IsShippingIrregular = bulkChangeViewModelObj.IsShippingIrregular;
                    }
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
        }
        /// <summary>
        /// Ticks every loaded row.
        /// </summary>
        void SelectAll()
        {
            foreach (ProductListingCombo productListingCombo in this.AvailableListings)
            {
                productListingCombo.ListIt = true;
            }
        }

        /// <summary>
        /// Unticks every loaded row.
        /// </summary>
        void UnselectAll()
        {
            foreach (ProductListingCombo productListingCombo in this.AvailableListings)
            {
                productListingCombo.ListIt = false;
            }
        }

        /// <summary>
        /// First counts the ticked rows, so it can refuse to run with none and show "n of total"
        /// progress. It then submits each ticked row in grid order through
        /// CreateNewListingFromSpecifiedListing. A failure is counted, not fatal, and the final
        /// message reports either the failure count or full success.
        /// </summary>
        void RelistAllSelected(bool doRelist = true)
        {
            int numOfListingsToBeListed = 0;
            foreach (ProductListingCombo productListingCombo in this.AvailableListings)
            {
                if (productListingCombo.ListIt)
                {
                    numOfListingsToBeListed++;
                }
            }
            // With nothing ticked, only an error message is set, and the UI is never disabled on
            // this path.
            if (numOfListingsToBeListed == 0)
            {
                if (doRelist)
                    this.Message = new ErrorMessageType("Please select at least one listing to Relist.");
                else
                    this.Message = new ErrorMessageType("Please select at least one listing to List.");
            }
            else
            {
                if (doRelist)
                    this.Message = new InfoMessageType(numOfListingsToBeListed + " listings selected for Relisting. Please stand by...");
                else
                    this.Message = new InfoMessageType(numOfListingsToBeListed + " listings selected for Listing. Please stand by...");

                int numOfListingsFailed = 0;
                int i = 0;
                // Every scheduled start is derived from the single time chosen in the scheduling
                // panel; nextScheduledStartTime advances after each successful row.
                DateTime startListAt = CreateListingForSchedulingViewModelObj.ScheduledDateTime;
                DateTime nextScheduledStartTime = startListAt;
                // UTC wall time is used only for the progress estimate and plays no part in the
                // schedule.
                DateTime startTime = DateTime.UtcNow;
                IsUIEnabled = false;
                try
                {
                    foreach (ProductListingCombo productListingCombo in this.AvailableListings)
                    {
                        // Checked before each row, so an application shutdown stops the loop
                        // between submissions. Rows already submitted keep their status, and the
                        // closing message is still set from the failures counted so far.
                        if (MainWindowViewModel.ShutdownInitiated)
                            break;

                        if (!productListingCombo.ListIt) continue;

                        // i counts only ticked rows, so it lines up with numOfListingsToBeListed
                        // in the progress text.
                        i++;
                        if (i > 1)
                        {
                            double timeTakenSoFar = (DateTime.UtcNow - startTime).TotalSeconds;
                            // The average time of the i-1 finished rows is multiplied by the rows
                            // still to go, counting the current one. For example, on row 3 of 10
                            // after 20 seconds: 20 / 2 = 10 s each, times 8 rows = 80 s remaining.
                            double expectedTotalTime = (timeTakenSoFar / (i - 1)) * (numOfListingsToBeListed - (i - 1));
                            if (doRelist)
                                this.Message = new InfoMessageType("Relisting " + i + "/" + numOfListingsToBeListed + ", Time taken (in secs): " + Math.Round(timeTakenSoFar, 0) + ", Expected time remaining (in secs): " + Math.Round(expectedTotalTime, 0));
                            else
                                this.Message = new InfoMessageType("Listing " + i + "/" + numOfListingsToBeListed + ", Time taken (in secs): " + Math.Round(timeTakenSoFar, 0) + ", Expected time remaining (in secs): " + Math.Round(expectedTotalTime, 0));
                        }
                        else
                        {
                            if (doRelist)
                                this.Message = new InfoMessageType("Relisting " + i + "/" + numOfListingsToBeListed);
                            else
                                this.Message = new InfoMessageType("Listing " + i + "/" + numOfListingsToBeListed);
                        }

                        // Each row receives the current slot; the helper copies it to the editor
                        // only when some scheduling mode is on.
                        bool wasSuccessful = CreateNewListingFromSpecifiedListing(productListingCombo, nextScheduledStartTime, doRelist);
                        // Only a success moves the schedule on, so the next row takes over a
                        // failed row's slot. With a start of 10:00 and 15 minutes, successes get
                        // 10:00, 10:15, 10:30. A zero or negative interval, or any other interval
                        // option, keeps every row at the start time.
                        if (!wasSuccessful)
                        {
                            numOfListingsFailed++;
                        }
                        else if (CreateListingForSchedulingViewModelObj.SchedulingInterval > 0)
                        {
                            if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Seconds)
                                nextScheduledStartTime = nextScheduledStartTime.AddSeconds(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                            else if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Minutes)
                                nextScheduledStartTime = nextScheduledStartTime.AddMinutes(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                            else if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Hours)
                                nextScheduledStartTime = nextScheduledStartTime.AddHours(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                            else if (CreateListingForSchedulingViewModelObj.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Days)
                                nextScheduledStartTime = nextScheduledStartTime.AddDays(CreateListingForSchedulingViewModelObj.SchedulingInterval);
                        }

                    }

                    // Each failed row shows its own error text in its SubmissionStatus, written by
                    // CreateNewListingFromSpecifiedListing; this message only gives the count.
                    if (numOfListingsFailed > 0)
                    {
                        if (doRelist)
                            this.Message = new ErrorMessageType(numOfListingsFailed + " listings could not be Relisted.");
                        else
                            this.Message = new ErrorMessageType(numOfListingsFailed + " listings could not be Listed.");
                    }
                    else
                    {
                        if (doRelist)
                            this.Message = new InfoMessageType("All listings successfully Relisted.");
                        else
                            this.Message = new InfoMessageType("All listings successfully Listed.");
                    }

                }
                finally
                {
                    IsUIEnabled = true;
                }
            }

        }

        /// <summary>
        /// Submits a single row, ticked or not, at the panel's scheduled time with no interval
        /// stepping. A null row comes from a missing or wrong command parameter and only sets an
        /// error. The early return still passes through finally, so IsUIEnabled is restored.
        /// </summary>
        void RelistThis(ProductListingCombo productListingCombo, bool doRelist = true)
        {
            IsUIEnabled = false;
            try
            {
                if (productListingCombo == null)
                {
                    this.Message = new ErrorMessageType("Please select a listing first.");
                    return;
                }

                if (doRelist)
                    this.Message = new InfoMessageType("Relisting selected listing. Please stand by...");
                else
                    this.Message = new InfoMessageType("Listing selected listing. Please stand by...");

                // The shared panel's time is used directly, so repeated single submissions all get
                // the same scheduled start.
                bool wasSuccessful = CreateNewListingFromSpecifiedListing(productListingCombo, CreateListingForSchedulingViewModelObj.ScheduledDateTime, doRelist);
                if (!wasSuccessful)
                {
                    if (doRelist)
                        this.Message = new ErrorMessageType("An error occurred in Relisting. Please see the column 'SystemMessage' of the Grid for details.");
                    else
                        this.Message = new ErrorMessageType("An error occurred in Listing. Please see the column 'SystemMessage' of the Grid for details.");
                }
                else
                {
                    // On success the message is cleared, and the row's SubmissionStatus carries
                    // the result instead.
                    this.Message = null;
                }
            }
            finally
            {
                IsUIEnabled = true;
            }


        }

        /// <summary>
        /// Builds a temporary CreateListingViewModel from the row's existing listing and overrides
        /// its fields with the row's edited values. It then submits it and records the outcome in
        /// HasSubmissionError and SubmissionStatus. It returns true when no error text was
        /// collected. The temporary editor is closed in finally, and an exception from any step
        /// propagates to the caller.
        /// </summary>
        bool CreateNewListingFromSpecifiedListing(ProductListingCombo productListingCombo, DateTime nextScheduledStartTime, bool doRelist = true)
        {
            // Null marks the row as in progress. The result later sets it to 0 for success or 1
            // for failure.
            productListingCombo.HasSubmissionError = null;
            if (doRelist)
                productListingCombo.SubmissionStatus = "Relisting...";
            else
                productListingCombo.SubmissionStatus = "Listing...";
            // The returned success flag is derived from this text alone; it is filled only when
            // submission returns false.
            string error = string.Empty;
            //create create listing viewmodel and initialize it in relist or duplicate mode
            CreateListingViewModel createListingViewModelObj = new CreateListingViewModel(this);
            try
            {
                // Relist mode resubmits the existing listing. Duplicate mode, used by the List
                // commands, submits a copy. The editor is initialized from the row's ListingID
                // first, because every step below writes over its fields.
                if (doRelist)
                    createListingViewModelObj.Initialize(ListingModesEnum.Relist, false, productListingCombo.ListingID);
                else
                    createListingViewModelObj.Initialize(ListingModesEnum.Duplicate, false, productListingCombo.ListingID);

                //Set product
                if (productListingCombo.NewProductID > 0 && productListingCombo.ProductID != productListingCombo.NewProductID)
                {
                    createListingViewModelObj.ProductEditorViewModelObj.ProductID = productListingCombo.NewProductID;
                }

                createListingViewModelObj.ProductEditorViewModelObj.ProductTitle = productListingCombo.ProductTitle;

                //set site and user
                if (createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.eBayUserID != productListingCombo.SelectedSellerAccount ||
                    createListingViewModelObj.SelectCategoryViewModelObj.SelectedCategoryID != productListingCombo.Category)
                {
                    createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.eBayUserID = productListingCombo.SelectedSellerAccount;
                    createListingViewModelObj.SelectCategoryViewModelObj.SelectedCategoryID = productListingCombo.Category;
                    createListingViewModelObj.SelectPaymentProfileViewModelObj.SetSiteAndUser(createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.SelectedSite, createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.eBayUserID, createListingViewModelObj.SelectCategoryViewModelObj.SelectedCategoryID);
                    createListingViewModelObj.SelectShippingProfileViewModelObj.SetSiteAndUserAndCurrency(createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.SelectedSite, createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.eBayUserID, createListingViewModelObj.SelectFormatAndPricingViewModelObj.SelectedCurrency, createListingViewModelObj.SelectCategoryViewModelObj.SelectedCategoryID);
                    createListingViewModelObj.SelectReturnPolicyProfileViewModelObj.SetSiteAndUser(createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.SelectedSite, createListingViewModelObj.SelectSiteAndSellerAccountViewModelObj.eBayUserID, createListingViewModelObj.SelectCategoryViewModelObj.SelectedCategoryID);
                }

                createListingViewModelObj.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = productListingCombo.SecondaryCategory;

                // Both Chinese and Auction map to the auction format, and FixedPriceItem maps to
                // fixed price. Any other listing type leaves the format as Initialize set it.
                if (productListingCombo.ListingType == ListingTypeCodeType.Chinese.ToString() ||
                    productListingCombo.ListingType == ListingTypeCodeType.Auction.ToString())
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsAuction = true;
                }
                else if (productListingCombo.ListingType == ListingTypeCodeType.FixedPriceItem.ToString())
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsFixedPrice = true;
                }

                // All four prices are copied whatever the format, converted from the row's
                // doubles; VAT is converted to decimal.
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.FixedPrice = Convert.ToDouble(productListingCombo.FixedPrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.StartPrice = Convert.ToDouble(productListingCombo.StartPrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.BINPrice = Convert.ToDouble(productListingCombo.BuyItNowPrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.ReservePrice = Convert.ToDouble(productListingCombo.ReservePrice);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.VATPercent = Convert.ToDecimal(productListingCombo.VATPercent);
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.Quantity = productListingCombo.QuantityToList;
                createListingViewModelObj.SelectFormatAndPricingViewModelObj.Duration = productListingCombo.SelectedDuration;

                // Store categories and the three profiles are set by ID, so a 0 from an empty
                // column or a failed account or site check goes through unchanged.
                createListingViewModelObj.SelectCategoryViewModelObj.SetStoreCategory1ByID(productListingCombo.StoreCategoryID1);
                createListingViewModelObj.SelectCategoryViewModelObj.SetStoreCategory2ByID(productListingCombo.StoreCategoryID2);

                createListingViewModelObj.SelectPaymentProfileViewModelObj.SetProfileByWLID(productListingCombo.WLPaymentProfileID);
                createListingViewModelObj.SelectShippingProfileViewModelObj.SetProfileByWLID(productListingCombo.WLShippingProfileID);
                createListingViewModelObj.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(productListingCombo.WLReturnPolicyProfileID);

                // Nullable options are applied only when they hold a value, so a row no bulk
                // change touched keeps what the loaded listing had.
                if (productListingCombo.IsPrivateListing.HasValue)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsPrivate = productListingCombo.IsPrivateListing.Value;
                }

                if (productListingCombo.IsBestOffer != null)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = productListingCombo.IsBestOffer.Value;
                }

                if (productListingCombo.IsInventoryTrackingMethodToSKU.HasValue)
                {
                    createListingViewModelObj.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = productListingCombo.IsInventoryTrackingMethodToSKU.Value;
                }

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

                // The scheduling mode chosen in this module's panel is copied into the editor's
                // own scheduling view model. The time is copied only when scheduling is not turned
                // off.
                createListingViewModelObj.CreateListingForSchedulingViewModelObj.UseWLScheduling = this.CreateListingForSchedulingViewModelObj.UseWLScheduling;
                createListingViewModelObj.CreateListingForSchedulingViewModelObj.UseeBayScheduling = this.CreateListingForSchedulingViewModelObj.UseeBayScheduling;
                createListingViewModelObj.CreateListingForSchedulingViewModelObj.UseNoScheduling = this.CreateListingForSchedulingViewModelObj.UseNoScheduling;
                if (!this.CreateListingForSchedulingViewModelObj.UseNoScheduling)
                {
                    createListingViewModelObj.CreateListingForSchedulingViewModelObj.ScheduledDateTime = nextScheduledStartTime;
                }

                long productListingID;
                // When submission returns false, the first error from the submission results is
                // preferred. Failing that, an Error or Exception message on the editor is used.
                if (!createListingViewModelObj.SubmitListingOrTemplate(out productListingID, true, true))
                {
                    if (createListingViewModelObj.CreateListingSubmissionResultsViewModelObj != null &&
                        !string.IsNullOrWhiteSpace(createListingViewModelObj.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                    {
                        error = createListingViewModelObj.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                    }
                    else if (createListingViewModelObj.Message != null &&
                             (createListingViewModelObj.Message.MessageType == MessageTypeEnum.Error ||
                              createListingViewModelObj.Message.MessageType == MessageTypeEnum.Exception))
                    {
                        error = createListingViewModelObj.Message.Content;
                    }
                }

                // A row with no error text gets HasSubmissionError 0 and a success status.
                // Otherwise the collected error text itself becomes the row's status.
                if (string.IsNullOrWhiteSpace(error))
                {
                    productListingCombo.HasSubmissionError = 0;
                    if (doRelist)
                        productListingCombo.SubmissionStatus = "Relisted successfully";
                    else
                        productListingCombo.SubmissionStatus = "Listed successfully";
                }
                else
                {
                    productListingCombo.HasSubmissionError = 1;
                    productListingCombo.SubmissionStatus = error;
                }
            }
            finally
            {
                // Runs even if submission throws, so each temporary editor is closed before the
                // next row builds its own.
                createListingViewModelObj.CloseCommand.Execute(null);
            }
            //return created = true if no errors
            return string.IsNullOrWhiteSpace(error);
        }

        #endregion //Command Methods

        #region Support Routines

        /// <summary>
        /// Populates the AvailableListings collection with the specified DataTable
        /// </summary>
        /// <param name="dtListingsToBulkRelist">The dt listings to bulk relist.</param>
        void ProcessListings(DataTable dtListingsToBulkRelist)
        {
            // The three shared profile caches on ProductListingCombo are cleared before rows are
            // built, so nothing from an earlier load is carried into this one.
            List<ProductListingCombo> productListingCombos = new List<ProductListingCombo>();
            ProductListingCombo.AllAvailablePaymentProfiles = null;
            ProductListingCombo.AllAvailableShippingProfiles = null;
            ProductListingCombo.AllAvailableReturnPolicyProfiles = null;

            foreach (DataRow dr in dtListingsToBulkRelist.Rows)
            {
                // A row whose conversion throws is left out of the grid without any message;
                // CreateProductListingCombo throws when an identifying column such as ProductID or
                // Site cannot be converted.
                try
                {
                    ProductListingCombo productListingCombo = CreateProductListingCombo(dr);
                    productListingCombos.Add(productListingCombo);
                }
                catch (Exception)
                {
                }
            }


            //bind grid
            this.AvailableListings = MyObservableCollection<ProductListingCombo>.CreateObservableCollection(productListingCombos);
        }

        /// <summary>
        /// Creates the product listing combo.
        /// </summary>
        /// <param name="drBulkListableProduct">The dr bulk listable product.</param>
        /// <returns></returns>
        ProductListingCombo CreateProductListingCombo(DataRow drBulkListableProduct)
        {
            // ProductID, Title, ListingID, ListingType, ListingStatus and Site are read with no
            // fallback, so a bad value here makes the caller drop the row. Most columns after Site
            // sit in their own try block with a default.
            long productID = Convert.ToInt64(drBulkListableProduct["ProductID"]);
            ProductListingCombo productListingCombo = new ProductListingCombo();
            productListingCombo.ProductTitle = drBulkListableProduct["Title"] as string;
            productListingCombo.ProductID = productID;
            productListingCombo.ListingID = Convert.ToInt64(drBulkListableProduct["ListingID"]);
            productListingCombo.ListingType = Convert.ToString(drBulkListableProduct["ListingType"]);
            productListingCombo.ListingStatus = Convert.ToString(drBulkListableProduct["ListingStatus"]);
            // The Site text becomes a SiteCodeType. Its printed name is what theme IDs are
            // compared with in ApplyBulkChanges.
            productListingCombo.Site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), Convert.ToString(drBulkListableProduct["Site"]));
            try
            {
                // OriginalPrice is left unset when the column is null and set to null when
                // conversion fails.
                if (drBulkListableProduct["OriginalPrice"] != DBNull.Value)
                    productListingCombo.OriginalPrice = Convert.ToDouble(drBulkListableProduct["OriginalPrice"]);
            }
            catch (Exception)
            {
                productListingCombo.OriginalPrice = null;
            }

            try
            {
                // FixedPrice and StartPrice start equal, taken from OriginalPrice when present or
                // else from the StartPrice column. For example, OriginalPrice null and StartPrice
                // 4.5 gives 4.5 for both. A failed conversion sets both to 0, which the format
                // switch in ApplyBulkChanges treats as no price.
                if (drBulkListableProduct["OriginalPrice"] != DBNull.Value)
                    productListingCombo.FixedPrice = Convert.ToDouble(drBulkListableProduct["OriginalPrice"]);
                else
                    productListingCombo.FixedPrice = Convert.ToDouble(drBulkListableProduct["StartPrice"]);
                productListingCombo.StartPrice = productListingCombo.FixedPrice;
            }
            catch (Exception)
            {
                productListingCombo.FixedPrice = 0;
                productListingCombo.StartPrice = 0;
            }

            try
            {
                // A null column leaves the property at its initial value; only a failed conversion
                // writes 0. The reserve price, VAT, store category and profile columns below
                // follow the same rule.
                if (drBulkListableProduct["BuyItNowPrice"] != DBNull.Value)
                    productListingCombo.BuyItNowPrice = Convert.ToDouble(drBulkListableProduct["BuyItNowPrice"]);
            }
            catch (Exception)
            {
                productListingCombo.BuyItNowPrice = 0;
            }

            try
            {
                if (drBulkListableProduct["ReservePrice"] != DBNull.Value)
                    productListingCombo.ReservePrice = Convert.ToDouble(drBulkListableProduct["ReservePrice"]);
            }
            catch (Exception)
            {
                productListingCombo.ReservePrice = 0;
            }

            try
            {
                if (drBulkListableProduct["VATPercent"] != DBNull.Value)
                    productListingCombo.VATPercent = Convert.ToDouble(drBulkListableProduct["VATPercent"]);
            }
            catch (Exception)
            {
                productListingCombo.VATPercent = 0;
            }

            // The seller account is read without a fallback; it is the value that store categories
            // and profiles are later matched against.
            productListingCombo.SelectedSellerAccount = drBulkListableProduct["eBayUserID"] as string;

            try
            {
                // A null QuantityAvailable makes Convert.ToInt32 throw, so the quantity falls back
                // to 0.
                productListingCombo.QuantityToList = Convert.ToInt32(drBulkListableProduct["QuantityAvailable"]);
            }
            catch (Exception)
            {
                productListingCombo.QuantityToList = 0;
            }

            try
            {
                productListingCombo.SelectedDuration = Convert.ToString(drBulkListableProduct["ListingDuration"]);
                // The Days_ prefix is stripped, so "Days_7" becomes "7". A null column gives an
                // empty string from Convert.ToString, not null.
                productListingCombo.SelectedDuration = productListingCombo.SelectedDuration.Replace("Days_", "");
            }
            catch (Exception)
            {
                productListingCombo.SelectedDuration = null;
            }

            try
            {
                // Category IDs are kept as text. A null column becomes an empty string, and that
                // text is later compared with the editor's selected category.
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
                if (drBulkListableProduct["Storefront_StoreCategoryID"] != DBNull.Value)
                    productListingCombo.StoreCategoryID1 = Convert.ToInt64(drBulkListableProduct["Storefront_StoreCategoryID"]);
            }
            catch (Exception)
            {
                productListingCombo.StoreCategoryID1 = 0;
            }

            try
            {
                if (drBulkListableProduct["Storefront_StoreCategory2ID"] != DBNull.Value)
                    productListingCombo.StoreCategoryID2 = Convert.ToInt64(drBulkListableProduct["Storefront_StoreCategory2ID"]);
            }
            catch (Exception)
            {
                productListingCombo.StoreCategoryID2 = 0;
            }

            try
            {
                // These profile IDs are what CreateNewListingFromSpecifiedListing later passes to
                // SetProfileByWLID; the return profile column feeds WLReturnPolicyProfileID.
                if (drBulkListableProduct["WLPaymentProfileID"] != DBNull.Value)
                    productListingCombo.WLPaymentProfileID = Convert.ToInt64(drBulkListableProduct["WLPaymentProfileID"]);
            }
            catch (Exception)
            {
                productListingCombo.WLPaymentProfileID = 0;
            }

            try
            {
                if (drBulkListableProduct["WLShippingProfileID"] != DBNull.Value)
                    productListingCombo.WLShippingProfileID = Convert.ToInt64(drBulkListableProduct["WLShippingProfileID"]);
            }
            catch (Exception)
            {
                productListingCombo.WLShippingProfileID = 0;
            }

            try
            {
                if (drBulkListableProduct["WLReturnProfileID"] != DBNull.Value)
                    productListingCombo.WLReturnPolicyProfileID = Convert.ToInt64(drBulkListableProduct["WLReturnProfileID"]);
            }
            catch (Exception)
            {
                productListingCombo.WLReturnPolicyProfileID = 0;
            }
            return productListingCombo;
        }

        /// <summary>
        /// Returns the new value for one price field. A blank option keeps amount. The first option
        /// adds deltaAmount (20 and 5 give 25). The second treats deltaAmount as a percentage
        /// change: 20 and 10 give 20 × 1.10 = 22, and 40 and -25 give 30. Any other option returns
        /// deltaAmount as the new amount.
        /// </summary>
        internal static double ApplyAmountChangeOption(double amount, double deltaAmount, string selectedChangeAmountOption)
        {
            if (string.IsNullOrWhiteSpace(selectedChangeAmountOption))
                return amount;
            double result = 0;
            if (selectedChangeAmountOption.Equals(BulkChangeViewModel.AvailableChangeAmountOptions[0]))
            {
                result = amount + deltaAmount;
            }
            else if (selectedChangeAmountOption.Equals(BulkChangeViewModel.AvailableChangeAmountOptions[1]))
            {
                result = Convert.ToDouble(amount * ((100 + deltaAmount) / 100.0));
            }
            else
            {
                result = deltaAmount;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Stores the IDs that ShowListings reads and loads the grid at once, replacing any earlier
        /// rows and clearing the current message.
        /// </summary>
        internal void Initialize(List<long> listingIDsToRelist)
        {
            _listingIDsToRelist = listingIDsToRelist;
            ShowListings();
        }
        /// <summary>
        /// Rebuilds the grid from the database for the stored IDs. Passing removeMessage false
        /// keeps the current status message on screen during a reload.
        /// </summary>
        void ShowListings(bool removeMessage = true)
        {
            if (removeMessage)
                this.Message = null;
            // Initialize must have stored the IDs first. They are joined into the comma list
            // placed inside the IN clause below.
            string strListingIDsToRelist = UtilsType.CollectionToCSV(_listingIDsToRelist, false);
            // The Listing table prefix qualifies ListingID in the WHERE clause appended to the
            // bulk relist view query.
            string listingTableNamePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing);
            string selectSQL = DbManager.GetBulkRelistViewSQL();
            selectSQL = selectSQL + SharedNonUIConstantsType.WHERE + listingTableNamePrefix + ".ListingID IN (" + strListingIDsToRelist + ")";

            // Each returned row is converted by ProcessListings, which replaces AvailableListings
            // and so also resets NumOfListings.
            DataTable dtListingsToBulkRelist = DbManager.ExecuteSelectSQL(selectSQL);

            //bind grid
            ProcessListings(dtListingsToBulkRelist);
        }
    }
}
