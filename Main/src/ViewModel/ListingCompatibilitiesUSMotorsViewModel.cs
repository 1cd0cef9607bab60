/*
 * Backs a cascade of US vehicle pickers in which a make loads its models, a model loads its years,
 * a replaced year selection loads trims, and a trim loads engines, each through a DbManager query
 * keyed by the site code and vehicle type. The make, model, years and trim setters drive the
 * cascade, and each one empties the lists below it and sets the lower choice to null, so a change
 * at the top reaches the engine. The add command runs a compatibility search at the narrowest
 * level chosen and passes the resulting table to MergeCompatibilities. That method appends only
 * rows whose make, model, year, trim and engine key is not already in use or removed.
 * CreateCompatibilitiesDataTable defines the matching five read-only columns and an editable notes
 * column.
 */
namespace Main.ViewModel
{
    using Common;
    using Main.Helper;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    /// <summary>
    /// Drives a make, model, years, trim, engine cascade for US cars and trucks. Each level is
    /// queried using the choices above it, and every level below is cleared when an upper choice
    /// changes.
    /// MergeCompatibilities adds the matches to the in-use table.
    /// </summary>
    public class ListingCompatibilitiesUSMotorsViewModel : ListingCompatibilitiesBaseViewModel
    {
        #region Private Member Variables

        /// <summary>
        /// Built lazily by the AddCompatibilitiesCommand getter, so it stays null until a binding
        /// first reads the property.
        /// </summary>
        private RelayCommand _addCompatibilitiesCommand = null;
        private RelayCommand _clearAllCompatibilitiesCommand = null;
        /// <summary>
        /// The option lists start null and are replaced whole by the populate methods, so every
        /// setter checks for null before calling Clear on one.
        /// </summary>
        private MyObservableCollection<string> _listOfMakes = null;
        private string _selectedMake = null;
        private MyObservableCollection<string> _listOfModels = null;
        private string _selectedModel = null;
        private MyObservableCollection<string> _listOfYears = null;
        /// <summary>
        /// Created up front, unlike the lists, because the make and model setters call Clear on it
        /// before any years have been loaded.
        /// </summary>
        private MyObservableCollection<string> _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
        private MyObservableCollection<string> _listOfTrims = null;
        private string _selectedTrim = null;
        private MyObservableCollection<string> _listOfEngines = null;
        private string _selectedEngine = null;

        #endregion Private Member Variables

        #region Constructor

        /// <summary>
        /// Only sets the header; the option lists stay null until the populate methods fill them.
        /// </summary>
        public ListingCompatibilitiesUSMotorsViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - US Motors";
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Created on first read and cached, so every later read returns the same instance; running
        /// it ignores the command parameter and calls AddCompatibilitiesToCurrentSet.
        /// </summary>
        public RelayCommand AddCompatibilitiesCommand
        {
            get
            {
                if (this._addCompatibilitiesCommand == null)
                {
                    this._addCompatibilitiesCommand = new RelayCommand((param) => this.AddCompatibilitiesToCurrentSet(), false);
                }
                return this._addCompatibilitiesCommand;
            }
        }

        /// <summary>
        /// Cached the same way as the add command; running it ignores the parameter and calls
        /// ClearAllCompatibilities.
        /// </summary>
        public RelayCommand ClearAllCompatibilitiesCommand
        {
            get
            {
                if (this._clearAllCompatibilitiesCommand == null)
                {
                    this._clearAllCompatibilitiesCommand = new RelayCommand((param) => this.ClearAllCompatibilities(), false);
                }
                return this._clearAllCompatibilitiesCommand;
            }
        }

        public MyObservableCollection<string> ListOfMakes
        {
            get
            {
                return this._listOfMakes;
            }
            set
            {
                // The populate methods assign a new collection rather than filling the old one, so
                // this notification fires on every reload.
                this._listOfMakes = value;
                OnPropertyChanged("ListOfMakes");
            }
        }

        public string SelectedMake
        {
            get
            {
                return this._selectedMake;
            }
            set
            {
                this._selectedMake = value;
                OnPropertyChanged("SelectedMake");

                // Models are reloaded for the new make before the model is reset, so the lower
                // levels are cleared against the new make's list.
                this.PopulateModels();
                // Going through the setter, not the field, also clears years and trims through
                // its blank-model branch. The clears below repeat that for the make change.
                this.SelectedModel = null;
                if (this.ListOfYears != null)
                {
                    this.ListOfYears.Clear();
                }
                // Raised whether or not the list exists, so bound views re-read it after the
                // clear.
                OnPropertyChanged("ListOfYears");
                this.SelectedYears.Clear();
                if (this.ListOfTrims != null)
                {
                    this.ListOfTrims.Clear();
                }
                OnPropertyChanged("ListOfTrims");
                // Going through the trim setter also empties the engine list and sets the engine
                // to null.
                this.SelectedTrim = null;
            }
        }

        public MyObservableCollection<string> ListOfModels
        {
            get
            {
                return this._listOfModels;
            }
            set
            {
                this._listOfModels = value;
                OnPropertyChanged("ListOfModels");
            }
        }

        public string SelectedModel
        {
            get
            {
                return this._selectedModel;
            }
            set
            {
                this._selectedModel = value;
                OnPropertyChanged("SelectedModel");

                // A null, empty or whitespace model takes the else branch, which empties the years
                // without running a query.
                if (!string.IsNullOrWhiteSpace(this._selectedModel))
                {
                    this.PopulateYears();
                }
                else
                {
                    if (this.ListOfYears != null)
                    {
                        this.ListOfYears.Clear();
                    }
                    OnPropertyChanged("ListOfYears");
                }

                this.SelectedYears.Clear();
                if (this.ListOfTrims != null)
                {
                    this.ListOfTrims.Clear();
                }
                OnPropertyChanged("ListOfTrims");
                // This is how a model change reaches the engines, because the trim setter empties
                // them.
                this.SelectedTrim = null;
            }
        }

        public MyObservableCollection<string> ListOfYears
        {
            get
            {
                return this._listOfYears;
            }
            set
            {
                this._listOfYears = value;
                OnPropertyChanged("ListOfYears");
            }
        }

        public MyObservableCollection<string> SelectedYears
        {
            get
            {
                return this._selectedYears;
            }
            set
            {
                this._selectedYears = value;
                OnPropertyChanged("SelectedYears");

                // This setter runs only when the whole collection is replaced, as from a binding.
                // Clear and Add on the existing collection never reach it, so those calls do not
                // refresh trims.
                if (this._selectedYears != null && this._selectedYears.Count > 0)
                {
                    // PopulateTrims passes the whole selected year list to the trim query,
                    // together with the current make and model.
                    this.PopulateTrims();
                }
                else
                {
                    if (this.ListOfTrims != null)
                    {
                        this.ListOfTrims.Clear();
                    }
                    OnPropertyChanged("ListOfTrims");
                }

                // A trim picked for the old years may not exist for the new ones, so it is
                // always reset here.
                this.SelectedTrim = null;
            }
        }

        public MyObservableCollection<string> ListOfTrims
        {
            get
            {
                return this._listOfTrims;
            }
            set
            {
                this._listOfTrims = value;
                OnPropertyChanged("ListOfTrims");
            }
        }

        public string SelectedTrim
        {
            get
            {
                return this._selectedTrim;
            }
            set
            {
                this._selectedTrim = value;
                OnPropertyChanged("SelectedTrim");

                // Engines are queried only for a chosen trim. Otherwise the list is emptied.
                if (!string.IsNullOrWhiteSpace(this._selectedTrim))
                {
                    // The engine query filters by make, model, all selected years and this trim.
                    this.PopulateEngines();
                }
                else
                {
                    if (this.ListOfEngines != null)
                    {
                        this.ListOfEngines.Clear();
                    }
                    OnPropertyChanged("ListOfEngines");
                }
                // The engine is dropped on every trim change, even when the new trim equals the
                // old one.
                this.SelectedEngine = null;
            }
        }

        public MyObservableCollection<string> ListOfEngines
        {
            get
            {
                return this._listOfEngines;
            }
            set
            {
                this._listOfEngines = value;
                OnPropertyChanged("ListOfEngines");
            }
        }

        public string SelectedEngine
        {
            get
            {
                return this._selectedEngine;
            }
            set
            {
                // Setting an engine runs no query; it only narrows the search that
                // AddCompatibilitiesToCurrentSet performs.
                this._selectedEngine = value;
                OnPropertyChanged("SelectedEngine");
            }
        }

        #endregion Properties

        #region Methods

        protected override DataTable CreateCompatibilitiesDataTable()
        {
            DataTable dtCompatibilities = new DataTable();

            // Make, model, year, trim and engine are read-only, so the seller can edit only the notes
            // column. The column names come from the enum and must match the names
            // MergeCompatibilities reads and writes.
            DataColumn column = new DataColumn(CompatibilityDisplayNamesEnum.Make.ToString());
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add(column);

            column = new DataColumn(CompatibilityDisplayNamesEnum.Model.ToString());
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add(column);

            column = new DataColumn(CompatibilityDisplayNamesEnum.Year.ToString());
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add(column);

            column = new DataColumn(CompatibilityDisplayNamesEnum.Trim.ToString());
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add(column);

            column = new DataColumn(CompatibilityDisplayNamesEnum.Engine.ToString());
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add(column);

            // Left writable, unlike the other columns; MergeCompatibilities fills it with an empty
            // string for each row it adds.
            column = new DataColumn(NOTES);
            column.Caption = "Notes";
            dtCompatibilities.Columns.Add(column);

            return dtCompatibilities;
        }

        protected override void PopulateMakes(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Unlike the other populate methods, this query runs on the connection and transaction
            // passed in by the caller.
            this.ListOfMakes = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllMakes(this._siteCode, this.CompatibleVehicleType, dbConnection, dbTransaction));
        }

        private void PopulateModels()
        {
            // Runs with whatever make the setter was given, null included.
            this.ListOfModels = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllModelsForMake(this._siteCode, this.CompatibleVehicleType, this.SelectedMake));
        }

        private void PopulateYears()
        {
            // Filtered by the current make and model together.
            this.ListOfYears = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllYearsForMakeAndModel(this._siteCode, this.CompatibleVehicleType, this.SelectedMake, this.SelectedModel));
            // Preselects the first year returned, if any.
            this.SelectedYears.Clear();
            if (this.ListOfYears.Count > 0)
                this.SelectedYears.Add(this.ListOfYears[0]);
        }

        private void PopulateTrims()
        {
            // Passes every selected year at once, taken as a list from the observable collection.
            this.ListOfTrims = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllTrimsForMakeModelAndYears(this._siteCode, this.CompatibleVehicleType, this.SelectedMake, this.SelectedModel, this.SelectedYears.AsList()));
        }

        private void PopulateEngines()
        {
            // Filters by all four upper choices, so the engines shown depend on the trim and on
            // every selected year.
            this.ListOfEngines = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllEnginesForMakeModelYearsAndTrim(this._siteCode, this.CompatibleVehicleType, this.SelectedMake, this.SelectedModel, this.SelectedYears.AsList(), this.SelectedTrim));
        }

        internal void AddCompatibilitiesToCurrentSet()
        {
            DataTable dtCompatibilities = null;

            // With no trim chosen, the search spans every trim of the selected years. A
            // chosen trim narrows it to that one, and a chosen engine further still.
            if (string.IsNullOrWhiteSpace(this.SelectedTrim))
            {
                // An engine chosen while the trim is blank is ignored, because this branch tests
                // only the trim. The fields it reads hold the same values as the matching
                // properties.
                dtCompatibilities = DbManager.GetAlleBayCompatibilitySearchValues(this._siteCode, this.CompatibleVehicleType, _selectedMake, _selectedModel, _selectedYears.AsList());
            }
            else if (string.IsNullOrWhiteSpace(this.SelectedEngine))
            {
                dtCompatibilities = DbManager.GetAlleBayCompatibilitySearchValues(this._siteCode, this.CompatibleVehicleType, _selectedMake, _selectedModel, _selectedYears.AsList(), _selectedTrim);
            }
            else
            {
                dtCompatibilities = DbManager.GetAlleBayCompatibilitySearchValues(this._siteCode, this.CompatibleVehicleType, _selectedMake, _selectedModel, _selectedYears.AsList(), _selectedTrim, _selectedEngine);
            }

            // A null result leaves the in-use table as it was and raises no notifications.
            if (dtCompatibilities != null)
            {
                this.MergeCompatibilities(dtCompatibilities);
            }
        }

        protected override void MergeCompatibilities(DataTable dtCompatibilities)
        {
            // Keys are Make||Model||Year||Trim||Engine|| with a trailing separator. For example,
            // make A, model B, year 2015 and no trim or engine give "A||B||2015||||||". The as-string cast
            // turns a null or DBNull cell into an empty segment, so it matches an empty string.
            HashSet<string> compatSet = new HashSet<string>();

            // The set is seeded first from the rows already in use and then from the removed rows,
            // before any search row is checked.
            foreach (DataRow drCompat in _compatibilitiesInUse.Rows)
            {
                StringBuilder compatHash = new StringBuilder();
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Trim.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Engine.ToString()] as string);
                compatHash.Append("||");

                compatSet.Add(compatHash.ToString());
            }

            // Add any removed compatibilities.
            foreach (DataRow drCompat in _compatibilitiesRemoved.Rows)
            {
                StringBuilder compatHash = new StringBuilder();
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Trim.ToString()] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat[CompatibilityDisplayNamesEnum.Engine.ToString()] as string);
                compatHash.Append("||");

                // Because removed rows are keyed here too, a search row that matches one is
                // skipped below, so merging never restores a compatibility that was removed.
                compatSet.Add(compatHash.ToString());
            }

            foreach (DataRow drCompat in dtCompatibilities.Rows)
            {
                StringBuilder compatHash = new StringBuilder();
                // Search results hold year in PropertyValue1, make in 2, model in 3, trim in 4
                // and engine in 5. The key is built in make, model, year, trim, engine order to match the keys
                // from the table rows.
                compatHash.Append(drCompat["PropertyValue2"] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat["PropertyValue3"] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat["PropertyValue1"] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat["PropertyValue4"] as string);
                compatHash.Append("||");
                compatHash.Append(drCompat["PropertyValue5"] as string);
                compatHash.Append("||");
                // A key is added to the set as soon as it is seen, so duplicates within one search
                // result are also caught. For example, two rows both keyed "A||B||2015||X||Y||"
                // add one row, because the second finds the first's key already present.
                if (compatSet.Contains(compatHash.ToString()))
                {
                    continue;
                }
                compatSet.Add(compatHash.ToString());

                DataRow drNewCompat = _compatibilitiesInUse.NewRow();
                // Copies the values with the same column mapping used to build the key, so the new
                // row produces exactly the key just stored. Each new row starts with empty notes
                // and a CompatibilityID of 0.
                drNewCompat[CompatibilityDisplayNamesEnum.Make.ToString()] = drCompat["PropertyValue2"];
                drNewCompat[CompatibilityDisplayNamesEnum.Model.ToString()] = drCompat["PropertyValue3"];
                drNewCompat[CompatibilityDisplayNamesEnum.Year.ToString()] = drCompat["PropertyValue1"];
                drNewCompat[CompatibilityDisplayNamesEnum.Trim.ToString()] = drCompat["PropertyValue4"];
                drNewCompat[CompatibilityDisplayNamesEnum.Engine.ToString()] = drCompat["PropertyValue5"];
                drNewCompat[NOTES] = string.Empty;
                drNewCompat[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;

                // Closes any pending edit on the detached row before it joins the table.
                drNewCompat.EndEdit();
                _compatibilitiesInUse.Rows.Add(drNewCompat);
            }

            // Runs once, after the loop has finished, so the in-use table and its tab header are
            // refreshed once for the whole merge.
            this.CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }

        #endregion Methods
    }
}
