/*
 * Tracks the primary and secondary eBay category of a listing, each as a path of category rows
 * from the top of the site's tree down, plus two categories from the seller's store. Assigning
 * SelectedCategoryID or SelectedSecondaryCategoryID rebuilds that path and the next choices from
 * the database through LoadCategoryPath, then publishes the result on the EventBus. Site and
 * seller come from the stored listing in Initialize, or else from the owning
 * CreateListingViewModel's site and seller view model. That view model's change events trigger a
 * reload for the new site or store. UpdateItem copies the chosen categories onto an eBay ItemType,
 * and Cleanup detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.DatabaseManager;
using Main.Helper;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The categories of a listing: the primary and secondary eBay category, each chosen by
    /// walking down the site's category tree (or typing its ID), and the two store categories of
    /// the seller's eBay store. A change of either eBay category is announced on the EventBus, with
    /// this view model as sender.
    /// </summary>
    public class SelectCategoryViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// CustomCode marks "no site yet"; while it is set, LoadCategoryPath offers no categories
        /// at all.
        /// </summary>
        private SiteCodeType _siteCode = SiteCodeType.CustomCode;
        private string _eBayUserID;
        private string _selectedCategoryID;
        private string _selectedSecondaryCategoryID;
        private DataView _availableCategories;
        private DataView _availableSecondaryCategories;
        /// <summary>
        /// Both path collections are created once and exposed read-only. LoadCategoryPath refills
        /// them in place, so a bound view keeps the same collection.
        /// </summary>
        private MyObservableCollection<DataRowView> _selectedCategories = MyObservableCollection<DataRowView>.CreateObservableCollection();
        private MyObservableCollection<DataRowView> _selectedSecondaryCategories = MyObservableCollection<DataRowView>.CreateObservableCollection();
        private bool _isLeafCategorySelected;
        private bool _isLeafSecondaryCategorySelected;
        private DataView _availableStoreCategories;
        private DataRowView _selectedStoreCategory1;
        private DataRowView _selectedStoreCategory2;
        #endregion

        public SelectCategoryViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Category";
            // The bus is reached through a static Instance and so is shared by every view model.
            // Each handler therefore checks that the sender belongs to this view model's own
            // editor.
            EventBus<SiteChangedEventObj>.Instance.MessageHandler += OnSiteChangedEvent;
            EventBus<SellerChangedEventObj>.Instance.MessageHandler += OnSellerChangedEvent;
        }

        #region Properties
        /// <summary>
        /// The categories to choose from next: the children of the selected category, or its
        /// siblings when it is a leaf, or the site's top categories when none is selected.
        /// </summary>
        public DataView AvailableCategories
        {
            get { return _availableCategories; }
            private set { SetNotifyingProperty(() => AvailableCategories, ref _availableCategories, value); }
        }

        public DataView AvailableSecondaryCategories
        {
            get { return _availableSecondaryCategories; }
            private set { SetNotifyingProperty(() => AvailableSecondaryCategories, ref _availableSecondaryCategories, value); }
        }

        /// <summary>
        /// The path from the top category down to the selected primary category.
        /// </summary>
        public MyObservableCollection<DataRowView> SelectedCategories
        {
            get { return _selectedCategories; }
        }

        public MyObservableCollection<DataRowView> SelectedSecondaryCategories
        {
            get { return _selectedSecondaryCategories; }
        }

        public string SelectedCategoryID
        {
            get { return _selectedCategoryID; }
            set
            {
                // A blank value becomes null and other values are trimmed. The path reload and the
                // event follow every assignment, even of the same ID, which OnSiteChangedEvent
                // relies on to reload for a new site.
                SetNotifyingProperty(() => SelectedCategoryID, ref _selectedCategoryID, string.IsNullOrWhiteSpace(value) ? null : value.Trim());
                this.IsLeafCategorySelected = LoadCategoryPath(_selectedCategoryID, _selectedCategories, dv => this.AvailableCategories = dv);
                // The event carries the site name and the selected category's row, or null when
                // the path is empty.
                EventBus<CategoryChangedEventObj>.Instance.SendMessage(this, new CategoryChangedEventObj(_siteCode.ToString(), LastRow(_selectedCategories)));
            }
        }

        public string SelectedSecondaryCategoryID
        {
            get { return _selectedSecondaryCategoryID; }
            set
            {
                SetNotifyingProperty(() => SelectedSecondaryCategoryID, ref _selectedSecondaryCategoryID, string.IsNullOrWhiteSpace(value) ? null : value.Trim());
                this.IsLeafSecondaryCategorySelected = LoadCategoryPath(_selectedSecondaryCategoryID, _selectedSecondaryCategories, dv => this.AvailableSecondaryCategories = dv);
                EventBus<SecondaryCategoryChangedEventObj>.Instance.SendMessage(this, new SecondaryCategoryChangedEventObj(_siteCode.ToString(), LastRow(_selectedSecondaryCategories)));
            }
        }

        /// <summary>
        /// Only a leaf category can be listed in.
        /// </summary>
        public bool IsLeafCategorySelected
        {
            get { return _isLeafCategorySelected; }
            private set { SetNotifyingProperty(() => IsLeafCategorySelected, ref _isLeafCategorySelected, value); }
        }

        public bool IsLeafSecondaryCategorySelected
        {
            get { return _isLeafSecondaryCategorySelected; }
            private set { SetNotifyingProperty(() => IsLeafSecondaryCategorySelected, ref _isLeafSecondaryCategorySelected, value); }
        }

        /// <summary>
        /// The store categories of the seller's eBay store (leaves, with their full paths).
        /// </summary>
        public DataView AvailableStoreCategories
        {
            get { return _availableStoreCategories; }
            private set { SetNotifyingProperty(() => AvailableStoreCategories, ref _availableStoreCategories, value); }
        }

        public DataRowView SelectedStoreCategory1
        {
            get { return _selectedStoreCategory1; }
            set { SetNotifyingProperty(() => SelectedStoreCategory1, ref _selectedStoreCategory1, value); }
        }

        public DataRowView SelectedStoreCategory2
        {
            get { return _selectedStoreCategory2; }
            set { SetNotifyingProperty(() => SelectedStoreCategory2, ref _selectedStoreCategory2, value); }
        }
        #endregion

        #region Methods
        public SiteCodeType GetSite()
        {
            return _siteCode;
        }

        /// <summary>
        /// Takes site, seller, categories and store categories from the stored listing or
        /// template; a new listing starts from the site and seller chosen in the editor.
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            // Owner may not be a CreateListingViewModel. In that case a new listing keeps whatever
            // site and seller were set before.
            CreateListingViewModel clvm = this.Owner as CreateListingViewModel;
            if (drListing != null)
            {
                _siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as string);
                _eBayUserID = drListing["eBayUserID"] as string;
            }
            else if (clvm != null)
            {
                _siteCode = clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite;
                _eBayUserID = clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID;
            }
            // Store categories are loaded before the store category lookups below. The site is set
            // before the category IDs because LoadCategoryPath reads _siteCode.
            LoadStoreCategories();

            this.SelectedCategoryID = drListing == null ? null : drListing["PrimaryCategoryID"] as string;
            this.SelectedSecondaryCategoryID = drListing == null ? null : drListing["SecondaryCategory_CategoryID"] as string;
            // DBNull is checked first because Convert.ToInt64 cannot convert it. An ID that is
            // absent from the seller's store gives null.
            this.SelectedStoreCategory1 = drListing == null || drListing["Storefront_StoreCategoryID"] == DBNull.Value ? null : FindStoreCategoryRow(Convert.ToInt64(drListing["Storefront_StoreCategoryID"]));
            this.SelectedStoreCategory2 = drListing == null || drListing["Storefront_StoreCategory2ID"] == DBNull.Value ? null : FindStoreCategoryRow(Convert.ToInt64(drListing["Storefront_StoreCategory2ID"]));
        }

        /// <summary>
        /// The store category with this ID, or null.
        /// </summary>
        public DataRowView FindStoreCategoryRow(long storeCategoryID)
        {
            if (this.AvailableStoreCategories == null)
            {
                return null;
            }
            foreach (DataRowView drv in this.AvailableStoreCategories)
            {
                // Rows without a CategoryID are skipped, and the first row with the ID is
                // returned.
                if (drv["CategoryID"] != DBNull.Value && Convert.ToInt64(drv["CategoryID"]) == storeCategoryID)
                {
                    return drv;
                }
            }
            return null;
        }

        public void SetStoreCategory1ByID(long storeCategoryID)
        {
            this.SelectedStoreCategory1 = FindStoreCategoryRow(storeCategoryID);
        }

        public void SetStoreCategory2ByID(long storeCategoryID)
        {
            this.SelectedStoreCategory2 = FindStoreCategoryRow(storeCategoryID);
        }

        internal void UpdateItem(ItemType item, ListingModesEnum listingMode)
        {
            // Only set values are written, and a new CategoryType replaces any category already on
            // the item.
            if (!string.IsNullOrWhiteSpace(this.SelectedCategoryID))
            {
                item.PrimaryCategory = new CategoryType() { CategoryID = this.SelectedCategoryID };
            }
            if (!string.IsNullOrWhiteSpace(this.SelectedSecondaryCategoryID))
            {
                item.SecondaryCategory = new CategoryType() { CategoryID = this.SelectedSecondaryCategoryID };
            }
            // A new StorefrontType replaces the item's storefront only when at least one store
            // category is chosen; with none chosen, item.Storefront is left as it was.
            if (this.SelectedStoreCategory1 != null || this.SelectedStoreCategory2 != null)
            {
                item.Storefront = new StorefrontType();
                if (this.SelectedStoreCategory1 != null)
                {
                    item.Storefront.StoreCategoryID = Convert.ToInt64(this.SelectedStoreCategory1["CategoryID"]);
                    item.Storefront.StoreCategoryIDSpecified = true;
                }
                if (this.SelectedStoreCategory2 != null)
                {
                    item.Storefront.StoreCategory2ID = Convert.ToInt64(this.SelectedStoreCategory2["CategoryID"]);
                    item.Storefront.StoreCategory2IDSpecified = true;
                }
            }
        }

        /// <summary>
        /// Fills path with the categories from the top down to categoryID and hands the
        /// categories to choose from next to setAvailable. Returns whether categoryID is a leaf.
        /// </summary>
        private bool LoadCategoryPath(string categoryID, MyObservableCollection<DataRowView> path, Action<DataView> setAvailable)
        {
            // The old path is cleared first, so on every return it holds only what this call
            // found.
            path.Clear();
            MySqlResponseType mySqlResponse;
            // With no category or no site, the top categories are offered (none at all without a
            // site) and the result is not a leaf.
            if (categoryID == null || _siteCode == SiteCodeType.CustomCode)
            {
                DataTable dtRoots = _siteCode == SiteCodeType.CustomCode ? null : DbManager.GetAllRootCategoriesForSite(out mySqlResponse, _siteCode, true);
                setAvailable(dtRoots == null ? null : dtRoots.AsDataView());
                return false;
            }

            List<DataRowView> rows = new List<DataRowView>();
            string id = categoryID;
            // Walks up from categoryID through CategoryParentID, inserting each row at the front
            // so the path reads from the top down. A category that is its own parent, a blank
            // parent or a lookup with no row ends the walk. For example, C with parent B, B with
            // parent A and A with parent A gives [A, B, C].
            while (!string.IsNullOrWhiteSpace(id))
            {
                DataTable dt = DbManager.GetCategoryDetailsForSite(_siteCode, id, true);
                if (dt == null || dt.Rows.Count == 0)
                {
                    break;
                }
                DataRowView drv = dt.DefaultView[0];
                rows.Insert(0, drv);
                string parentID = drv["CategoryParentID"] as string;
                id = parentID == id ? null : parentID;
            }
            foreach (DataRowView drv in rows)
            {
                path.Add(drv);
            }

            // An empty path means that categoryID itself was not found for this site.
            DataRowView selected = path.Count == 0 ? null : path[path.Count - 1];
            if (selected == null)
            {
                this.Message = new ErrorMessageType("Category " + categoryID + " is not a category of site " + _siteCode + ".");
                setAvailable(null);
                return false;
            }

            // A DBNull LeafCategory counts as not a leaf.
            bool isLeaf = selected["LeafCategory"] != DBNull.Value && Convert.ToBoolean(selected["LeafCategory"]);
            // For a leaf, the choices are its siblings: the children of its parent, or the top
            // categories when the leaf is itself a top category. Otherwise the choices are its
            // children. With path [A, B, C] and C a leaf, the children of B are offered.
            string parentOfChoices = isLeaf ? (path.Count > 1 ? path[path.Count - 2]["CategoryID"] as string : null) : categoryID;
            DataTable dtChoices = parentOfChoices == null
                ? DbManager.GetAllRootCategoriesForSite(out mySqlResponse, _siteCode, true)
                : DbManager.GetAllChildrenCategoriesForSite(out mySqlResponse, _siteCode, parentOfChoices, true);
            setAvailable(dtChoices == null ? null : dtChoices.AsDataView());
            return isLeaf;
        }

        private static DataRow LastRow(MyObservableCollection<DataRowView> path)
        {
            return path.Count == 0 ? null : path[path.Count - 1].Row;
        }

        private void LoadStoreCategories()
        {
            // With no seller the store category list is null, so every store category lookup
            // returns null.
            DataTable dt = string.IsNullOrWhiteSpace(_eBayUserID) ? null : DbManager.GetStoreCategories(_eBayUserID);
            this.AvailableStoreCategories = dt == null ? null : dt.AsDataView();
        }

        /// <summary>
        /// Another site of the editor's site selection: the categories are those of the new site.
        /// </summary>
        private void OnSiteChangedEvent(object sender, EventBusEventArgs<SiteChangedEventObj> e)
        {
            CreateListingViewModel clvm = this.Owner as CreateListingViewModel;
            // Only the site selection of this view model's own editor counts; site changes sent by
            // other editors' selectors are ignored.
            if (clvm == null || !ReferenceEquals(sender, clvm.SelectSiteAndSellerAccountViewModelObj))
            {
                return;
            }
            _siteCode = clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite;
            // Reassigning the current IDs reloads both paths and their choices for the new site.
            // An ID that does not exist on the new site leaves an empty path and sets an error
            // message.
            this.SelectedCategoryID = _selectedCategoryID;
            this.SelectedSecondaryCategoryID = _selectedSecondaryCategoryID;
        }

        /// <summary>
        /// Another seller: the store categories are those of the new seller's store.
        /// </summary>
        private void OnSellerChangedEvent(object sender, EventBusEventArgs<SellerChangedEventObj> e)
        {
            CreateListingViewModel clvm = this.Owner as CreateListingViewModel;
            if (clvm == null || !ReferenceEquals(sender, clvm.SelectSiteAndSellerAccountViewModelObj))
            {
                return;
            }
            _eBayUserID = clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID;
            // The chosen IDs are read before reloading, because the old row views belong to the
            // list being replaced. After the reload they are found again by ID, or cleared when
            // the new seller's store lacks them.
            long? storeCategory1 = this.SelectedStoreCategory1 == null ? (long?)null : Convert.ToInt64(this.SelectedStoreCategory1["CategoryID"]);
            long? storeCategory2 = this.SelectedStoreCategory2 == null ? (long?)null : Convert.ToInt64(this.SelectedStoreCategory2["CategoryID"]);
            LoadStoreCategories();
            this.SelectedStoreCategory1 = storeCategory1.HasValue ? FindStoreCategoryRow(storeCategory1.Value) : null;
            this.SelectedStoreCategory2 = storeCategory2.HasValue ? FindStoreCategoryRow(storeCategory2.Value) : null;
        }

        public override void Cleanup()
        {
            // Removing the same method groups detaches the handlers, so the shared bus stops
            // calling this view model once it is cleaned up.
            EventBus<SiteChangedEventObj>.Instance.MessageHandler -= OnSiteChangedEvent;
            EventBus<SellerChangedEventObj>.Instance.MessageHandler -= OnSellerChangedEvent;
            base.Cleanup();
        }
        #endregion
    }
}
