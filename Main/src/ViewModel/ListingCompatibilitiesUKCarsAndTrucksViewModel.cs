/*
 * Drives a cascading vehicle picker for UK cars and trucks, where each chosen level narrows the
 * options of the next: make, model, variant, body style, type, years and engine. Each option list
 * is filled by DbManager from this site code and vehicle type, filtered by every selection above
 * it. Each selection setter refills the next list and then sets the next selection to null, so one
 * change runs down through the setters below it and resets every deeper level. The add command
 * turns the current selections into a filter set, fetches the matching compatibility rows and
 * merges them into the shared _compatibilitiesInUse table, skipping any combination already listed
 * or marked removed. K-type values can also be appended straight to that table as rows of their
 * own.
 */
using Common;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Main.ViewModel
{
    /// <summary>
    /// Holds one option list and one selection per level. Option lists are replaced through their
    /// setters so bound views get a change notice, while SelectedYears is usually edited in place.
    /// </summary>
    public class ListingCompatibilitiesUKCarsAndTrucksViewModel : ListingCompatibilitiesBaseViewModel
    {
        private RelayCommand _addCompatibilitiesCommand;
        public RelayCommand AddCompatibilitiesCommand
        {
            get
            {
                // Created on first read and cached, so every binding to this property shares one
                // command instance.
                if (_addCompatibilitiesCommand == null)
                {
                    // The handler ignores the command parameter and reads the current selections
                    // from this view model.
                    _addCompatibilitiesCommand = new RelayCommand(param => this.AddCompatibilitiesToCurrentSet(), false);
                }
                return _addCompatibilitiesCommand;
            }
        }

        private RelayCommand _clearAllCompatibilitiesCommand;
        public RelayCommand ClearAllCompatibilitiesCommand
        {
            get
            {
                if (_clearAllCompatibilitiesCommand == null)
                {
                    // The handler ignores the command parameter, like the add command.
                    _clearAllCompatibilitiesCommand = new RelayCommand(param => this.ClearAllCompatibilities(), false);
                }
                return _clearAllCompatibilitiesCommand;
            }
        }

        private MyObservableCollection<string> _listOfMakes;
        public MyObservableCollection<string> ListOfMakes
        {
            get { return _listOfMakes; }
            set
            {
                _listOfMakes = value;
                OnPropertyChanged("ListOfMakes");
            }
        }

        private string _selectedMake;
        public string SelectedMake
        {
            get { return _selectedMake; }
            // Order matters: the new make is stored before PopulateModels reads it, and the model
            // is reset only afterwards.
            set
            {
                _selectedMake = value;
                OnPropertyChanged("SelectedMake");
                // Runs even when the make is set to null or blank, so the model list is then
                // queried with that value as its make filter.
                PopulateModels(null, null);
                // Resetting the model goes through SelectedModel's setter, which clears the
                // variant list and nulls SelectedVariant. The same happens in turn for body styles
                // and types, and ends with the years list emptied.
                this.SelectedModel = null;
            }
        }

        private MyObservableCollection<string> _listOfModels;
        public MyObservableCollection<string> ListOfModels
        {
            get { return _listOfModels; }
            set
            {
                _listOfModels = value;
                OnPropertyChanged("ListOfModels");
            }
        }

        private string _selectedModel;
        public string SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;
                OnPropertyChanged("SelectedModel");
                // A null or whitespace model counts as no selection: the variant list is emptied
                // instead of queried.
                if (!string.IsNullOrWhiteSpace(_selectedModel))
                {
                    PopulateVariants(null, null);
                }
                else
                {
                    // Cleared in place and then announced, so views bound to the existing
                    // collection also refresh.
                    this.ListOfVariants.Clear();
                    this.OnPropertyChanged("ListOfVariants");
                }
                // Any change of model invalidates the variant chosen under the old model, so it is
                // reset even when the new model is the same value.
                this.SelectedVariant = null;
            }
        }

        private MyObservableCollection<string> _listOfVariants;
        public MyObservableCollection<string> ListOfVariants
        {
            get { return _listOfVariants; }
            set
            {
                _listOfVariants = value;
                this.OnPropertyChanged("ListOfVariants");
            }
        }

        private string _selectedVariant;
        public string SelectedVariant
        {
            get { return _selectedVariant; }
            set
            {
                _selectedVariant = value;
                this.OnPropertyChanged("SelectedVariant");
                // Same pattern as SelectedModel: a real variant loads its body styles, and a blank
                // one empties that list.
                if (!string.IsNullOrWhiteSpace(_selectedVariant))
                {
                    PopulateBodystyles(null, null);
                }
                else
                {
                    this.ListOfBodystyles.Clear();
                    this.OnPropertyChanged("ListOfBodystyles");
                }
                this.SelectedBodystyle = null;
            }
        }

        private MyObservableCollection<string> _listOfBodystyles;
        public MyObservableCollection<string> ListOfBodystyles
        {
            get { return _listOfBodystyles; }
            set
            {
                _listOfBodystyles = value;
                this.OnPropertyChanged("ListOfBodystyles");
            }
        }

        private string _selectedBodystyle;
        public string SelectedBodystyle
        {
            get { return _selectedBodystyle; }
            set
            {
                _selectedBodystyle = value;
                this.OnPropertyChanged("SelectedBodystyle");
                // A real body style loads the types that match make, model, variant and body style
                // together.
                if (!string.IsNullOrWhiteSpace(_selectedBodystyle))
                {
                    PopulateTypes(null, null);
                }
                else
                {
                    this.ListOfTypes.Clear();
                    this.OnPropertyChanged("ListOfTypes");
                }
                this.SelectedType = null;
            }
        }

        private MyObservableCollection<string> _listOfTypes;
        public MyObservableCollection<string> ListOfTypes
        {
            get { return _listOfTypes; }
            set
            {
                _listOfTypes = value;
                this.OnPropertyChanged("ListOfTypes");
            }
        }

        private string _selectedType;
        public string SelectedType
        {
            get { return _selectedType; }
            set
            {
                // Years are loaded for a real type. The year selection is then cleared in place,
                // which does not go through the SelectedYears setter, so ListOfEngines and
                // SelectedEngine keep their previous contents here.
                _selectedType = value;
                this.OnPropertyChanged("SelectedType");
                if (!string.IsNullOrWhiteSpace(_selectedType))
                {
                    PopulateYears(null, null);
                }
                else
                {
                    this.ListOfYears.Clear();
                    this.OnPropertyChanged("ListOfYears");
                }
                this.SelectedYears.Clear();
            }
        }

        private MyObservableCollection<string> _listOfYears;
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
        /// Created at the field, not in the constructor, so it exists from the start and the
        /// in-place Clear in SelectedType's setter has a collection to work on.
        /// </summary>
        private MyObservableCollection<string> _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
        public MyObservableCollection<string> SelectedYears
        {
            get { return _selectedYears; }
            set
            {
                _selectedYears = value;
                this.OnPropertyChanged("SelectedYears");
                // Only null counts as no selection. An empty collection still calls
                // PopulateEngines, which then passes an empty list as the year filter.
                if (_selectedYears != null)
                {
                    PopulateEngines(null, null);
                }
                else
                {
                    this.ListOfEngines.Clear();
                    this.OnPropertyChanged("ListOfEngines");
                }
                // Assigning a new year set always drops the chosen engine, since the engine list
                // was just rebuilt.
                this.SelectedEngine = null;
            }
        }

        private MyObservableCollection<string> _listOfEngines;
        public MyObservableCollection<string> ListOfEngines
        {
            get { return _listOfEngines; }
            set
            {
                _listOfEngines = value;
                this.OnPropertyChanged("ListOfEngines");
            }
        }

        private string _selectedEngine;
        public string SelectedEngine
        {
            get { return _selectedEngine; }
            set
            {
                _selectedEngine = value;
                this.OnPropertyChanged("SelectedEngine");
            }
        }

        /// <summary>
        /// Every option list starts empty rather than null, because the setters call Clear on them
        /// and AddCompatibilitiesToCurrentSet reads them before any query has run.
        /// </summary>
        public ListingCompatibilitiesUKCarsAndTrucksViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - UK Cars & Trucks";

            _listOfMakes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfModels = MyObservableCollection<string>.CreateObservableCollection();
            _listOfVariants = MyObservableCollection<string>.CreateObservableCollection();
            _listOfBodystyles = MyObservableCollection<string>.CreateObservableCollection();
            _listOfTypes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfYears = MyObservableCollection<string>.CreateObservableCollection();
            _listOfEngines = MyObservableCollection<string>.CreateObservableCollection();
        }

        /// <summary>
        /// Builds the grid table's columns: KType, the seven vehicle fields in picker order, and
        /// Notes.
        /// </summary>
        protected override DataTable CreateCompatibilitiesDataTable()
        {
            DataTable dtCompatibilities = new DataTable();

            // Each key column is named by its enum value's ToString, the same names
            // MergeCompatibilities and AddKTypes write through. Marking these columns read-only
            // leaves Notes as the only editable column of those created here.
            DataColumn kType = new DataColumn(CompatibilityDisplayNamesEnum.KType.ToString());
            kType.ReadOnly = true;
            dtCompatibilities.Columns.Add(kType);

            DataColumn make = new DataColumn(CompatibilityDisplayNamesEnum.Make.ToString());
            make.ReadOnly = true;
            dtCompatibilities.Columns.Add(make);

            DataColumn model = new DataColumn(CompatibilityDisplayNamesEnum.Model.ToString());
            model.ReadOnly = true;
            dtCompatibilities.Columns.Add(model);

            DataColumn variant = new DataColumn(CompatibilityDisplayNamesEnum.Variant.ToString());
            variant.ReadOnly = true;
            dtCompatibilities.Columns.Add(variant);

            DataColumn bodyStyle = new DataColumn(CompatibilityDisplayNamesEnum.Bodystyle.ToString());
            bodyStyle.ReadOnly = true;
            dtCompatibilities.Columns.Add(bodyStyle);

            DataColumn type = new DataColumn(CompatibilityDisplayNamesEnum.Type.ToString());
            type.ReadOnly = true;
            dtCompatibilities.Columns.Add(type);

            DataColumn year = new DataColumn(CompatibilityDisplayNamesEnum.Year.ToString());
            year.ReadOnly = true;
            dtCompatibilities.Columns.Add(year);

            DataColumn engine = new DataColumn(CompatibilityDisplayNamesEnum.Engine.ToString());
            engine.ReadOnly = true;
            dtCompatibilities.Columns.Add(engine);

            // The notes column goes by NOTES, the name the base class and the listing save read.
            DataColumn notes = new DataColumn(NOTES);
            notes.Caption = "Notes";
            dtCompatibilities.Columns.Add(notes);

            return dtCompatibilities;
        }

        /// <summary>
        /// No filters are passed, so this yields every distinct make for the current site code and
        /// vehicle type.
        /// </summary>
        protected override void PopulateMakes(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make);
            this.ListOfMakes = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, null, dbConnection, dbTransaction));
        }

        /// <summary>
        /// A filter maps a database property name to the list of values it accepts. Each Populate
        /// method adds one key per selection above its level, each key only once, so Dictionary.Add
        /// never sees a duplicate.
        /// </summary>
        private void PopulateModels(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model);
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            this.ListOfModels = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, filters, dbConnection, dbTransaction));
        }

        private void PopulateVariants(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Variants are narrowed by both make and model. The selections are read at call time,
            // so the setters must store their value before calling this.
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Variant);
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            List<string> selectedModel = new List<string>();
            selectedModel.Add(this.SelectedModel);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model), selectedModel);
            this.ListOfVariants = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, filters, dbConnection, dbTransaction));
        }

        private void PopulateBodystyles(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Adds variant to the make and model filters, so body styles come only from rows
            // matching all three values.
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Bodystyle);
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            List<string> selectedModel = new List<string>();
            selectedModel.Add(this.SelectedModel);
            List<string> selectedVariant = new List<string>();
            selectedVariant.Add(this.SelectedVariant);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model), selectedModel);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Variant), selectedVariant);
            this.ListOfBodystyles = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, filters, dbConnection, dbTransaction));
        }

        private void PopulateTypes(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Four filters here, one for each level from make down to body style.
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Type);
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            List<string> selectedModel = new List<string>();
            selectedModel.Add(this.SelectedModel);
            List<string> selectedVariant = new List<string>();
            selectedVariant.Add(this.SelectedVariant);
            List<string> selectedBodystyle = new List<string>();
            selectedBodystyle.Add(this.SelectedBodystyle);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model), selectedModel);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Variant), selectedVariant);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Bodystyle), selectedBodystyle);
            this.ListOfTypes = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, filters, dbConnection, dbTransaction));
        }

        private void PopulateYears(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Filters on all five single-value selections; years are the first level that allows
            // more than one chosen value.
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Year);
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            List<string> selectedModel = new List<string>();
            selectedModel.Add(this.SelectedModel);
            List<string> selectedVariant = new List<string>();
            selectedVariant.Add(this.SelectedVariant);
            List<string> selectedBodystyle = new List<string>();
            selectedBodystyle.Add(this.SelectedBodystyle);
            List<string> selectedType = new List<string>();
            selectedType.Add(this.SelectedType);

            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model), selectedModel);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Variant), selectedVariant);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Bodystyle), selectedBodystyle);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Type), selectedType);
            this.ListOfYears = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, filters, dbConnection, dbTransaction));
            // The selection is edited in place, first emptied, then given the first year returned.
            // For example, a result of A then B leaves SelectedYears holding only A, and an empty
            // result leaves it empty.
            this.SelectedYears.Clear();
            if (this.ListOfYears.Count > 0)
                this.SelectedYears.Add(this.ListOfYears[0]);
        }

        private void PopulateEngines(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Unlike the levels above, the year filter is the whole SelectedYears list, so engines
            // for several chosen years come back in one query.
            string pName = GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Engine);
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            List<string> selectedModel = new List<string>();
            selectedModel.Add(this.SelectedModel);
            List<string> selectedVariant = new List<string>();
            selectedVariant.Add(this.SelectedVariant);
            List<string> selectedBodystyle = new List<string>();
            selectedBodystyle.Add(this.SelectedBodystyle);
            List<string> selectedType = new List<string>();
            selectedType.Add(this.SelectedType);

            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model), selectedModel);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Variant), selectedVariant);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Bodystyle), selectedBodystyle);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Type), selectedType);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Year), this.SelectedYears.AsList());
            this.ListOfEngines = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetDistincteBayCompatibilitySearchValuesForProperty(this._siteCode, this.CompatibleVehicleType, pName, filters, dbConnection, dbTransaction));
            // Placed at index 0, ahead of the queried engines. AddCompatibilitiesToCurrentSet
            // treats the value All, in any letter case, as no engine filter.
            this.ListOfEngines.Insert(0, "All");
        }

        /// <summary>
        /// Builds filters from the selections, top level first, and adds each deeper filter only
        /// while every level above it holds a specific value. It then fetches all matching
        /// compatibility rows and merges them.
        /// </summary>
        internal void AddCompatibilitiesToCurrentSet()
        {
            // Make and model are the minimum. Without either, an error message is set and nothing
            // is queried or merged.
            if (string.IsNullOrWhiteSpace(SelectedMake))
            {
                this.Message = new ErrorMessageType("Please select a Make");
                return;
            }

            if (string.IsNullOrWhiteSpace(SelectedModel))
            {
                this.Message = new ErrorMessageType("Please select a Model");
                return;
            }

            DataTable dtResults = null;
            Dictionary<string, List<string>> filters = new Dictionary<string, List<string>>();
            List<string> selectedMake = new List<string>();
            selectedMake.Add(this.SelectedMake);
            List<string> selectedModel = new List<string>();
            selectedModel.Add(this.SelectedModel);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Make), selectedMake);
            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Model), selectedModel);
            // A blank variant or All stops the chain, and every lower selection is ignored even if
            // set. For example, with make M, model N, variant All and body style B, only the make
            // and model filters are sent, so every variant and body style of M and N is returned.
            if (!string.IsNullOrWhiteSpace(SelectedVariant) && !SelectedVariant.Equals("All", StringComparison.InvariantCultureIgnoreCase))
            {
                List<string> selectedVariant = new List<string>();
                selectedVariant.Add(this.SelectedVariant);
                filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Variant), selectedVariant);
                if (!string.IsNullOrWhiteSpace(SelectedBodystyle) && !SelectedBodystyle.Equals("All", StringComparison.InvariantCultureIgnoreCase))
                {
                    List<string> selectedBodystyle = new List<string>();
                    selectedBodystyle.Add(this.SelectedBodystyle);
                    filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Bodystyle), selectedBodystyle);
                    if (!string.IsNullOrWhiteSpace(SelectedType) && !SelectedType.Equals("All", StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<string> selectedType = new List<string>();
                        selectedType.Add(this.SelectedType);
                        filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Type), selectedType);
                        // Years must be a non-null, non-empty collection before they filter, and
                        // only then can an engine narrow the result further.
                        if (this.SelectedYears != null && this.SelectedYears.Count > 0)
                        {
                            filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Year), SelectedYears.AsList());
                            // The All entry that PopulateEngines inserts is skipped here, so
                            // choosing it leaves every engine of the chosen years in the result.
                            if (!string.IsNullOrWhiteSpace(SelectedEngine) && !SelectedEngine.Equals("All", StringComparison.InvariantCultureIgnoreCase))
                            {
                                List<string> selectedEngine = new List<string>();
                                selectedEngine.Add(this.SelectedEngine);
                                filters.Add(GetPropertyNameAsUsedInDb(CompatibilityDisplayNamesEnum.Engine), selectedEngine);
                            }
                        }
                    }
                }
            }

            // Null connection and transaction are passed, as in the picker queries.
            dtResults = BaseViewModel.DbManager.GetAlleBayCompatibilitySearchValues(this._siteCode, this.CompatibleVehicleType, filters, null, null);
            // A null result leaves the grid as it was, with no merge and no change notice.
            if (dtResults != null)
            {
                MergeCompatibilities(dtResults);
            }
        }

        /// <summary>
        /// Adds each fetched row that is not already present, comparing rows by a text key built
        /// from the seven vehicle fields.
        /// </summary>
        protected override void MergeCompatibilities(DataTable dtCompatibilities)
        {
            //Merge compatibilities in UI
            HashSet<string> uniqueCompatibilities = new HashSet<string>();
            foreach (DataRow dRow in _compatibilitiesInUse.Rows)
            {
                // The key joins Make through Engine, each followed by two bars. A value that is
                // not a string, such as DBNull, becomes null through as string and appends
                // nothing, so DBNull and an empty string give the same key. For example, make M
                // and model N with the rest empty give M||N followed by twelve bars.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Variant.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Bodystyle.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Type.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Engine.ToString()] as string);
                sb.Append("||");
                uniqueCompatibilities.Add(sb.ToString());
            }

            //Consider compatibilities marked as removed as active compatibilities
            foreach (DataRow dRow in _compatibilitiesRemoved.Rows)
            {
                // Keys of rows the user removed are added too, so merging the same search again
                // does not bring those combinations back.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Variant.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Bodystyle.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Type.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                sb.Append("||");
                sb.Append(dRow[CompatibilityDisplayNamesEnum.Engine.ToString()] as string);
                sb.Append("||");
                uniqueCompatibilities.Add(sb.ToString());
            }

            // Fetched rows hold the seven fields as PropertyValue1 to PropertyValue7, in the same
            // order as the key parts above: Make, Model, Variant, Bodystyle, Type, Year, Engine.
            foreach (DataRow row in dtCompatibilities.Rows)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(row["PropertyValue1"] as string);
                sb.Append("||");
                sb.Append(row["PropertyValue2"] as string);
                sb.Append("||");
                sb.Append(row["PropertyValue3"] as string);
                sb.Append("||");
                sb.Append(row["PropertyValue4"] as string);
                sb.Append("||");
                sb.Append(row["PropertyValue5"] as string);
                sb.Append("||");
                sb.Append(row["PropertyValue6"] as string);
                sb.Append("||");
                sb.Append(row["PropertyValue7"] as string);
                sb.Append("||");

                // A key already in the set means the combination is listed or removed, and the row
                // is skipped.
                if (uniqueCompatibilities.Contains(sb.ToString()))
                {
                }
                else
                {
                    // The key is recorded before the row is added, so a combination that occurs
                    // twice in the fetched table is added only once.
                    uniqueCompatibilities.Add(sb.ToString());
                    DataRow newRow = _compatibilitiesInUse.NewRow();
                    newRow[CompatibilityDisplayNamesEnum.Make.ToString()] = row["PropertyValue1"];
                    newRow[CompatibilityDisplayNamesEnum.Model.ToString()] = row["PropertyValue2"];
                    newRow[CompatibilityDisplayNamesEnum.Variant.ToString()] = row["PropertyValue3"];
                    newRow[CompatibilityDisplayNamesEnum.Bodystyle.ToString()] = row["PropertyValue4"];
                    newRow[CompatibilityDisplayNamesEnum.Type.ToString()] = row["PropertyValue5"];
                    newRow[CompatibilityDisplayNamesEnum.Year.ToString()] = row["PropertyValue6"];
                    newRow[CompatibilityDisplayNamesEnum.Engine.ToString()] = row["PropertyValue7"];
                    // New rows start with empty notes and CompatibilityID 0; KType is left unset.
                    newRow[NOTES] = string.Empty;
                    newRow[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                    newRow.EndEdit();
                    _compatibilitiesInUse.Rows.Add(newRow);
                }
            }

            // CompatibilitiesInUse is set to null first. The two notices that follow make views
            // reread both the table and the tab header.
            CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }

        /// <summary>
        /// Appends one row per array entry, in array order. Each row holds only the K-type value
        /// and CompatibilityID 0, and the vehicle columns are left unset.
        /// </summary>
        internal void AddKTypes(string[] kTypes)
        {
            // A null or empty array returns at once, without raising change notices.
            if (kTypes == null || kTypes.Length == 0)
                return;

            foreach (string kType in kTypes)
            {
                DataRow dr = _compatibilitiesInUse.NewRow();
                dr[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                dr[CompatibilityDisplayNamesEnum.KType.ToString()] = kType;
                _compatibilitiesInUse.Rows.Add(dr);
            }
            // Notices are raised once after the whole batch, not once per row.
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }
    }
}
