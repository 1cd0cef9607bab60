/*
 * Lets a user step down one site's category tree, one level per selection. The constructor loads
 * the root categories. Each non-null SelectedCategory loads that category's children into
 * AvailableCategories and rebuilds BreadCrumbs by walking parent links up through the database.
 * When a category has no children, IsLeafCategory turns true and the list holds a single
 * placeholder row for that category. CurrentlySelectedCategoryID reports the selection made before
 * the latest one, not the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public class CategorySelectorViewModel : BaseViewModel
    {
        #region Private Declarations

        private List<BreadCrumb> _breadCrumbs;
        private DataView _availableCategories;
        private DataRowView _selectedCategory;
        /// <summary>
        /// Holds the row that was selected before the latest SelectedCategory assignment; it starts
        /// null.
        /// </summary>
        private DataRowView _previouslySelectedCategory = null;
        private string _lastCategoryName;
        private bool _isLeafCategory;

        /// <summary>
        /// Set once in the constructor; every database lookup in this class is scoped to this site.
        /// </summary>
        private SiteCodeType _siteCode;

        #endregion

        #region Public Declarations

        public List<BreadCrumb> BreadCrumbs
        {
            get { return _breadCrumbs; }
            private set
            {
                SetNotifyingProperty(() => BreadCrumbs, ref _breadCrumbs, value);
            }
        }

        public DataView AvailableCategories
        {
            get { return _availableCategories; }
            set
            {
                SetNotifyingProperty(() => AvailableCategories, ref _availableCategories, value);
            }
        }

        public DataRowView SelectedCategory 
        {
            get { return _selectedCategory; }
            set
            {
                // Only a non-null old selection is remembered. After selecting A, then B, then
                // null, B is stored, and choosing C next still leaves B stored.
                if (_selectedCategory != null)
                {
                    _previouslySelectedCategory = _selectedCategory;
                }

                SetNotifyingProperty(() => SelectedCategory, ref _selectedCategory, value);

                if (value != null)
                {
                    // If the CategoryID value is not a string (for example DBNull), `as` gives
                    // null and the root categories are loaded instead of children.
                    PopulateCategories(value["CategoryID"] as string);
                }

                // CurrentlySelectedCategoryID is computed from _previouslySelectedCategory, so its
                // change is raised by hand after every assignment.
                OnPropertyChanged("CurrentlySelectedCategoryID");
            }
        }

        public string CurrentlySelectedCategoryID
        {
            get
            {
                // Gives the ID of the previous selection; it stays null until a non-null selection
                // has been replaced by another one.
                if (_previouslySelectedCategory != null)
                {                    
                    return Convert.ToString(_previouslySelectedCategory["CategoryID"]);
                }
                return null;
            }
        }

        public string LastCategoryName
        {
            get { return _lastCategoryName; }
            private set
            {
                SetNotifyingProperty(() => LastCategoryName, ref _lastCategoryName, value);
            }
        }

        public bool IsLeafCategory
        {
            get { return _isLeafCategory; }
            private set
            {
                SetNotifyingProperty(() => IsLeafCategory, ref _isLeafCategory, value);
            }
        }
        #endregion

        #region Constructor

        public CategorySelectorViewModel(BaseViewModel owner, SiteCodeType siteCode) : base(owner)
        {
            Header = "Category Selector";
            _siteCode = siteCode;
            IsLeafCategory = false;

            // Starts at the root level, because a null ID takes the root-categories branch of
            // PopulateCategories.
            PopulateCategories(null);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Queries the site's root categories when categoryID is null or blank, and that category's
        /// children otherwise. The breadcrumbs are rebuilt before AvailableCategories is replaced.
        /// A non-empty result means the category has subcategories, and an empty one marks it a
        /// leaf.
        /// </summary>
        internal void PopulateCategories(string categoryID)
        {
            Main.DatabaseManager.MySqlResponseType myResp;

            DataTable dtCategories = null;
            if (string.IsNullOrWhiteSpace(categoryID))
            {
                dtCategories = DbManager.GetAllRootCategoriesForSite(out myResp, _siteCode, true, null, null, null);
            }
            else
            {
                dtCategories = DbManager.GetAllChildrenCategoriesForSite(out myResp, _siteCode, categoryID, true, null, null, null);
            }

            BuildBreadCrumbs(categoryID);

            if (dtCategories.Rows.Count > 0)
            {
                IsLeafCategory = false;
                AvailableCategories = dtCategories.AsDataView();
            }
            else
            {
                // The placeholder row carries the leaf's ID as both CategoryID and
                // CategoryParentID, so selecting it reloads the same leaf.
                IsLeafCategory = true;
                DataRow newRow = dtCategories.NewRow();
                newRow["SiteID"] = _siteCode.ToString();
                newRow["CategoryID"] = categoryID;
                newRow["CategoryName"] = "You are done!";
                newRow["CategoryParentID"] = categoryID;

                dtCategories.Rows.Add(newRow);
                AvailableCategories = dtCategories.AsDataView();
            }
        }

        /// <summary>
        /// Walks upward from categoryID along CategoryParentID, inserting each category at the
        /// front so the list reads from the top down. It stops when a lookup finds no row or a
        /// category is its own parent. Example: C's parent is B, B's parent is A, and A's parent is
        /// A; the result is Root, A, B, C, with LastCategoryName set to C's name.
        /// </summary>
        private void BuildBreadCrumbs(string categoryID)
        {
            bool isLeafCategoryDone = true;
            List<BreadCrumb> brkCrumbsList = null;
            BreadCrumb brkCrumb = null;
            while (true)
            {
                DataTable dtCategory = DbManager.GetCategoryDetailsForSite(_siteCode, categoryID, false, null, null);

                if (dtCategory == null || dtCategory.Rows.Count == 0)
                {
                    break;
                }

                // Only the first category found, the one passed in, sets LastCategoryName. If no
                // row is found at all, LastCategoryName keeps its old value.
                if (isLeafCategoryDone)
                {
                    LastCategoryName = dtCategory.Rows[0]["CategoryName"] as string;
                    brkCrumbsList = new List<BreadCrumb>();
                    isLeafCategoryDone = false;
                }

                brkCrumb = new BreadCrumb();
                brkCrumb.CategoryID = dtCategory.Rows[0]["CategoryID"] as string;
                brkCrumb.CategoryName = dtCategory.Rows[0]["CategoryName"] as string;

                brkCrumbsList.Insert(0, brkCrumb);

                string categoryParentID = dtCategory.Rows[0]["CategoryParentID"] as string;

                if (categoryID == categoryParentID)
                    break;

                categoryID = categoryParentID;
            }

            // A Root crumb with an empty ID always goes first, so the list holds at least one
            // entry. A new list instance is assigned each time.
            brkCrumb = new BreadCrumb();
            brkCrumb.CategoryID = "";
            brkCrumb.CategoryName = "Root";

            if (brkCrumbsList == null)
            {
                brkCrumbsList = new List<BreadCrumb>();
            }

            brkCrumbsList.Insert(0, brkCrumb);

            BreadCrumbs = new List<BreadCrumb>(brkCrumbsList);
        }
        #endregion
    }

    /// <summary>
    /// One step of the breadcrumb path: a category's ID and display name.
    /// </summary>
    public class BreadCrumb
    {
        public string CategoryID { get; set; }
        public string CategoryName { get; set; }
    }
}
