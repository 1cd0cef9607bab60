/*
 * Drives a cascading US boat compatibility picker in which make, engine type, years, engine and
 * model each narrow the next list. Each selection setter stores its value, refills the next list
 * from DbManager using _siteCode and CompatibleVehicleType from the base class, and resets the
 * selections below it, so the chain is filled top-down. Once the setters have run, the engine and
 * model lists hold an "All" entry at index 0, and the setters rely on this when they select the
 * first item. AddCompatibilitiesToCurrentSet turns the current picks into a compatibility table
 * and hands it to MergeCompatibilities.
 */
using System;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ListingCompatibilitiesUSBoatsViewModel : ListingCompatibilitiesBaseViewModel
    {
        /// <summary>
        /// Both commands are created on the first read of their properties and then reused.
        /// </summary>
        RelayCommand _addCompatibilitiesCommand, _clearAllCompatibilitiesCommand;

        public ListingCompatibilitiesUSBoatsViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - US Boats";

            // All five lists exist before any setter runs, because the setters call Clear and Add
            // on them directly.
            _listOfMakes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfEngineTypes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfYears = MyObservableCollection<string>.CreateObservableCollection();
            _listOfEngines = MyObservableCollection<string>.CreateObservableCollection();
            _listOfModels = MyObservableCollection<string>.CreateObservableCollection();
        }

        public RelayCommand AddCompatibilitiesCommand
        {
            get
            {
                if (_addCompatibilitiesCommand == null)
                {
                    _addCompatibilitiesCommand = new RelayCommand((param) => this.AddCompatibilitiesToCurrentSet());
                }

                return _addCompatibilitiesCommand;
            }
            set { }
        }

        public RelayCommand ClearAllCompatibilitiesCommand
        {
            get
            {
                if (_clearAllCompatibilitiesCommand == null)
                {
                    _clearAllCompatibilitiesCommand = new RelayCommand((param) => this.ClearAllCompatibilities());
                }

                return _clearAllCompatibilitiesCommand;
            }
            set { }
        }


        MyObservableCollection<string> _listOfMakes;
        public MyObservableCollection<string> ListOfMakes
        {
            get { return _listOfMakes; }
            set
            {
                _listOfMakes = value;
                this.OnPropertyChanged("ListOfMakes");
            }
        }

        /// <summary>
        /// Resets everything below the make: engine types are reloaded for the new make, while
        /// years, year picks, engines and models are emptied or reduced to "All".
        /// </summary>
        string _selectedMake;
        public string SelectedMake
        {
            get { return _selectedMake; }
            set
            {
                _selectedMake = value;
                this.OnPropertyChanged("SelectedMake");

                // The field is written first because PopulateEngineTypes reads SelectedMake for
                // its query. Setting SelectedEngineType to null runs that setter, which skips the
                // year query because the engine type is blank.
                PopulateEngineTypes(null, null);
                SelectedEngineType = null;

                // The year list is cleared in place, so the change notification is raised by hand
                // for bindings.
                ListOfYears.Clear();
                OnPropertyChanged("ListOfYears");

                // Clearing in place does not run the SelectedYears setter, so engines and models
                // are reset explicitly below.
                SelectedYears.Clear();

                ListOfEngines.Clear();
                ListOfEngines.Add("All");
                OnPropertyChanged("ListOfEngines");
                // Assigning the engine runs its setter, which already reduces models to "All"; the
                // model lines after it repeat that reset.
                SelectedEngine = ListOfEngines[0];

                ListOfModels.Clear();
                ListOfModels.Add("All");
                OnPropertyChanged("ListOfModels");
                SelectedModel = ListOfModels[0];
            }
        }

        MyObservableCollection<string> _listOfEngineTypes;
        public MyObservableCollection<string> ListOfEngineTypes
        {
            get { return _listOfEngineTypes; }
            set
            {
                _listOfEngineTypes = value;
                this.OnPropertyChanged("ListOfEngineTypes");
            }
        }

        string _selectedEngineType;
        public string SelectedEngineType
        {
            get { return _selectedEngineType; }
            set
            {
                _selectedEngineType = value;
                this.OnPropertyChanged("SelectedEngineType");

                // PopulateYears refills the years and selects the first one in place, which does
                // not pass through the SelectedYears setter, so engines are reset to "All" here
                // rather than queried.
                PopulateYears(null, null);

                ListOfEngines.Clear();
                ListOfEngines.Add("All");
                OnPropertyChanged("ListOfEngines");
                SelectedEngine = ListOfEngines[0];

                ListOfModels.Clear();
                ListOfModels.Add("All");
                OnPropertyChanged("ListOfModels");
                SelectedModel = ListOfModels[0];
            }
        }

        MyObservableCollection<string> _listOfYears;
        public MyObservableCollection<string> ListOfYears
        {
            get { return _listOfYears; }
            set
            {
                _listOfYears = value;
                this.OnPropertyChanged("ListOfYears");
            }
        }

        /// <summary>
        /// Set at declaration so the make and engine type setters can clear it before any years
        /// have been loaded.
        /// </summary>
        MyObservableCollection<string> _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
        public MyObservableCollection<string> SelectedYears
        {
            get { return _selectedYears; }
            set
            {
                _selectedYears = value;
                this.OnPropertyChanged("SelectedYears");

                // Runs only when the whole collection is assigned; in-place Clear or Add calls
                // elsewhere bypass this setter. A null or empty assignment leaves engines at
                // "All".
                if (_selectedYears != null && _selectedYears.Count > 0)
                {
                    PopulateEngines(null, null);
                }
                else
                {
                    ListOfEngines.Clear();
                    ListOfEngines.Add("All");
                    OnPropertyChanged("ListOfEngines");
                }
                // Index 0 is "All" whether the list was queried or rebuilt just above.
                SelectedEngine = ListOfEngines[0];

                ListOfModels.Clear();
                ListOfModels.Add("All");
                OnPropertyChanged("ListOfModels");
                SelectedModel = ListOfModels[0];
            }
        }

        MyObservableCollection<string> _listOfEngines;
        public MyObservableCollection<string> ListOfEngines
        {
            get { return _listOfEngines; }
            set
            {
                _listOfEngines = value;
                this.OnPropertyChanged("ListOfEngines");
            }
        }

        string _selectedEngine;
        public string SelectedEngine
        {
            get { return _selectedEngine; }
            set
            {
                _selectedEngine = value;
                this.OnPropertyChanged("SelectedEngine");

                // A blank engine or the "All" entry means no single engine, so there is nothing to
                // narrow models by.
                if (!string.IsNullOrWhiteSpace(_selectedEngine) && !_selectedEngine.Equals("All"))
                {
                    PopulateModels(null, null);
                }
                else
                {
                    ListOfModels.Clear();
                    ListOfModels.Add("All");
                    OnPropertyChanged("ListOfModels");
                }
                SelectedModel = ListOfModels[0];
            }
        }

        MyObservableCollection<string> _listOfModels;
        public MyObservableCollection<string> ListOfModels
        {
            get { return _listOfModels; }
            set
            {
                _listOfModels = value;
                this.OnPropertyChanged("ListOfModels");
            }
        }

        string _selectedModel;
        public string SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;
                this.OnPropertyChanged("SelectedModel");
            }
        }

        /// <summary>
        /// Fills the top of the chain with the makes for the site code and vehicle type.
        /// </summary>
        protected override void PopulateMakes(System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            this.ListOfMakes = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllMakesForUSBoats(_siteCode, this.CompatibleVehicleType, dbConnection, dbTransaction));
        }

        /// <summary>
        /// There is no guard on SelectedMake, so the query runs with whatever make is set, null
        /// included; like the other fill methods here it passes a null connection and transaction.
        /// </summary>
        void PopulateEngineTypes(System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            ListOfEngineTypes = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllEngineTypesForMake(_siteCode, CompatibleVehicleType, SelectedMake, dbConnection, dbTransaction));
        }

        void PopulateYears(System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            // Without an engine type there is no year query, and the existing year list is left as
            // it was.
            if (string.IsNullOrWhiteSpace(SelectedEngineType))
                return;

            ListOfYears = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllYearsForMakeAndEngineType(_siteCode, CompatibleVehicleType, SelectedMake, SelectedEngineType, dbConnection, dbTransaction));

            // The year selection is changed in place, so no SelectedYears property change is
            // raised by this step.
            SelectedYears.Clear();
            // An empty year result leaves nothing selected.
            if (ListOfYears.Count > 0)
                SelectedYears.Add(ListOfYears[0]);
        }

        void PopulateEngines(System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            if (SelectedYears == null || SelectedYears.Count == 0)
                return;

            // The selected years go in as one list, so two picked years give a single engine list
            // that covers both.
            ListOfEngines = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllEnginesForMakeEngineTypeAndYears(_siteCode, this.CompatibleVehicleType, SelectedMake, SelectedEngineType, SelectedYears.AsList(), dbConnection, dbTransaction));
            // "All" is put ahead of the queried engines so the setters can select index 0 even
            // when the query returns nothing.
            ListOfEngines.Insert(0, "All");
        }

        void PopulateModels(System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            // The same guard as the engine setter, so models are queried only for one real engine.
            if (string.IsNullOrWhiteSpace(this.SelectedEngine) || SelectedEngine.Equals("All"))
                return;

            ListOfModels = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetAllModelsForMakeEngineTypeYearsAndEngine(_siteCode, this.CompatibleVehicleType, SelectedMake, SelectedEngineType, SelectedYears.AsList(), SelectedEngine, dbConnection, dbTransaction));
            // Keeps "All" at index 0 for the setters that select the first model.
            ListOfModels.Insert(0, "All");
        }

        /// <summary>
        /// Adds the Compatibilities from SelectedMake/SelectedEngineType/SelectedYears to CurrentSetCompatibilities
        /// </summary>
        internal void AddCompatibilitiesToCurrentSet()
        {
            // The query grows with the picks: a blank or "All" engine queries by make, engine type
            // and years; a real engine with model "All" adds the engine; a real engine and a real
            // model add both. For example, engine "All" uses the first overload even if a model
            // string is set.
            System.Data.DataTable newCompatibilities = null;
            if (string.IsNullOrWhiteSpace(SelectedEngine) || SelectedEngine.Equals("All"))
            {
                newCompatibilities = DbManager.GetAlleBayCompatibilitySearchValuesForUSBoats(_siteCode, this.CompatibleVehicleType, _selectedMake, _selectedEngineType, _selectedYears.AsList(), null, null);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(SelectedModel) || SelectedModel.Equals("All"))
                {
                    newCompatibilities = DbManager.GetAlleBayCompatibilitySearchValuesForUSBoats(_siteCode, this.CompatibleVehicleType, _selectedMake, _selectedEngineType, _selectedYears.AsList(), _selectedEngine, null, null);
                }
                else
                {
                    newCompatibilities = DbManager.GetAlleBayCompatibilitySearchValuesForUSBoats(_siteCode, this.CompatibleVehicleType, _selectedMake, _selectedEngineType, _selectedYears.AsList(), _selectedEngine, _selectedModel, null, null);
                }
            }

            // When DbManager returns null, nothing is merged.
            if (newCompatibilities != null)
            {
                this.MergeCompatibilities(newCompatibilities);
            }
        }
    }
}
