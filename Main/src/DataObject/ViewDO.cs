/*
 * Describes and builds preset column layouts called views. ViewDO holds a view's type, name,
 * system and public flags, creator, frozen-column count and an ordered list of ViewColumnDO
 * entries, each tied to a table and a column name and carrying a DisplayIndex. Static factories
 * assemble the built-in overview views for products, listing templates, listings, transactions and
 * Amazon transactions, numbering columns with a running counter. The "Overview +" factories call
 * an overview factory, rename the result and append extra columns. They use IsPresent to skip any
 * table and column pair already listed while keeping the display indices contiguous.
 */
using Common.DataObject;
using Main.DatabaseManager;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace Main.DataObject
{
    /// <summary>
    /// A bare new ViewDO already describes a system, public listing view named "Overview" with no
    /// columns, no creator and no frozen columns. Every public property except NumOfFrozenColumns
    /// pairs a backing field with a setter that stores the value and raises OnPropertyChanged only
    /// when the new value differs. Assigning an unchanged value therefore fires nothing.
    /// </summary>
    public class ViewDO : BaseDOType
    {
        /// <summary>
        /// Defaults to ListingView. Each base factory overwrites it, and the "Overview +" variants
        /// keep whatever type their base factory set.
        /// </summary>
        private ViewTypeEnum _viewType = ViewTypeEnum.ListingView;
        public ViewTypeEnum ViewType
        {
            get { return _viewType; }
            set
            {
                if (_viewType != value)
                {
                    _viewType = value;
                    // The string passed to OnPropertyChanged must match the property name exactly.
                    // Renaming the property without updating this literal leaves listeners hearing
                    // a name that no longer exists; the same holds for every literal-based setter
                    // below.
                    OnPropertyChanged("ViewType");
                }
            }
        }

        /// <summary>
        /// Calling ToString on an enum member returns its name, so the default name is "Overview".
        /// The product and transaction factories take the name from their own enums and the listing
        /// and template factories from ListingViewNameEnum. The derived factories replace it with
        /// literal strings such as "Overview + Options".
        /// </summary>
        private string _viewName = ListingViewNameEnum.Overview.ToString();
        public string ViewName
        {
            get { return _viewName; }
            set
            {
                // String inequality compares by value, ordinally and case-sensitively. Setting an
                // equal string built elsewhere raises no notification, while a change of letter
                // case does.
                if (_viewName != value)
                {
                    _viewName = value;
                    OnPropertyChanged("ViewName");
                }
            }
        }

        /// <summary>
        /// Every factory sets IsSystem and IsPublic to true explicitly even though true is already
        /// the default. Code that builds a ViewDO directly gets the same two values unless it
        /// changes them.
        /// </summary>
        private bool _isSystem = true;
        public bool IsSystem
        {
            get { return _isSystem; }
            set
            {
                if (_isSystem != value)
                {
                    _isSystem = value;
                    OnPropertyChanged("IsSystem");
                }
            }
        }

        private bool _isPublic = true;
        public bool IsPublic
        {
            get { return _isPublic; }
            set
            {
                if (_isPublic != value)
                {
                    _isPublic = value;
                    OnPropertyChanged("IsPublic");
                }
            }
        }

        /// <summary>
        /// Empty rather than null by default. Each factory also assigns string.Empty, so the
        /// built-in views carry no creator.
        /// </summary>
        private string _createdBy = string.Empty;
        public string CreatedBy
        {
            get { return _createdBy; }
            set
            {
                if (_createdBy != value)
                {
                    _createdBy = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        /// <summary>
        /// Starts as an empty list so Count and Add work on a new instance without a null check.
        /// </summary>
        private List<ViewColumnDO> _viewColumns = new List<ViewColumnDO>();
        public List<ViewColumnDO> ViewColumns
        {
            get { return _viewColumns; }
            set
            {
                // On lists, != is a reference comparison, so only assigning a different list
                // object raises "ViewColumns". Adding to or removing from the current list through
                // the getter raises nothing, and that is how every factory fills its list.
                // Listeners therefore see one notification when a factory assigns its fresh list,
                // and none for the columns added afterwards.
                if (_viewColumns != value)
                {
                    _viewColumns = value;
                    OnPropertyChanged("ViewColumns");
                }
            }
        }

        /// <summary>
        /// Zero by default, and no factory sets it, so every preset view starts with no frozen
        /// columns.
        /// </summary>
        private int _numOfFrozenColumns = 0;
        public int NumOfFrozenColumns
        {
            get { return _numOfFrozenColumns; }
            // Unlike the other properties, this setter hands the field by ref and the value to the
            // inherited SetNotifyingProperty. It names the property through a lambda instead of a
            // string literal, so a rename keeps the two in step.
            set { SetNotifyingProperty(() => NumOfFrozenColumns, ref _numOfFrozenColumns, value); }
        }

        /// <summary>
        /// Builds the product overview: 29 columns, two Pictures columns followed by Products
        /// columns, with DisplayIndex 0 through 28 in the order they are added.
        /// </summary>
        public static ViewDO CreateProductView_Overview()
        {
            // Each call creates a new ViewDO and new column objects, so a caller can change the
            // result without affecting later calls.
            ViewDO viewDO = new ViewDO();
            viewDO.ViewType = ViewTypeEnum.ProductView;
            viewDO.ViewName = ProductViewNameEnum.Overview.ToString();
            viewDO.IsSystem = true;
            viewDO.IsPublic = true;
            viewDO.CreatedBy = string.Empty;
            // Replaces the default list with a new reference, so the setter raises "ViewColumns"
            // once here, before any column is added.
            viewDO.ViewColumns = new List<ViewColumnDO>();
            // i is the running display position. Each constructor call reads i and then increments
            // it, so the first column gets 0, the second 1, and so on; moving a statement moves
            // that column's index.
            int i = 0;
            // One variable is reused for every column. Each Add stores the current object before
            // the next new replaces the reference, so the list holds distinct objects.
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail_From_LocalPath", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "Title", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SKU", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "IsObsolete", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "TrackInventory", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "TotalQtyInStock", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "StorageLocationBin", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SubTitle", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ConditionDescription", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "LotSize", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "MeasurementSystem", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "PackageLength", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "PackageWidth", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "PackageHeight", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "WeightMajor", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "WeightMinor", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "UPC", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ISBN", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ISBN_13", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "EAN", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "Brand", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "MPN", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ConsignorPolicyID", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "FolderID", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "AdTemplateID", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ProductID", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "InventoryID", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            // The last product column, index 28, gets IsHidden set to true after construction. It
            // still occupies a display position and a slot in the list.
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "CFNamesAndValues", i++);
            viewColumnDO.IsHidden = true;
            viewDO.ViewColumns.Add(viewColumnDO);
            return viewDO;
        }

        /// <summary>
        /// Builds the listing-template overview: 18 columns at indices 0 through 17. SKU comes from
        /// the Products table while Title and the other listing fields come from ListingTemplates.
        /// The list therefore mixes tables and relies on TableName plus ColumnName to tell columns
        /// apart.
        /// </summary>
        public static ViewDO CreateListingTemplatesView_Overview()
        {
            ViewDO viewDO = new ViewDO();
            viewDO.ViewType = ViewTypeEnum.ListingTemplateView;
            viewDO.ViewName = ListingViewNameEnum.Overview.ToString();
            viewDO.IsSystem = true;
            viewDO.IsPublic = true;
            viewDO.CreatedBy = string.Empty;
            viewDO.ViewColumns = new List<ViewColumnDO>();
            int i = 0;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail_From_LocalPath", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SKU", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "Title", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "ListingType", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "Quantity", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "StartPrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "BuyItNowPrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "ReservePrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "Site", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "Currency", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "ListingDuration", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            // The three international site visibility columns use the parameterless constructor
            // and property setters so each can carry an explicit ColumnTitle. DisplayIndex still
            // comes from i++, placing them at 12, 13 and 14 with no break in the sequence.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingTemplates;
            viewColumnDO.ColumnName = "InternationalSiteVisibilityNA";
            viewColumnDO.ColumnTitle = "International Site Visibility - North America";
            viewColumnDO.DisplayIndex = i++;
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingTemplates;
            viewColumnDO.ColumnName = "InternationalSiteVisibilityUK";
            viewColumnDO.ColumnTitle = "International Site Visibility - UK";
            viewColumnDO.DisplayIndex = i++;
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingTemplates;
            viewColumnDO.ColumnName = "InternationalSiteVisibilityAU";
            viewColumnDO.ColumnTitle = "International Site Visibility - AU";
            viewColumnDO.DisplayIndex = i++;
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "DateLastListingCreated", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "ListingTemplateID", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "SubmissionError", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            return viewDO;
        }

        /// <summary>
        /// Builds the listing overview: 30 columns at indices 0 through 29. After the two Pictures
        /// columns, SKU comes from Products and everything else from Listing.
        /// </summary>
        public static ViewDO CreateListingView_Overview()
        {
            ViewDO viewDO = new ViewDO();
            viewDO.ViewType = ViewTypeEnum.ListingView;
            viewDO.ViewName = ListingViewNameEnum.Overview.ToString();
            viewDO.IsSystem = true;
            viewDO.IsPublic = true;
            viewDO.CreatedBy = string.Empty;
            viewDO.ViewColumns = new List<ViewColumnDO>();
            int i = 0;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail_From_LocalPath", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SKU", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "Title", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ListingType", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            // Some Listing columns are built with the six-argument overload and trailing null,
            // false, false, while others use the three-argument form. When moving or copying a
            // column, keep the form it was built with, since that is the only difference these
            // calls show.
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ListingStatus", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "QuantitySold", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "QuantityAvailable", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "StartPrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "CurrentPrice", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "BuyItNowPrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ReservePrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "OriginalPrice", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "BidCount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "HitCount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "WatchCount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "BestOfferCount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "StartTime", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "EndTime", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ScheduleTime", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "Site", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "Currency", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ListingDuration", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "AutoList", i++);
            viewDO.ViewColumns.Add(viewColumnDO);
            // Same explicit-title construction as in the template overview, but with TableName
            // Listing. These three take indices 24, 25 and 26.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.Listing;
            viewColumnDO.ColumnName = "InternationalSiteVisibilityNA";
            viewColumnDO.ColumnTitle = "International Site Visibility - North America";
            viewColumnDO.DisplayIndex = i++;
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.Listing;
            viewColumnDO.ColumnName = "InternationalSiteVisibilityUK";
            viewColumnDO.ColumnTitle = "International Site Visibility - UK";
            viewColumnDO.DisplayIndex = i++;
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.Listing;
            viewColumnDO.ColumnName = "InternationalSiteVisibilityAU";
            viewColumnDO.ColumnTitle = "International Site Visibility - AU";
            viewColumnDO.DisplayIndex = i++;
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "eBayItemID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ListingID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "DateLastRefreshed", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            return viewDO;
        }

        /// <summary>
        /// Starts from a fresh template overview, renames it and appends product identifier columns
        /// from the Products table after the existing 18.
        /// </summary>
        public static ViewDO CreateListingTemplatesView_OverviewWithProductIdentifiers()
        {
            ViewDO viewDO = CreateListingTemplatesView_Overview();
            viewDO.ViewName = "Overview + Product Identifiers";
            // Appending begins at the current count so new columns continue the index sequence;
            // here i starts at 18.
            int i = viewDO.ViewColumns.Count;
            ViewColumnDO viewColumnDO = null;

            // SKU from Products is already at index 2 in the template overview, so IsPresent
            // returns true, nothing is added, and the else branch undoes the increment. Trace: i
            // is 18, the constructor takes 18 and i becomes 19, then i-- returns it to 18. UPC
            // then gets 18, ISBN 19, EAN 20, Brand 21 and MPN 22, giving 23 columns with no gap.
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SKU", i++);
            // The check runs against the list as it grows, so a column appended earlier in this
            // method also counts as present.
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "UPC", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ISBN", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "EAN", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "Brand", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "MPN", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            return viewDO;
        }
        /// <summary>
        /// Same append sequence applied to a fresh listing overview. SKU is again found and
        /// skipped, so i starts at 30, UPC through MPN take indices 30 to 34, and the view ends
        /// with 35 columns.
        /// </summary>
        public static ViewDO CreateListingView_OverviewWithProductIdentifiers()
        {
            ViewDO viewDO = CreateListingView_Overview();
            viewDO.ViewName = "Overview + Product Identifiers";
            int i = viewDO.ViewColumns.Count;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SKU", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "UPC", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "ISBN", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "EAN", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "Brand", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "MPN", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            return viewDO;
        }

        /// <summary>
        /// Appends three ListingTemplates option columns to the 18 overview columns. None of them
        /// appears in the overview, so they take 18, 19 and 20. Adult passes null, false, false;
        /// the other two use the three-argument form.
        /// </summary>
        public static ViewDO CreateListingTemplatesView_OverviewWithOptions()
        {
            ViewDO viewDO = CreateListingTemplatesView_Overview();
            viewDO.ViewName = "Overview + Options";
            int i = viewDO.ViewColumns.Count;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "Adult", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "BestOfferEnabled", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplates, "PrivateListing", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            return viewDO;
        }
        /// <summary>
        /// Appends twelve Listing option columns to the 30-column listing overview. None is in the
        /// overview, so they take indices 30 through 41 in this order, for 42 columns. If the
        /// overview ever gains one of them, the i-- branch shifts the later columns down by one
        /// instead of leaving a gap.
        /// </summary>
        public static ViewDO CreateListingView_OverviewWithOptions()
        {
            ViewDO viewDO = CreateListingView_Overview();
            viewDO.ViewName = "Overview + Options";
            int i = viewDO.ViewColumns.Count;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "Adult", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "AdminEnded", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "AutoPay", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "BestOfferEnabled", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "BuyerResponsibleForShipping", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "GetItFast", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "HasPublicMessages", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "HasUnansweredQuestions", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "TotalQuestionCount", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "PrivateListing", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "ReserveMet", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "SecondChanceEligible", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            return viewDO;
        }

        /// <summary>
        /// Adds one RuleID column from ListingTemplatesWithAutoListRule at index 18. IsPresent
        /// matches on table as well as column name, so a RuleID from another table would not block
        /// it.
        /// </summary>
        public static ViewDO CreateListingTemplatesView_OverviewWithAutoListRuleDetails()
        {
            ViewDO viewDO = CreateListingTemplatesView_Overview();
            viewDO.ViewName = "Overview + AutoList Rule Details";
            int i = viewDO.ViewColumns.Count;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingTemplatesWithAutoListRule, "RuleID", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            return viewDO;
        }
        /// <summary>
        /// Adds three ListingRules columns at indices 30, 31 and 32 to the listing overview, for 33
        /// columns. The name here says "Automation Rule Details", while the template variant says
        /// "AutoList Rule Details".
        /// </summary>
        public static ViewDO CreateListingView_OverviewWithRuleDetails()
        {
            ViewDO viewDO = CreateListingView_Overview();
            viewDO.ViewName = "Overview + Automation Rule Details";
            int i = viewDO.ViewColumns.Count;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingRules, "ExecutionStatus", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingRules, "RuleID", i++);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            viewColumnDO = new ViewColumnDO(TableNamesEnum.ListingRules, "ExecutionTime", i++, null, false, false);
            if (!IsPresent(viewDO, viewColumnDO))
                viewDO.ViewColumns.Add(viewColumnDO);
            else
                i--;
            return viewDO;
        }

        /// <summary>
        /// Builds the transaction overview: 37 columns at indices 0 through 36. They are drawn from
        /// Pictures, Listing, Products, Transactions, Orders and Addresses, and every one uses the
        /// six-argument constructor.
        /// </summary>
        public static ViewDO CreateTransactionView_Overview()
        {
            ViewDO viewDO = new ViewDO();
            viewDO.ViewType = ViewTypeEnum.TransactionView;
            viewDO.ViewName = TransactionViewNameEnum.Overview.ToString();
            viewDO.IsSystem = true;
            viewDO.IsPublic = true;
            viewDO.CreatedBy = string.Empty;
            viewDO.ViewColumns = new List<ViewColumnDO>();
            int i = 0;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail_From_LocalPath", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Pictures, "Thumbnail", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Listing, "Title", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Products, "SKU", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CreatedDate", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "IsPaid", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "PaidTime", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "ExternalTransactionIDs", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "CancelStatus", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "IsShipped", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "ShippedTime", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "QuantityPurchased", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "Currency", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            // ItemCost and the two actual-cost columns after it are the only columns in this view
            // whose last argument is true instead of false.
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "ItemCost", i++, null, false, true);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "ActualHandlingCost", i++, null, false, true);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "ActualShippingCost", i++, null, false, true);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "TransactionPrice", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_ShippingServiceCost", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_SalesTaxAmount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_AdjustmentAmount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_TotaleBayFees", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_FinalValueFee", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_PaypalFees", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_HandlingCostToSeller", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "CMP_ShippingCostToSeller", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "InvoiceSentTime", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "FeedbackLeft", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "FeedbackReceived", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            // The only Addresses column. Its ColumnName is the bare "Name", so TableName is what
            // distinguishes it from other columns.
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Addresses,"Name", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "BuyerEmailAddress", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "ItemID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Transactions, "OrderID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "SiteID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "SellerUserID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "BuyerUserID", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "IsMultiLegShipping", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.Orders, "DateLastRefreshed", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);

            return viewDO;
        }

        /// <summary>
        /// Builds the Amazon transaction overview: 23 columns at indices 0 through 22 from
        /// AmznOrder and AmznOrderItem, with no picture columns. The name reuses
        /// TransactionViewNameEnum.Overview, so this view and the transaction overview are both
        /// named "Overview" and differ only by ViewType.
        /// </summary>
        public static ViewDO CreateAmznTransactionView_Overview()
        {
            ViewDO viewDO = new ViewDO();
            viewDO.ViewType = ViewTypeEnum.AmznTransactionView;
            viewDO.ViewName = TransactionViewNameEnum.Overview.ToString();
            viewDO.IsSystem = true;
            viewDO.IsPublic = true;
            viewDO.CreatedBy = string.Empty;
            viewDO.ViewColumns = new List<ViewColumnDO>();
            int i = 0;
            ViewColumnDO viewColumnDO = null;

            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "SellerSKU", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "Title", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrder, "PurchaseDate", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "QuantityOrdered", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "QuantityShipped", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrder, "BuyerName", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrder, "BuyerEmail", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ScheduledDeliveryStartDate", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ItemPrice_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ShippingPrice_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "GiftWrapPrice_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ItemTax_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ShippingTax_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "GiftWrapTax_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ShippingDiscount_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "PromotionDiscount_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "CODFee_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "CODFeeDiscount_Amount", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrder, "MarketplaceId", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrder, "SellerId", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "AmazonOrderId", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "AmznOrderItemId", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);
            viewColumnDO = new ViewColumnDO(TableNamesEnum.AmznOrderItem, "ASIN", i++, null, false, false);
            viewDO.ViewColumns.Add(viewColumnDO);

            return viewDO;
        }


        /// <summary>
        /// Reports whether the view already holds a column with the same TableName and ColumnName;
        /// DisplayIndex and all other fields are ignored. It scans linearly, stops at the first
        /// match and returns false for an empty list. Both arguments and every list entry must be
        /// non-null, since their properties are read directly.
        /// </summary>
        private static bool IsPresent(ViewDO viewDO, ViewColumnDO viewColumnDO)
        {
            bool isPresent = false;
            foreach (ViewColumnDO eachViewColumnDO in viewDO.ViewColumns)
            {
                // Both tests must pass to count as a match, so a Title from Listing and a Title
                // from Products are different columns here. ColumnName is compared ordinally and
                // case-sensitively.
                if (eachViewColumnDO.TableName != viewColumnDO.TableName)
                    continue;
                if (eachViewColumnDO.ColumnName != viewColumnDO.ColumnName)
                    continue;
                isPresent = true;
                break;
            }
            return isPresent;
        }
    }
}
