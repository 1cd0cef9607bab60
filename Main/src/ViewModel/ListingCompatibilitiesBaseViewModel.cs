/*
 * Keeps the vehicle compatibilities (fitments) of one eBay listing or listing template in two
 * DataTables, one for entries in use and one for entries the user removed, and turns the in-use
 * rows into an eBay item compatibility list. Initialize calls SetSiteAndCategory, which looks up
 * the vehicle type and the property names for the site and category. When no names are stored yet,
 * it refreshes them from eBay. It then builds both tables and lets the subclass load makes, after
 * which Initialize parses the stored compatibilities into rows. Every name lookup and the column
 * set depend on _dtSearchNames, so SetSiteAndCategory must have loaded it before any of them run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Common;
using eBayAPIManager;
using ebaySvc = eBayAPIManager.ebaySvc;
using Main.Helper;
using Main.UseCaseHandlers;

namespace Main.ViewModel
{
    /// <summary>
    /// Subclasses must supply PopulateMakes and may override the column layout, the column order
    /// and the merge of new rows.
    /// </summary>
    public abstract class ListingCompatibilitiesBaseViewModel : BaseViewModel
    {
        private DataView _compatibilitiesInUseDataView;

        /// <summary>
        /// In-use grid rows: one read-only column per display name in _dtSearchNames, an editable
        /// Notes column and a hidden Int64 CompatibilityID column; null while the category has no
        /// supported vehicle type.
        /// </summary>
        protected DataTable _compatibilitiesInUse;
        private DataView _compatibilitiesRemovedDataView;
        /// <summary>
        /// Cloned from _compatibilitiesInUse, so its columns come in the same order, but every
        /// column, Notes included, is read-only.
        /// </summary>
        protected DataTable _compatibilitiesRemoved;
        private string _notes;

        protected ListingModesEnum _listingMode;
        protected DataRow _drListing;
        /// <summary>
        /// Set by SetSiteAndCategory and returned by GetSite; _categoryID below is handled the same
        /// way.
        /// </summary>
        protected ebaySvc.SiteCodeType _siteCode;
        protected string _categoryID;
        /// <summary>
        /// Vehicle type for the current site and category; blank, "-1" or "DEFAULT_VALUE" means the
        /// category takes no fitments.
        /// </summary>
        protected string CompatibleVehicleType;
        /// <summary>
        /// Rows with Name, DisplayName and DisplaySequence columns; they map eBay property names to
        /// grid column names and to database value columns.
        /// </summary>
        protected DataTable _dtSearchNames;
        /// <summary>
        /// Stored rows with CompatibilityID, CompatibilityNamesAndValues and CompatibilityNotes
        /// columns.
        /// </summary>
        protected DataTable _dtListingCompatibilities;
        /// <summary>
        /// Vehicle type as it was when Initialize loaded the listing, kept apart from
        /// CompatibleVehicleType, which changes on every SetSiteAndCategory call.
        /// </summary>
        private string _compatibleVehicleTypePerListing;
        /// <summary>
        /// Picks whether Initialize reads listing compatibilities or listing template
        /// compatibilities.
        /// </summary>
        private bool _isTemplate = false;

        /// <summary>
        /// Stored database row per CompatibilityID, rebuilt on every
        /// PopulateCompatibilitiesForDisplay call; a repeated ID makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<long, DataRow> _mapOfExistingCompatibilitiesByID;

        /// <summary>
        /// Column names shared with subclasses: NOTES names the notes column, PROPERTY_VALUE
        /// prefixes database value columns, and the rest name columns of _dtSearchNames.
        /// </summary>
        public static string NOTES = "Notes";
        public static string PROPERTY_VALUE = "PropertyValue";
        public static string DISPLAY_NAME = "DisplayName";
        public static string NAME = "Name";
        public static string DISPLAY_SEQUENCE = "DisplaySequence";

        /// <summary>
        /// Assigning to this property, null included, only raises change notifications for the grid
        /// and its tab header, which is how the methods below refresh the view after changing rows.
        /// </summary>
        public DataView CompatibilitiesInUse
        {
            get
            {
                // Each read builds a fresh view over the current table, so the grid sees rows
                // added or removed since the last read.
                return _compatibilitiesInUse == null ? null : _compatibilitiesInUse.AsDataView();
            }
            protected set
            {
                _compatibilitiesInUseDataView = value;
                OnPropertyChanged("CompatibilitiesInUse");
                OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
            }
        }

        public DataView CompatibilitiesRemoved
        {
            get
            {
                return _compatibilitiesRemoved == null ? null : _compatibilitiesRemoved.AsDataView();
            }
            protected set
            {
                _compatibilitiesRemovedDataView = value;
                OnPropertyChanged("CompatibilitiesRemoved");
                OnPropertyChanged("CompatibilitiesRemovedTabItemHeader");
            }
        }

        /// <summary>
        /// For example, three in-use rows give "Compatibilities In Use (3)"; a null table gives a
        /// count of 0.
        /// </summary>
        public string CompatibilitiesInUseTabItemHeader
        {
            get
            {
                if (_compatibilitiesInUse != null)
                {
                    return "Compatibilities In Use (" + _compatibilitiesInUse.Rows.Count + ")";
                }
                else
                    return "Compatibilities In Use (" + 0 + ")";
            }
        }

        public string CompatibilitiesRemovedTabItemHeader
        {
            get
            {
                if (_compatibilitiesRemoved != null)
                {
                    return "Compatibilities Removed (" + _compatibilitiesRemoved.Rows.Count + ")";
                }
                else
                    return "Compatibilities Removed (" + 0 + ")";
            }
        }

        /// <summary>
        /// Besides what the user types, MergeCompatibilities copies this value into the Notes
        /// column of each row it adds.
        /// </summary>
        public string Notes
        {
            get { return _notes; }
            set
            {
                SetNotifyingProperty(() => Notes, ref _notes, value);
            }
        }

        /// <summary>
        /// isTemplate fixes for the life of the object which ID column and which query Initialize
        /// uses.
        /// </summary>
        internal ListingCompatibilitiesBaseViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner)
        {
            _isTemplate = isTemplate;
        }

        /// <summary>
        /// Called by parent view model when preparing to view an existing listing
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, DataRow drListing,
            DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Mode and row are stored before the null check, so a null row still replaces the
            // previous ones.
            _listingMode = listingMode;
            _drListing = drListing;

            if (drListing == null)
                return;

            // Site and Category selected here are not supposed to be changed while in this listing mode
            // Compatibilities configured were all tied to the combination of Site and Category
            ebaySvc.SiteCodeType siteCode =
                (ebaySvc.SiteCodeType)Enum.Parse(typeof(ebaySvc.SiteCodeType), drListing["Site"] as string);
            // Enum.Parse above throws when Site is null or is not a SiteCodeType member name.
            string categoryID = drListing["PrimaryCategoryID"] as string;

            // Builds the empty tables and loads makes before any stored rows are parsed into them.
            SetSiteAndCategory(siteCode, categoryID, dbConnection, dbTransaction);

            _compatibleVehicleTypePerListing = CompatibleVehicleType;

            // Only a blank type stops here; for "-1" or "DEFAULT_VALUE" loading continues, but
            // SetSiteAndCategory has set _compatibilitiesInUse to null, so
            // PopulateCompatibilitiesForDisplay returns without adding rows.
            if (string.IsNullOrWhiteSpace(CompatibleVehicleType))
            {
                return;
            }

            // Get Compatibilities in user for this listing
            if(!_isTemplate)
            {
                // Value throws InvalidOperationException when ListingID is DBNull or not a long;
                // the template branch behaves the same for ListingTemplateID.
                _dtListingCompatibilities = BaseViewModel.DbManager.GetListingCompatibilitiesByListingID(
                    (drListing["ListingID"] as long?).Value, dbConnection, dbTransaction);
            }
            else
            {
                _dtListingCompatibilities = BaseViewModel.DbManager.GetListingTemplateCompatibilitiesByListingTemplateID(
                    (drListing["ListingTemplateID"] as long?).Value, dbConnection, dbTransaction);
            }

            
            // Fills the in-use table only; the removed table starts empty for every load.
            PopulateCompatibilitiesForDisplay(_dtListingCompatibilities, _compatibilitiesInUse);
        }

        public void SetSiteAndCategory(ebaySvc.SiteCodeType siteCode, string categoryID,
            DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Stored first, so GetSite and GetCategoryID report the new pair even when the
            // category turns out to be unsupported.
            _siteCode = siteCode;
            _categoryID = categoryID;
            

            CompatibleVehicleType = BaseViewModel.DbManager.GetCompatibleVehicleType(siteCode, categoryID,
                dbConnection, dbTransaction);

            // The three sentinel forms all mean the category has no fitment support.
            if (string.IsNullOrWhiteSpace(CompatibleVehicleType) || CompatibleVehicleType.Equals("-1") || CompatibleVehicleType.Equals("DEFAULT_VALUE"))
            {
                // Both tables are dropped, but only the in-use notifications are raised here.
                _compatibilitiesInUse = null;
                _compatibilitiesRemoved = null;
                OnPropertyChanged("CompatibilitiesInUse");
                OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
                Message = new InfoMessageType("The selected category does not support Fitments");
                
                return;
            }

            // An empty result means nothing is stored yet for this site and vehicle type.
            _dtSearchNames = BaseViewModel.DbManager.GetCompatibilitySearchNames(siteCode, CompatibleVehicleType,
                dbConnection, dbTransaction);

            if (this._dtSearchNames == null
                || this._dtSearchNames.Rows.Count == 0)
            {
                // The wait message goes to the owning view model when there is one, so it shows in
                // the parent's view.
                if (Owner != null)
                {
                    Owner.Message = new InfoMessageType("Reading compatibility info from eBay for first time use. Please stand by...");
                }
                else
                {
                    Message = new InfoMessageType("Reading compatibility info from eBay for first time use. Please stand by...");
                }
                

                // Refresh takes a list of sites; only the current site is passed.
                List<ebaySvc.SiteCodeType> updatedSites = new List<ebaySvc.SiteCodeType>();
                updatedSites.Add(siteCode);
                // pull comptatibilities from ebay
                var refreshCompatibilitiesUseCaseHandler = new RefreshCompatibilitiesUseCaseHandler();
                // This call will populate compatibilities for just the passed in site/category combination
                refreshCompatibilitiesUseCaseHandler.RefreshCompatibilities(updatedSites, categoryID,
                    false, null);

                // Clears the wait message on the same object that received it.
                if (Owner != null)
                {
                    Owner.Message = null;
                }
                else
                {
                    Message = null;
                }
                // then again reach the database

                _dtSearchNames = BaseViewModel.DbManager.GetCompatibilitySearchNames(siteCode, CompatibleVehicleType,
                    dbConnection, dbTransaction);

                // If the refresh still left no names, the tables are not rebuilt and PopulateMakes
                // is not called.
                if (_dtSearchNames == null || _dtSearchNames.Rows.Count == 0)
                {
                    return;
                }
            }
            // Index 0 is the in-use table and index 1 the removed table.
            DataTable[] array = GetCompatibilityDataTableStructure();
            _compatibilitiesInUse = array[0];
            _compatibilitiesRemoved = array[1];

            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
            OnPropertyChanged("CompatibilitiesRemoved");
            OnPropertyChanged("CompatibilitiesRemovedTabItemHeader");
            // Runs only after both tables exist, so subclasses can rely on them here.
            PopulateMakes(dbConnection, dbTransaction);
        }

        private DataTable[] GetCompatibilityDataTableStructure()
        {
            // Built from _dtSearchNames, so a display name that appears twice makes Columns.Add
            // throw DuplicateNameException.
            DataTable inUse = CreateCompatibilitiesDataTable();
            DataColumn compatibilityIDColumn = new DataColumn(CompatibilityDisplayNamesEnum.CompatibilityID.ToString());
            // Hidden mapping keeps the ID out of generated grid columns while rows still carry it.
            compatibilityIDColumn.ColumnMapping = MappingType.Hidden;
            compatibilityIDColumn.DataType = typeof(Int64);
            inUse.Columns.Add(compatibilityIDColumn);

            // Clone copies the schema without rows, so both tables share column names and order,
            // which ImportRow and the duplicate keys in MergeCompatibilities depend on.
            DataTable removed = inUse.Clone();

            foreach (DataColumn c in removed.Columns)
            {
                // Makes removed rows view-only, Notes and ID included.
                c.ReadOnly = true;
            }

            return new[] { inUse, removed };
        }

        private void PopulateCompatibilitiesForDisplay(DataTable dtCompatibilitiesInUsePerDb, DataTable CompatibilitiesInUse)
        {
            // Nothing happens when no rows were loaded or the category has no table.
            if (dtCompatibilitiesInUsePerDb == null || CompatibilitiesInUse == null)
            {
                return;
            }

            _mapOfExistingCompatibilitiesByID = new Dictionary<long, DataRow>();
            // Existing rows are cleared, so a repeated call replaces the grid content instead of
            // appending to it.
            CompatibilitiesInUse.Rows.Clear();

            foreach (DataRow dr in dtCompatibilitiesInUsePerDb.Rows)
            {
                // Actual incremental value generated by database as CompatibilityID
                long compatibilityID = (dr["CompatibilityID"] as long?).Value;

                // concatenated pipe seperated string containing all "<Property Name>=<Property value>"
                string compatibilityNamesAndValues = dr["CompatibilityNamesAndValues"] as string;

                // Null notes are stored as DBNull in the Notes column.
                string compatibilityNotes = dr["CompatibilityNotes"] as string;

                _mapOfExistingCompatibilitiesByID.Add(compatibilityID, dr);

                // For example, "Make=Ford||Year=2010" splits into "Make=Ford" and "Year=2010", and
                // empty parts from a doubled separator are dropped.
                string[] perPropValues = compatibilityNamesAndValues.Split(new[] { "||" },
                    StringSplitOptions.RemoveEmptyEntries);

                DataRow newRow = CompatibilitiesInUse.NewRow();

                foreach (string perPropValue in perPropValues)
                {
                    // Each part must hold a non-empty name and value; "Make=" leaves one element,
                    // and reading keyValue[1] then throws.
                    string[] keyValue = perPropValue.Split(new[] { "=" },
                        StringSplitOptions.RemoveEmptyEntries);

                    // The lookup is case-sensitive and returns an empty string for a name not in
                    // _dtSearchNames.
                    string propDisplayName = GetPropertyDisplayNameForName(keyValue[0]);

                    if (string.IsNullOrEmpty(propDisplayName))
                        continue;

                    // A name with no grid column is skipped above, so its value is dropped from
                    // the displayed row.
                    newRow[propDisplayName] = keyValue[1];
                }
                newRow[NOTES] = compatibilityNotes;
                newRow[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = compatibilityID;
                CompatibilitiesInUse.Rows.Add(newRow);
            }

            // Both tables are notified because the removed table was replaced as a whole.
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesRemoved");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
            OnPropertyChanged("CompatibilitiesRemovedTabItemHeader");
        }

        internal void ClearAllCompatibilities()
        {
            // Only in-use rows are cleared; removed rows stay.
            _compatibilitiesInUse.Rows.Clear();

            CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }

        internal void RemoveSelectedCompatibilities(List<DataRowView> compatibilitiesToRemove)
        {
            foreach(DataRowView selectedRow in compatibilitiesToRemove)
            {
                // The row is copied with ImportRow while it is still attached, then removed,
                // because Rows.Remove detaches it from the in-use table.
                _compatibilitiesRemoved.ImportRow(selectedRow.Row);
                _compatibilitiesInUse.Rows.Remove(selectedRow.Row);
            }

            CompatibilitiesInUse = null;
            CompatibilitiesRemoved = null;

            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesRemoved");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
            OnPropertyChanged("CompatibilitiesRemovedTabItemHeader");
        }

        internal void MoveBackToCompatibilitiesInUse(List<DataRowView> compatibilitiesToMoveBack)
        {
            foreach (DataRowView selectedRow in compatibilitiesToMoveBack)
            {
                // Same copy-then-remove order as RemoveSelectedCompatibilities, in the other
                // direction.
                _compatibilitiesInUse.ImportRow(selectedRow.Row);
                _compatibilitiesRemoved.Rows.Remove(selectedRow.Row);
            }

            CompatibilitiesInUse = null;
            CompatibilitiesRemoved = null;

            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesRemoved");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
            OnPropertyChanged("CompatibilitiesRemovedTabItemHeader");
        }

        internal void UpdateItem(ebaySvc.ItemType item, ListingModesEnum listingMode)
        {
            // A list that already exists keeps its own ReplaceAll setting; a new one is created
            // with ReplaceAll on, and ReplaceAllSpecified makes the serializer send the flag.
            if (item.ItemCompatibilityList == null)
            {
                item.ItemCompatibilityList = new ebaySvc.ItemCompatibilityListType();
                item.ItemCompatibilityList.ReplaceAll = true;
                item.ItemCompatibilityList.ReplaceAllSpecified = true;
            }

            // With no rows in use, the item keeps the list as it is, so a newly created list goes
            // out with ReplaceAll and no compatibility entries.
            if (_compatibilitiesInUse == null || _compatibilitiesInUse.Rows.Count == 0)
            {
                return;
            }

            List<ebaySvc.ItemCompatibilityType> listOfCompatabilities = new List<ebaySvc.ItemCompatibilityType>();

            foreach (DataRow row in _compatibilitiesInUse.Rows)
            {
                // Value throws InvalidOperationException if a row has no ID; rows added by
                // MergeCompatibilities carry 0.
                long id = (row[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] as long?).Value;

                ebaySvc.ItemCompatibilityType compatibility = new ebaySvc.ItemCompatibilityType();

                List<ebaySvc.NameValueListType> propertyValueList = new List<ebaySvc.NameValueListType>();

                foreach (DataColumn column in _compatibilitiesInUse.Columns)
                {
                    // The notes column becomes the compatibility notes, not a name-value pair.
                    if (column.ColumnName.Equals(NOTES))
                    {
                        compatibility.CompatibilityNotes = row[column.ColumnName] as string;
                    }
                    else if (!column.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                    {
                        // Maps the grid column back to its eBay property name; KType is passed
                        // through unchanged.
                        string propDisplayName = GetPropertyNameForDisplayName(column.ColumnName);

                        string value = row[column.ColumnName] as string;

                        // Columns with no known property name and empty cells are left out, so a
                        // row with only Make filled sends a single pair.
                        if (string.IsNullOrWhiteSpace(propDisplayName) || string.IsNullOrWhiteSpace(value))
                        {
                            continue;
                        }

                        ebaySvc.NameValueListType property = new ebaySvc.NameValueListType();
                        property.Name = propDisplayName;
                        // Each property carries a single value.
                        property.Value = new string[] { value };

                        propertyValueList.Add(property);
                    }
                }
                compatibility.NameValueList = propertyValueList.ToArray();

                listOfCompatabilities.Add(compatibility);
            }

            // Replaces any compatibility entries already on the item.
            item.ItemCompatibilityList.Compatibility = listOfCompatabilities.ToArray();
        }

        /// <summary>
        /// The reverse of GetPropertyNameForDisplayName, for the grid's column headers: a property
        /// name not in the mapping table is shown as it is.
        /// </summary>
        public string GetDisplayName(string inPropertyName)
        {
            // Needs _dtSearchNames loaded, and each row's Name must be non-null because Equals is
            // called on it.
            foreach (DataRow row in _dtSearchNames.Rows)
            {
                string propertyName = row[NAME] as string;

                if (propertyName.Equals(inPropertyName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return row[DISPLAY_NAME] as string;
                }
            }
            // Case-insensitive match; an unknown name comes back as given.
            return inPropertyName;
        }

        /// <summary>
        /// Between the display names and property names, there is a mapping table in the Db
        /// </summary>
        internal string GetPropertyNameForDisplayName(string inDisplayName)
        {
            // On large lists of compatibility properties and values, eBay can pick an odd property name 
            // without us explicitly requesting for it(ex: KType). Therefore exception is needed. If exception is not
            // encountered we need to look up the name from available list.
            string propertyName = string.Empty;

            // This case-sensitive check on the KType name runs before the table lookup, so KType
            // resolves even when _dtSearchNames has no row for it.
            if (inDisplayName.Equals(CompatibilityDisplayNamesEnum.KType.ToString()))
            {
                return CompatibilityDisplayNamesEnum.KType.ToString();
            }
            else
            {
                // First case-insensitive match on DisplayName wins; rows with a null DisplayName
                // throw.
                foreach (DataRow row in _dtSearchNames.Rows)
                {
                    string displayName = row[DISPLAY_NAME] as string;

                    if (displayName.Equals(inDisplayName.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        propertyName = row[NAME] as string;
                        break;
                    }
                }

                // Empty string when nothing matched, which UpdateItem treats as a column to skip.
                return propertyName;
            }
        }

        protected string GetPropertyDisplayNameForName(string inName)
        {
            string propertyDisplayName = string.Empty;

            // Unlike GetDisplayName, this match on Name is case-sensitive and returns an empty
            // string on a miss instead of the input.
            foreach (DataRow row in _dtSearchNames.Rows)
            {
                string name = row[NAME] as string;

                if (!name.Equals(inName))
                {
                    continue;
                }
                propertyDisplayName = row[DISPLAY_NAME] as string;
                break;
            }

            return propertyDisplayName;
        }

        protected string GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum compatibilityDisplayName)
        {
            return GetPropertyNameAsUsedInDb(compatibilityDisplayName.ToString());
        }

        protected string GetPropertyNameAsUsedInDb(string compatibilityDisplayName)
        {
            // Zero stands for "not found" and is also returned for a stored sequence of zero or
            // less.
            int defaultSequence = 0;

            foreach (DataRow row in
                this._dtSearchNames.Rows)
            {
                string displayName = row[DISPLAY_NAME] as string;

                if (displayName.Equals(compatibilityDisplayName.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    // Value throws when DisplaySequence is DBNull or not an int.
                    defaultSequence = (row[DISPLAY_SEQUENCE] as int?).Value;
                    break;
                }
            }

            if (defaultSequence <= 0)
            {
                return string.Empty;
            }
            // For example, a display sequence of 3 gives "PropertyValue3", the database column
            // that holds this property's value.
            return ListingCompatibilitiesBaseViewModel.PROPERTY_VALUE + defaultSequence;
        }

        protected virtual DataTable CreateCompatibilitiesDataTable()
        {
            // Columns follow the row order of _dtSearchNames unless ReOrderColumns changes it.
            DataTable dtCompatibilities = new DataTable();
            foreach (DataRow row in _dtSearchNames.Rows)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = row[DISPLAY_NAME] as string;
                dc.Caption = row[DISPLAY_NAME] as string;
                // Property cells are fixed once a row is in the table; only Notes stays editable.
                dc.ReadOnly = true;
                dtCompatibilities.Columns.Add(dc);
            }

            // Move Make to first position
            ReOrderColumns(dtCompatibilities);

            // Notes is added after reordering, so it always ends up after the property columns,
            // with the ID column added later by GetCompatibilityDataTableStructure.
            DataColumn notes = new DataColumn();
            notes.ColumnName = NOTES;
            notes.Caption = NOTES;
            dtCompatibilities.Columns.Add(notes);
            return dtCompatibilities;
        }

        /// <summary>
        /// Empty in the base class; overrides rearrange the property columns before Notes is
        /// appended.
        /// </summary>
        protected virtual void ReOrderColumns(DataTable dtCompatibilities)
        {
        }

        protected virtual void MergeCompatibilities(DataTable dtCompatibilities)
        {
            // Keys join every property value with "||" after each, leaving out Notes and ID; for
            // example Make "Ford" and Model "Focus" give "Ford||Focus||". A null cell adds
            // nothing, so null and empty values give the same key.
            HashSet<string> set = new HashSet<string>();
            foreach (DataRow row in _compatibilitiesInUse.Rows)
            {
                StringBuilder builder = new StringBuilder();
                foreach (DataColumn col in this._compatibilitiesInUse.Columns)
                {
                    if (!col.ColumnName.Equals(ListingCompatibilitiesBaseViewModel.NOTES) &&
                        !col.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                    {
                        builder.Append(row[col.ColumnName] as string);
                        builder.Append("||");
                    }
                }

                set.Add(builder.ToString());
            }

            // Removed rows are keyed too, so a row the user removed is not added back by a merge.
            foreach (DataRow row in _compatibilitiesRemoved.Rows)
            {
                StringBuilder builder = new StringBuilder();
                foreach (DataColumn col in this._compatibilitiesRemoved.Columns)
                {
                    if (!col.ColumnName.Equals(ListingCompatibilitiesBaseViewModel.NOTES) &&
                        !col.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                    {
                        builder.Append(row[col.ColumnName] as string);
                        builder.Append("||");
                    }
                }

                set.Add(builder.ToString());
            }

            // Keyed by grid column name, with the matching database column (for example
            // "PropertyValue3") as the value; every property column needs a positive display
            // sequence, or the empty name makes the lookups below throw.
            Dictionary<string, string> mapOfDbPropertyNameAndUIPropertyDisplayName =
                new Dictionary<string, string>();
            foreach (DataColumn col in this._compatibilitiesInUse.Columns)
            {
                if (col.ColumnName.Equals(ListingCompatibilitiesBaseViewModel.NOTES) ||
                    col.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                {
                    continue;
                }
                // Throws ArgumentException if two grid columns ever map the same way twice, which
                // cannot happen here since column names are unique.
                string columnName = GetPropertyNameAsUsedInDb(col.ColumnName);
                mapOfDbPropertyNameAndUIPropertyDisplayName.Add(col.ColumnName, columnName);
            }

            foreach (DataRow row in dtCompatibilities.Rows)
            {
                StringBuilder builder = new StringBuilder();
                // Walks the in-use columns in the same order as the key loops above, reading each
                // value from its database column, so keys from both sources match.
                foreach (DataColumn col in this._compatibilitiesInUse.Columns)
                {
                    if (!col.ColumnName.Equals(ListingCompatibilitiesBaseViewModel.NOTES) &&
                        !col.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                    {
                        builder.Append(row[mapOfDbPropertyNameAndUIPropertyDisplayName[col.ColumnName]] as string);
                        builder.Append("||");
                    }
                }

                // Rows whose property values already appear in use or in removed are skipped,
                // whatever their notes.
                if (set.Contains(builder.ToString()))
                {
                    continue;
                }
                // Adding the key also drops duplicates within dtCompatibilities itself.
                set.Add(builder.ToString());

                DataRow newRow = this._compatibilitiesInUse.NewRow();
                foreach (DataColumn column in this._compatibilitiesInUse.Columns)
                {
                    if (column.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                    {
                        // New rows get ID 0 rather than a database-generated ID.
                        newRow[column.ColumnName] = 0;
                    }
                    else if (column.ColumnName.Equals(ListingCompatibilitiesBaseViewModel.NOTES))
                    {
                        // Every merged row takes the current Notes text.
                        newRow[column.ColumnName] = Notes;
                    }
                    else
                        newRow[column.ColumnName] =
                            row[GetPropertyNameAsUsedInDb(column.ColumnName)];
                }
                // Ends any pending edit before the row joins the table.
                newRow.EndEdit();
                _compatibilitiesInUse.Rows.Add(newRow);
            }
            // Only the in-use side changed, so only its notifications are raised.
            CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }

        /// <summary>
        /// Called at the end of SetSiteAndCategory once both tables exist and _dtSearchNames is
        /// loaded.
        /// </summary>
        protected abstract void PopulateMakes(DbConnection dbConnection,
            DbTransaction dbTransaction);

        public ebaySvc.SiteCodeType GetSite()
        {
            // Returns the site from the most recent SetSiteAndCategory call.
            return _siteCode;
        }

        public string GetCategoryID()
        {
            return _categoryID;
        }
    }
}
