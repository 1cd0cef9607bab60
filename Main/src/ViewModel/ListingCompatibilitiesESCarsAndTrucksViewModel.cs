/*
 * Finds ES car and truck fitments by make, model, periods, type and engine, and adds every match
 * to the listing's compatibilities. Each level's list comes from PopulateLevel, which looks up the
 * level's display name in the base's _dtSearchNames and queries distinct values filtered by the
 * selections above it (GetFiltersAbove). Each selection setter refills the next list and then
 * assigns the next selection, so one change ripples down through every lower level.
 * AddCompatibilitiesToCurrentSet fetches all rows matching the chosen levels, and
 * MergeCompatibilities appends the new ones to the base's _compatibilitiesInUse, checked against
 * both the in-use and the removed tables. AddKTypes adds rows that carry only a K-type.
 */
using Common;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Main.ViewModel
{
    /// <summary>
    /// Cascading selectors for ES cars and trucks. The levels follow the site's own fitment
    /// properties in their display order: make, model, periods (several may be chosen), type and
    /// engine. Changing a level repopulates the next list and resets every level below it.
    /// </summary>
    public class ListingCompatibilitiesESCarsAndTrucksViewModel : ListingCompatibilitiesBaseViewModel
    {
        #region Commands

        private RelayCommand _addCompatibilitiesCommand;
        public RelayCommand AddCompatibilitiesCommand
        {
            get
            {
                return _addCompatibilitiesCommand ?? (_addCompatibilitiesCommand = new RelayCommand(param => AddCompatibilitiesToCurrentSet(), false));
            }
        }

        private RelayCommand _clearAllCompatibilitiesCommand;
        public RelayCommand ClearAllCompatibilitiesCommand
        {
            get
            {
                return _clearAllCompatibilitiesCommand ?? (_clearAllCompatibilitiesCommand = new RelayCommand(param => ClearAllCompatibilities(), false));
            }
        }

        #endregion  // Commands

        MyObservableCollection<string> _listOfMakes = null;
        public MyObservableCollection<string> ListOfMakes
        {
            get { return _listOfMakes; }
            set
            {
                // The list setters do no equality check, so assigning the same collection still
                // raises PropertyChanged.
                _listOfMakes = value;
                OnPropertyChanged("ListOfMakes");
            }
        }

        string _selectedMake = null;
        public string SelectedMake
        {
            get { return _selectedMake; }
            set
            {
                _selectedMake = value;
                OnPropertyChanged("SelectedMake");

                // Unlike the lower setters, this reloads the models even when the make is cleared,
                // passing a null make as the filter.
                ListOfModels = PopulateLevel(1);
                // Assigning null runs the SelectedModel setter, which clears every lower level.
                SelectedModel = null;
            }
        }

        MyObservableCollection<string> _listOfModels = null;
        public MyObservableCollection<string> ListOfModels
        {
            get { return _listOfModels; }
            set
            {
                _listOfModels = value;
                OnPropertyChanged("ListOfModels");
            }
        }

        string _selectedModel = null;
        public string SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;
                OnPropertyChanged("SelectedModel");

                if (!string.IsNullOrWhiteSpace(_selectedModel))
                {
                    ListOfPeriods = PopulateLevel(2);
                }
                else
                {
                    // Clear relies on the list being non-null: the constructor creates all five
                    // lists, and PopulateLevel never returns null.
                    ListOfPeriods.Clear();
                    OnPropertyChanged("ListOfPeriods");
                }
                // Assigning a new, empty collection runs the SelectedPeriods setter, which clears
                // types and engines.
                SelectedPeriods = MyObservableCollection<string>.CreateObservableCollection();
            }
        }

        MyObservableCollection<string> _listOfPeriods = null;
        public MyObservableCollection<string> ListOfPeriods
        {
            get { return _listOfPeriods; }
            set
            {
                _listOfPeriods = value;
                OnPropertyChanged("ListOfPeriods");
            }
        }

        /// <summary>
        /// The view edits this collection in place and then assigns it back, which runs the setter
        /// and reloads the types.
        /// </summary>
        MyObservableCollection<string> _selectedPeriods = MyObservableCollection<string>.CreateObservableCollection();
        public MyObservableCollection<string> SelectedPeriods
        {
            get { return _selectedPeriods; }
            set
            {
                _selectedPeriods = value;
                OnPropertyChanged("SelectedPeriods");

                // An empty or null period selection empties the types list instead of querying.
                if (_selectedPeriods != null && _selectedPeriods.Count > 0)
                {
                    ListOfTypes = PopulateLevel(3);
                }
                else
                {
                    ListOfTypes.Clear();
                    OnPropertyChanged("ListOfTypes");
                }
                // Assigning null runs the SelectedType setter, which empties the engines and sets
                // SelectedEngine to null.
                SelectedType = null;
            }
        }

        MyObservableCollection<string> _listOfTypes = null;
        public MyObservableCollection<string> ListOfTypes
        {
            get { return _listOfTypes; }
            set
            {
                _listOfTypes = value;
                OnPropertyChanged("ListOfTypes");
            }
        }

        string _selectedType = null;
        public string SelectedType
        {
            get { return _selectedType; }
            set
            {
                _selectedType = value;
                OnPropertyChanged("SelectedType");

                if (!string.IsNullOrWhiteSpace(_selectedType))
                {
                    ListOfEngines = PopulateLevel(4);
                }
                else
                {
                    ListOfEngines.Clear();
                    OnPropertyChanged("ListOfEngines");
                }
                SelectedEngine = null;
            }
        }

        MyObservableCollection<string> _listOfEngines = null;
        public MyObservableCollection<string> ListOfEngines
        {
            get { return _listOfEngines; }
            set
            {
                _listOfEngines = value;
                OnPropertyChanged("ListOfEngines");
            }
        }

        string _selectedEngine = null;
        public string SelectedEngine
        {
            get { return _selectedEngine; }
            set
            {
                _selectedEngine = value;
                OnPropertyChanged("SelectedEngine");
            }
        }

        public ListingCompatibilitiesESCarsAndTrucksViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            Header = "Compatibilities - ES Cars & Trucks";

            // SelectedPeriods is created at its declaration; these five lists are created here, so
            // the setters can clear them before any selection is made.
            _listOfMakes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfModels = MyObservableCollection<string>.CreateObservableCollection();
            _listOfPeriods = MyObservableCollection<string>.CreateObservableCollection();
            _listOfTypes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfEngines = MyObservableCollection<string>.CreateObservableCollection();
        }

        /// <summary>
        /// The site's own fitment columns, as the base builds them, with a read-only KType column
        /// in front for the K-types entered by hand.
        /// </summary>
        protected override DataTable CreateCompatibilitiesDataTable()
        {
            DataTable dtCompatibilities = base.CreateCompatibilitiesDataTable();

            DataColumn kType = new DataColumn(CompatibilityDisplayNamesEnum.KType.ToString());
            kType.ReadOnly = true;
            // The column must belong to the table before SetOrdinal can move it to the front.
            dtCompatibilities.Columns.Add(kType);
            kType.SetOrdinal(0);

            return dtCompatibilities;
        }

        protected override void PopulateMakes(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Level 0 needs no filter and runs on the caller's connection and transaction.
            ListOfMakes = PopulateLevel(0, dbConnection, dbTransaction);
        }

        /// <summary>
        /// The display name of the site's fitment property at this level (0 is the make), or an
        /// empty string when the site has fewer properties.
        /// </summary>
        private string GetDisplayNameOfLevel(int level)
        {
            // Row N of _dtSearchNames is level N. With fewer rows, the empty string stops
            // GetFiltersAbove and makes PopulateLevel return an empty list.
            if (_dtSearchNames == null || _dtSearchNames.Rows.Count <= level)
            {
                return string.Empty;
            }
            return _dtSearchNames.Rows[level][DISPLAY_NAME] as string;
        }

        /// <summary>
        /// The chosen values of the levels above this one, keyed by the column that holds them.
        /// </summary>
        private Dictionary<string, List<string>> GetFiltersAbove(int level)
        {
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            // The array index matches the level. Single-value levels are wrapped even when null,
            // so an unselected level passes a list holding one null; periods pass the whole
            // selection.
            List<string>[] selections = new List<string>[]
            {
                new List<string> { SelectedMake },
                new List<string> { SelectedModel },
                SelectedPeriods == null ? new List<string>() : SelectedPeriods.AsList(),
                new List<string> { SelectedType },
                new List<string> { SelectedEngine }
            };

            // For level 3 (type), the loop adds filters for make, model and periods, keyed by
            // their database property names.
            for (int i = 0; i < level; i++)
            {
                string displayName = GetDisplayNameOfLevel(i);
                if (string.IsNullOrEmpty(displayName))
                {
                    // Stops at the first level the site does not define, so no filter is added for
                    // levels below it.
                    break;
                }
                filters.Add(GetPropertyNameAsUsedInDb(displayName), selections[i]);
            }
            return filters;
        }

        /// <summary>
        /// The distinct values of one level, filtered by every level above it.
        /// </summary>
        private MyObservableCollection<string> PopulateLevel(int level, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string displayName = GetDisplayNameOfLevel(level);
            if (string.IsNullOrEmpty(displayName))
            {
                return MyObservableCollection<string>.CreateObservableCollection();
            }

            // Level 0 passes null rather than an empty dictionary as its filters.
            return MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType,
                GetPropertyNameAsUsedInDb(displayName), level == 0 ? null : GetFiltersAbove(level), dbConnection, dbTransaction));
        }

        /// <summary>
        /// Make and model are required. Each lower level narrows the search only when it is chosen,
        /// and only as far as the first level left open.
        /// </summary>
        internal void AddCompatibilitiesToCurrentSet()
        {
            if (string.IsNullOrWhiteSpace(SelectedMake))
            {
                Message = new ErrorMessageType("Please select a Make");
                return;
            }

            if (string.IsNullOrWhiteSpace(SelectedModel))
            {
                Message = new ErrorMessageType("Please select a Model");
                return;
            }

            // levels counts the leading levels that are chosen. Make, model and two periods with
            // no type give 3, so the search filters on make, model and both periods. A type or
            // engine below an empty level is not used.
            int levels = 2;
            if (SelectedPeriods != null && SelectedPeriods.Count > 0)
            {
                levels = 3;
                if (!string.IsNullOrWhiteSpace(SelectedType))
                {
                    levels = 4;
                    if (!string.IsNullOrWhiteSpace(SelectedEngine))
                    {
                        levels = 5;
                    }
                }
            }

            // Both the connection and the transaction are passed as null.
            DataTable dtCompatibilities = BaseViewModel.DbManager.GetAlleBayCompatibilitySearchValues(_siteCode, CompatibleVehicleType, GetFiltersAbove(levels), null, null);
            if (dtCompatibilities != null)
            {
                MergeCompatibilities(dtCompatibilities);
            }
        }

        /// <summary>
        /// Each row is keyed by its fitment values joined with "||". Rows in use and rows already
        /// removed both count as existing, so a removed compatibility is not re-added, and
        /// duplicates inside dtCompatibilities are added once. KType and notes are not part of the
        /// key.
        /// </summary>
        protected override void MergeCompatibilities(DataTable dtCompatibilities)
        {
            List<string> fitmentColumns = new List<string>();
            // The key is every in-use column except notes, CompatibilityID and KType, in column
            // order.
            foreach (DataColumn col in _compatibilitiesInUse.Columns)
            {
                if (col.ColumnName.Equals(NOTES) ||
                    col.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()) ||
                    col.ColumnName.Equals(CompatibilityDisplayNamesEnum.KType.ToString()))
                {
                    continue;
                }
                fitmentColumns.Add(col.ColumnName);
            }

            HashSet<string> uniqueCompatibilities = new HashSet<string>();
            // Existing rows seed the set first, so a match already in use or already removed is
            // never added again.
            foreach (DataTable table in new DataTable[] { _compatibilitiesInUse, _compatibilitiesRemoved })
            {
                foreach (DataRow dr in table.Rows)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string column in fitmentColumns)
                    {
                        // The "as string" cast turns DBNull and non-string values into nothing
                        // appended, so null and empty give the same key. Values "A" and "B" in two
                        // fitment columns give the key "A||B||".
                        sb.Append(dr[column] as string);
                        sb.Append("||");
                    }
                    uniqueCompatibilities.Add(sb.ToString());
                }
            }

            foreach (DataRow dr in dtCompatibilities.Rows)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string column in fitmentColumns)
                {
                    // Incoming rows are read by each column's database property name, while
                    // existing rows are read by the display column name.
                    sb.Append(dr[GetPropertyNameAsUsedInDb(column)] as string);
                    sb.Append("||");
                }

                // HashSet.Add returns false for a key already present; on success it also records
                // the key, so a repeat later in dtCompatibilities is skipped.
                if (!uniqueCompatibilities.Add(sb.ToString()))
                {
                    continue;
                }

                DataRow drNewCompat = _compatibilitiesInUse.NewRow();
                foreach (string column in fitmentColumns)
                {
                    drNewCompat[column] = dr[GetPropertyNameAsUsedInDb(column)];
                }
                // Each new row takes the current Notes value and a CompatibilityID of 0.
                drNewCompat[NOTES] = Notes;
                drNewCompat[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                drNewCompat.EndEdit();
                _compatibilitiesInUse.Rows.Add(drNewCompat);
            }

            CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }

        /// <summary>
        /// Each K-type is added as its own row with only CompatibilityID and KType set.
        /// </summary>
        internal void AddKTypes(string[] kTypes)
        {
            // A null or empty array changes nothing and raises no notifications.
            if (kTypes == null || kTypes.Length == 0)
            {
                return;
            }

            foreach (string kType in kTypes)
            {
                // K-type rows skip the duplicate check, so a K-type entered twice gives two rows.
                // Their fitment columns stay empty.
                DataRow drNewCompat = _compatibilitiesInUse.NewRow();
                drNewCompat[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                drNewCompat[CompatibilityDisplayNamesEnum.KType.ToString()] = kType;
                _compatibilitiesInUse.Rows.Add(drNewCompat);
            }

            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }
    }
}
