/*
 * A cascading vehicle picker for AU cars and trucks. Assigning each level (make, model, years,
 * submodel, variant, engine) queries DbManager for the distinct values of the next level, filtered
 * by every choice above it, and resets every level below. AddCompatibilitiesToCurrentSet turns the
 * current choices into a property-to-values search dictionary and fetches every matching
 * compatibility. MergeCompatibilities then appends the rows that are neither in use nor already
 * removed to the shared _compatibilitiesInUse table. AddKTypes appends rows that carry only a
 * KType. All lookups here pass a null connection and transaction.
 */
using Common;
using Main.Helper;
using Main.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Main.ViewModel
{
    /// <summary>
    /// Site code, vehicle type, the in-use and removed compatibility tables and the NOTES column
    /// name come from the base view model. This class adds the six-level vehicle hierarchy and the
    /// mapping of search results into table rows.
    /// </summary>
    public class ListingCompatibilitiesAUCarsAndTrucksViewModel : ListingCompatibilitiesBaseViewModel
    {
        #region Command/Properties - Values to query database with

        private RelayCommand _addCompatibilitiesCommand;
        public RelayCommand AddCompatibilitiesCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding shares
                // one instance that runs AddCompatibilitiesToCurrentSet.
                if (_addCompatibilitiesCommand == null)
                    _addCompatibilitiesCommand = new RelayCommand((param) => this.AddCompatibilitiesToCurrentSet(), false);

                return _addCompatibilitiesCommand;
            }
            // Assignments are ignored, so the lazily created command cannot be replaced from
            // outside.
            set
            { }
        }

        private RelayCommand _clearAllCompatibilitiesCommand;
        public RelayCommand ClearAllCompatibilitiesCommand
        {
            get
            {
                // Created once on first read, like the add command; it runs
                // ClearAllCompatibilities.
                if (_clearAllCompatibilitiesCommand == null)
                    _clearAllCompatibilitiesCommand = new RelayCommand((param) => this.ClearAllCompatibilities(), false);

                return _clearAllCompatibilitiesCommand;
            }
            set
            { }
        }

        #region Values to search database to find valid compatibilities

        /// <summary>
        /// The list fields are created in the constructor and must stay non-null, because the
        /// selection setters call Clear on them without null checks.
        /// </summary>
        private MyObservableCollection<string> _listOfMakes;
        public MyObservableCollection<string> ListOfMakes
        {
            get
            {
                return _listOfMakes;
            }
            set
            {
                _listOfMakes = value;
                OnPropertyChanged("ListOfMakes");
            }
        }

        private string _selectedMake;
        public string SelectedMake
        {
            get
            {
                return _selectedMake;
            }
            set
            {
                // The field is stored before PopulateModels runs, because PopulateModels reads
                // SelectedMake to build its filter.
                _selectedMake = value;
                OnPropertyChanged("SelectedMake");

                // Models are reloaded even when the make is cleared; the search then carries a
                // single null make term.
                PopulateModels(null, null);
                // Assigning null goes through the SelectedModel setter, which empties years and
                // selected years and in turn nulls submodel, variant and engine. The explicit
                // clears below repeat that reset at this level.
                this.SelectedModel = null;
                this.ListOfYears.Clear();
                OnPropertyChanged("ListOfYears");
                this.SelectedYears.Clear();
                
                this.ListOfSubmodels.Clear();
                OnPropertyChanged("ListOfSubmodels");
                this.SelectedSubmodel = null;
                this.ListOfVariants.Clear();
                OnPropertyChanged("ListOfVariants");
                this.SelectedVariant = null;
                this.ListOfEngines.Clear();
                OnPropertyChanged("ListOfEngines");
                this.SelectedEngine = null;
            }
        }

        private MyObservableCollection<string> _listOfModels;
        public MyObservableCollection<string> ListOfModels
        {
            get
            {
                return _listOfModels;
            }
            set
            {
                _listOfModels = value;
                OnPropertyChanged("ListOfModels");
            }
        }

        private string _selectedModel;
        public string SelectedModel
        {
            get
            {
                return _selectedModel;
            }
            set
            {
                _selectedModel = value;
                OnPropertyChanged("SelectedModel");

                // A blank model does not query; it only empties the year list and raises the
                // notification itself, because Clear does not replace the property.
                if (!string.IsNullOrWhiteSpace(_selectedModel))
                    PopulateYears(null, null);
                else
                {
                    this.ListOfYears.Clear();
                    OnPropertyChanged("ListOfYears");
                }
                // Any year choice made under the previous model is dropped, so the submodel query
                // cannot be filtered by a year from another model.
                this.SelectedYears.Clear();

                this.ListOfSubmodels.Clear();
                OnPropertyChanged("ListOfSubmodels");
                // Nulling the submodel runs its setter, which in turn nulls the variant, and that
                // setter nulls the engine.
                this.SelectedSubmodel = null;
                this.ListOfVariants.Clear();
                OnPropertyChanged("ListOfVariants");
                this.SelectedVariant = null;
                this.ListOfEngines.Clear();
                OnPropertyChanged("ListOfEngines");
                this.SelectedEngine = null;
            }
        }

        private MyObservableCollection<string> _listOfYears;
        public MyObservableCollection<string> ListOfYears
        {
            get
            {
                return _listOfYears;
            }
            set
            {
                _listOfYears = value;
                OnPropertyChanged("ListOfYears");
            }
        }

        /// <summary>
        /// Holds every chosen year, so the submodel, variant and engine queries and the final
        /// search can filter on several years at once.
        /// </summary>
        private MyObservableCollection<string> _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
        public MyObservableCollection<string> SelectedYears
        {
            get
            {
                return _selectedYears;
            }
            // This setter runs only when the whole collection is replaced. Adding or removing
            // single years (for example through Clear or Add in PopulateYears) does not reload
            // submodels.
            set
            {
                _selectedYears = value;
                OnPropertyChanged("SelectedYears");

                // Any non-null collection triggers a submodel query, even an empty one; only null
                // skips the query and clears the list.
                if (_selectedYears != null)
                    PopulateSubmodels(null, null);
                else
                {
                    this.ListOfSubmodels.Clear();
                    OnPropertyChanged("ListOfSubmodels");
                }

                this.SelectedSubmodel = null;
                this.ListOfVariants.Clear();
                OnPropertyChanged("ListOfVariants");
                this.SelectedVariant = null;
                this.ListOfEngines.Clear();
                OnPropertyChanged("ListOfEngines");
                this.SelectedEngine = null;
            }
        }

        private MyObservableCollection<string> _listOfSubmodels;
        public MyObservableCollection<string> ListOfSubmodels
        {
            get
            {
                return _listOfSubmodels;
            }
            set
            {
                _listOfSubmodels = value;
                OnPropertyChanged("ListOfSubmodels");
            }
        }

        private string _selectedSubmodel;
        public string SelectedSubmodel
        {
            get
            {
                return _selectedSubmodel;
            }
            set
            {
                _selectedSubmodel = value;
                OnPropertyChanged("SelectedSubmodel");

                // A non-blank submodel, including the "All" entry, reloads variants filtered by
                // that value.
                if (!string.IsNullOrWhiteSpace(_selectedSubmodel))
                    PopulateVariants(null, null);
                else
                {
                    this.ListOfVariants.Clear();
                    OnPropertyChanged("ListOfVariants");
                }
                
                // Nulling the variant runs its setter, so the engine list and engine choice are
                // reset too.
                this.SelectedVariant = null;
            }
        }

        private MyObservableCollection<string> _listOfVariants;
        public MyObservableCollection<string> ListOfVariants
        {
            get
            {
                return _listOfVariants;
            }
            set
            {
                _listOfVariants = value;
                OnPropertyChanged("ListOfVariants");
            }
        }

        private string _selectedVariant;
        public string SelectedVariant
        {
            get
            {
                return _selectedVariant;
            }
            set
            {
                _selectedVariant = value;
                OnPropertyChanged("SelectedVariant");

                // A non-blank variant, including "All", reloads engines filtered by make, model,
                // years, submodel and variant.
                if (!string.IsNullOrWhiteSpace(_selectedVariant))
                    PopulateEngines(null, null);
                else
                {
                    this.ListOfEngines.Clear();
                    OnPropertyChanged("ListOfEngines");
                }

                this.SelectedEngine = null;
            }
        }

        private MyObservableCollection<string> _listOfEngines;
        public MyObservableCollection<string> ListOfEngines
        {
            get
            {
                return _listOfEngines;
            }
            set
            {
                _listOfEngines = value;
                OnPropertyChanged("ListOfEngines");
            }
        }

        private string _selectedEngine;
        public string SelectedEngine
        {
            get
            {
                return _selectedEngine;
            }
            set
            {
                _selectedEngine = value;
                OnPropertyChanged("SelectedEngine");
            }
        }

        #endregion

        #endregion

        public ListingCompatibilitiesAUCarsAndTrucksViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            // The header carries the vehicle category shown for this view.
            this.Header = "Compatibilities - AU Cars & Trucks";

            // Every list starts out empty and non-null, which the selection setters rely on when
            // they call Clear.
            _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
            _listOfMakes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfModels = MyObservableCollection<string>.CreateObservableCollection();
            _listOfYears = MyObservableCollection<string>.CreateObservableCollection();
            _listOfSubmodels = MyObservableCollection<string>.CreateObservableCollection();
            _listOfVariants = MyObservableCollection<string>.CreateObservableCollection();
            _listOfEngines = MyObservableCollection<string>.CreateObservableCollection();
        }

        /// <summary>
        /// Builds the table layout for this category: seven columns named after the enum members
        /// (KType and the six hierarchy levels) plus a notes column. Columns made with only a name
        /// hold strings.
        /// </summary>
        protected override DataTable CreateCompatibilitiesDataTable()
        {
            DataTable dataTable = new DataTable();

            DataColumn kTypeDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.KType.ToString());
            // ReadOnly columns can be filled on a new row before it is added to a table, which is
            // how MergeCompatibilities and AddKTypes set them, but their values cannot be changed
            // once the row is in the table.
            kTypeDataColumn.ReadOnly = true;
            dataTable.Columns.Add(kTypeDataColumn);

            DataColumn makeDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.Make.ToString());
            makeDataColumn.ReadOnly = true;
            dataTable.Columns.Add(makeDataColumn);

            DataColumn modelDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.Model.ToString());
            modelDataColumn.ReadOnly = true;
            dataTable.Columns.Add(modelDataColumn);

            DataColumn yearDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.Year.ToString());
            yearDataColumn.ReadOnly = true;
            dataTable.Columns.Add(yearDataColumn);

            DataColumn submodelDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.Submodel.ToString());
            submodelDataColumn.ReadOnly = true;
            dataTable.Columns.Add(submodelDataColumn);

            DataColumn variantDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.Variant.ToString());
            variantDataColumn.ReadOnly = true;
            dataTable.Columns.Add(variantDataColumn);

            DataColumn engineDataColumn = new DataColumn(Main.Helper.CompatibilityDisplayNamesEnum.Engine.ToString());
            engineDataColumn.ReadOnly = true;
            dataTable.Columns.Add(engineDataColumn);

            // Notes is the only column left editable. It is keyed by the base NOTES name and shown
            // with the caption "Notes".
            DataColumn fitmentCommentsDataColumn = new DataColumn(NOTES);
            fitmentCommentsDataColumn.Caption = "Notes";
            dataTable.Columns.Add(fitmentCommentsDataColumn);

            return dataTable;
        }
        
        /// <summary>
        /// Fills the top level. Unlike the lower levels it passes null instead of a search
        /// dictionary, so no other property constrains the makes.
        /// </summary>
        protected override void PopulateMakes(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string makePropertyName = GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make);
            this.ListOfMakes = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType, makePropertyName, null, dbConnection, dbTransaction));
        }

        /// <summary>
        /// Distinct models for the chosen make. The dictionary maps a database property name to the
        /// allowed values for that property.
        /// </summary>
        private void PopulateModels(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string modelPropertyName = GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Model);

            Dictionary<string, List<string>> searchQuery = new Dictionary<string, List<string>>();
            List<string> searchTermsForMake = new List<string>();
            searchTermsForMake.Add(this.SelectedMake);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make), searchTermsForMake);

            this.ListOfModels = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType, modelPropertyName, searchQuery, dbConnection, dbTransaction));
        }

        /// <summary>
        /// Distinct years for the chosen make and model. Afterwards the first returned year is
        /// preselected.
        /// </summary>
        private void PopulateYears(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string yearPropertyName = GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Year);

            Dictionary<string, List<string>> searchQuery = new Dictionary<string, List<string>>();
            List<string> searchTermsForMake = new List<string>();
            searchTermsForMake.Add(this.SelectedMake);
            List<string> searchTermsForModel = new List<string>();
            searchTermsForModel.Add(this.SelectedModel);

            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make), searchTermsForMake);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Model), searchTermsForModel);

            this.ListOfYears = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType, yearPropertyName, searchQuery, dbConnection, dbTransaction));

            // SelectedYears is changed in place here, so its setter does not run and submodels are
            // not loaded from this step. When the query returns no years, the selection stays
            // empty.
            this.SelectedYears.Clear();
            if (this.ListOfYears.Count > 0)
                this.SelectedYears.Add(ListOfYears[0]);

        }

        /// <summary>
        /// Distinct submodels for make, model and every selected year. The year entry uses the
        /// whole selected list, not a single term.
        /// </summary>
        private void PopulateSubmodels(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string submodelPropertyName = GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Submodel);
            
            Dictionary<string, List<string>> searchQuery = new Dictionary<string, List<string>>();
            List<string> searchTermsForMake = new List<string>();
            searchTermsForMake.Add(this.SelectedMake);
            List<string> searchTermsForModel = new List<string>();
            searchTermsForModel.Add(this.SelectedModel);

            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make), searchTermsForMake);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Model), searchTermsForModel);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Year), this.SelectedYears.AsList());

            this.ListOfSubmodels = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType, submodelPropertyName, searchQuery, dbConnection, dbTransaction));
            // "All" is put ahead of the query results. AddCompatibilitiesToCurrentSet reads this
            // entry, in any letter case, as "do not filter on submodel".
            this.ListOfSubmodels.Insert(0, "All");

        }

        /// <summary>
        /// Distinct variants, filtered by make, model, all selected years and the chosen submodel.
        /// </summary>
        private void PopulateVariants(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string variantPropertyName = GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Variant);

            Dictionary<string, List<string>> searchQuery = new Dictionary<string, List<string>>();
            List<string> searchTermsForMake = new List<string>();
            searchTermsForMake.Add(this.SelectedMake);
            List<string> searchTermsForModel = new List<string>();
            searchTermsForModel.Add(this.SelectedModel);
            List<string> searchTermsForSubmodel = new List<string>();
            // The submodel is passed as it is, so choosing "All" sends the literal "All" as the
            // submodel term for this list.
            searchTermsForSubmodel.Add(this.SelectedSubmodel);

            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make), searchTermsForMake);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Model), searchTermsForModel);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Year), this.SelectedYears.AsList());
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Submodel), searchTermsForSubmodel);

            this.ListOfVariants = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType, variantPropertyName, searchQuery, dbConnection, dbTransaction));
            this.ListOfVariants.Insert(0, "All");

        }

        /// <summary>
        /// Distinct engines. The filter adds the chosen variant to the variant filters.
        /// </summary>
        private void PopulateEngines(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string enginePropertyName = GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Engine);

            Dictionary<string, List<string>> searchQuery = new Dictionary<string, List<string>>();
            List<string> searchTermsForMake = new List<string>();
            searchTermsForMake.Add(this.SelectedMake);
            List<string> searchTermsForModel = new List<string>();
            searchTermsForModel.Add(this.SelectedModel);
            List<string> searchTermsForSubmodel = new List<string>();
            searchTermsForSubmodel.Add(this.SelectedSubmodel);
            List<string> searchTermsForVariant = new List<string>();
            searchTermsForVariant.Add(this.SelectedVariant);

            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make), searchTermsForMake);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Model), searchTermsForModel);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Year), this.SelectedYears.AsList());
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Submodel), searchTermsForSubmodel);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Variant), searchTermsForVariant);

            this.ListOfEngines = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(_siteCode, CompatibleVehicleType, enginePropertyName, searchQuery, dbConnection, dbTransaction));
            // As with submodels and variants, "All" leads the list as the no-filter choice.
            this.ListOfEngines.Insert(0, "All");

        }

        /// <summary>
        /// Builds a search from the current choices and merges every matching compatibility into
        /// the in-use table. Make, model and the selected years are always part of the search,
        /// whatever they hold.
        /// </summary>
        internal void AddCompatibilitiesToCurrentSet()
        {
            DataTable dtCompatibilities = null;

            Dictionary<string, List<string>> searchQuery = new Dictionary<string, List<string>>();
            List<string> searchTermsForMake = new List<string>();
            searchTermsForMake.Add(this.SelectedMake);
            List<string> searchTermsForModel = new List<string>();
            searchTermsForModel.Add(this.SelectedModel);

            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Make), searchTermsForMake);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Model), searchTermsForModel);
            searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Year), this.SelectedYears.AsList());

            // Each deeper filter applies only when every level above it has a concrete value. For
            // example, with Submodel "All" and a specific Variant, the variant check is never
            // reached, so the search covers every submodel, variant and engine of that make, model
            // and years.
            if (!string.IsNullOrWhiteSpace(this.SelectedSubmodel) && !this.SelectedSubmodel.Equals("All", StringComparison.InvariantCultureIgnoreCase))
            {
                List<string> searchTermsForSubmodel = new List<string>();
                searchTermsForSubmodel.Add(this.SelectedSubmodel);
                searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Submodel), searchTermsForSubmodel);

                // A blank or "All" variant stops the narrowing here, so all engines under the
                // chosen submodel match.
                if (!string.IsNullOrWhiteSpace(this.SelectedVariant) && !this.SelectedVariant.Equals("All", StringComparison.InvariantCultureIgnoreCase))
                {
                    List<string> searchTermsForVariant = new List<string>();
                    searchTermsForVariant.Add(this.SelectedVariant);
                    searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Variant), searchTermsForVariant);


                    // Only a concrete engine narrows the search to one engine.
                    if (!string.IsNullOrWhiteSpace(this.SelectedEngine) && !this.SelectedEngine.Equals("All", StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<string> searchTermsForEngine = new List<string>();
                        searchTermsForEngine.Add(this.SelectedEngine);
                        searchQuery.Add(GetPropertyNameAsUsedInDb(Main.Helper.CompatibilityDisplayNamesEnum.Engine), searchTermsForEngine);
                    }
                }
            }

            // The fetch runs outside any caller's connection or transaction.
            dtCompatibilities = BaseViewModel.DbManager.GetAlleBayCompatibilitySearchValues(_siteCode, CompatibleVehicleType, searchQuery, null, null);

            // A null result adds nothing and raises no change notifications.
            if (dtCompatibilities != null)
            {
                MergeCompatibilities(dtCompatibilities);
            }
        }
        
        /// <summary>
        /// Appends only new compatibilities. Each row is reduced to a key of its six hierarchy
        /// values in the order Make, Model, Year, Submodel, Variant, Engine, each followed by "||".
        /// </summary>
        protected override void MergeCompatibilities(DataTable dtCompatibilities)
        {
            // One set holds both in-use and removed keys, so an incoming row matching either kind
            // is skipped. A removed compatibility therefore does not come back through a new
            // search.
            HashSet<string> hashedCompatibilitiesInUse = new HashSet<string>();

            foreach (DataRow drCompatibility in _compatibilitiesInUse.Rows)
            {
                StringBuilder sb = new StringBuilder();
                // Casting with as string gives null for DBNull or non-string cells, and appending
                // null adds nothing. Missing and empty values therefore produce the same key; a
                // KType-only row, for example, becomes "||||||||||||".
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Submodel.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Variant.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Engine.ToString()] as string);
                sb.Append("||");
                hashedCompatibilitiesInUse.Add(sb.ToString());
            }

            // Removed rows are keyed the same way as in-use rows so their keys can be compared
            // with incoming ones.
            foreach (DataRow drCompatibility in _compatibilitiesRemoved.Rows)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Submodel.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Variant.ToString()] as string);
                sb.Append("||");
                sb.Append(drCompatibility[Main.Helper.CompatibilityDisplayNamesEnum.Engine.ToString()] as string);
                sb.Append("||");


                hashedCompatibilitiesInUse.Add(sb.ToString());
            }

            // Incoming rows use generic PropertyValue columns. The key is built in the same order
            // as above: PropertyValue2 is make, 3 is model, 1 is year, then 4, 5 and 6 are
            // submodel, variant and engine.
            foreach (DataRow drCompatibility in dtCompatibilities.Rows)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(drCompatibility["PropertyValue2"] as string);
                sb.Append("||");
                sb.Append(drCompatibility["PropertyValue3"] as string);
                sb.Append("||");
                sb.Append(drCompatibility["PropertyValue1"] as string);
                sb.Append("||");
                sb.Append(drCompatibility["PropertyValue4"] as string);
                sb.Append("||");
                sb.Append(drCompatibility["PropertyValue5"] as string);
                sb.Append("||");
                sb.Append(drCompatibility["PropertyValue6"] as string);
                sb.Append("||");

                // Rows already in use, already removed, or already taken earlier in this same
                // result are skipped.
                if (hashedCompatibilitiesInUse.Contains(sb.ToString()))
                    continue;

                // Recording the key here also drops duplicates within dtCompatibilities, so two
                // identical incoming rows add one row.
                hashedCompatibilitiesInUse.Add(sb.ToString());

                // The read-only hierarchy columns are filled before Rows.Add, which ReadOnly
                // columns allow.
                DataRow newRow = _compatibilitiesInUse.NewRow();
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.Make.ToString()] = drCompatibility["PropertyValue2"];
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.Model.ToString()] = drCompatibility["PropertyValue3"];
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.Year.ToString()] = drCompatibility["PropertyValue1"];
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.Submodel.ToString()] = drCompatibility["PropertyValue4"];
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.Variant.ToString()] = drCompatibility["PropertyValue5"];
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.Engine.ToString()] = drCompatibility["PropertyValue6"];
                // New rows start with empty notes and a CompatibilityID of 0.
                newRow[NOTES] = string.Empty;
                newRow[Main.Helper.CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                newRow.EndEdit();
                _compatibilitiesInUse.Rows.Add(newRow);
            }

            // The property is set to null before the two notifications are raised; bindings then
            // re-read CompatibilitiesInUse and the tab header text after the rows change.
            CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }

        /// <summary>
        /// Appends one row per KType string, with only the KType and a CompatibilityID of 0 set.
        /// There is no duplicate check, so a KType given twice adds two rows.
        /// </summary>
        internal void AddKTypes(string[] kTypes)
        {
            // Null or empty input returns before any notification is raised.
            if (kTypes == null || kTypes.Length == 0)
                return;

            foreach (string kType in kTypes)
            {
                DataRow kTypeRow = _compatibilitiesInUse.NewRow();
                kTypeRow[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                kTypeRow[CompatibilityDisplayNamesEnum.KType.ToString()] = kType;
                _compatibilitiesInUse.Rows.Add(kTypeRow);
            }

            // The rows are added in place, so these notifications let bindings refresh the in-use
            // list and its tab header.
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }
    }
}
