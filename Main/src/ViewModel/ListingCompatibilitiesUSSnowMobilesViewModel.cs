/*
 * Drives a cascading make, model, year and submodel picker for snowmobile compatibilities and
 * merges the matching rows into the compatibilities table kept by the base view model. Each
 * selection setter reloads the next list from DbManager and clears everything below it, so
 * choosing a make resets model, years and submodel in turn. Several years can be selected, and
 * only assigning a new collection to the SelectedYears property loads submodels.
 * AddCompatibilitiesCommand queries search values for the current selection, and
 * MergeCompatibilities appends only rows whose key is not already in use or removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ListingCompatibilitiesUSSnowMobilesViewModel : ListingCompatibilitiesBaseViewModel
    {
        private RelayCommand _addCompatibilitiesCommand, _clearAllCompatibilitiesCommand;
        /// <summary>
        /// Only _selectedYears gets an initializer here; the other lists stay null until a Populate
        /// method first assigns them, which is why the setters check ListOfYears and
        /// ListOfSubmodels for null before clearing.
        /// </summary>
        private MyObservableCollection<string> _listOfMakes, _listOfModels, _listOfYears, _listOfSubmodels, _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
        private string _selectedMake, _selectedModel, _selectedSubmodel;
        
        public RelayCommand AddCompatibilitiesCommand
        {
            get
            {
                // Created on first access and cached, so bindings that read the property
                // repeatedly get the same command instance.
                if (_addCompatibilitiesCommand == null)
                    _addCompatibilitiesCommand = new RelayCommand((param) => AddCompatibilitiesToCurrentSet());
                return _addCompatibilitiesCommand;
            }
        }
        
        public RelayCommand ClearAllCompatibilitiesCommand
        {
            get
            {
                if (_clearAllCompatibilitiesCommand == null)
                    _clearAllCompatibilitiesCommand = new RelayCommand((param) => ClearAllCompatibilities());
                return _clearAllCompatibilitiesCommand;
            }
        }
        
        public MyObservableCollection<string> ListOfMakes
        {
            get { return _listOfMakes; }
            set
            {
                _listOfMakes = value;
                OnPropertyChanged("ListOfMakes");
            }
        }
        
        public string SelectedMake
        {
            get { return _selectedMake; }
            set
            {
                _selectedMake = value;
                OnPropertyChanged("SelectedMake");
                // Models for the new make are loaded before SelectedModel is reset. Setting
                // SelectedModel to null runs its own setter, which clears the years and submodels;
                // the steps after it clear them again and notify bindings.
                PopulateModels();
                SelectedModel = null;
                if (ListOfYears != null)
                    ListOfYears.Clear();
                OnPropertyChanged("ListOfYears");
                SelectedYears.Clear();
                if (ListOfSubmodels != null)
                    ListOfSubmodels.Clear();
                OnPropertyChanged("ListOfSubmodels");
                SelectedSubmodel = null;
            }
        }
        
        public MyObservableCollection<string> ListOfModels
        {
            get { return _listOfModels; }
            set
            {
                _listOfModels = value;
                OnPropertyChanged("ListOfModels");
            }
        }
        
        public string SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;
                OnPropertyChanged("SelectedModel");

                // A blank or null model skips the database call and just empties the year list.
                if (!String.IsNullOrWhiteSpace(_selectedModel))
                    PopulateYears();
                else
                {
                    if (ListOfYears != null)
                        ListOfYears.Clear();
                    OnPropertyChanged("ListOfYears");
                }
                // Clear works on the existing collection and does not run the SelectedYears
                // setter, so it never triggers PopulateSubmodels.
                SelectedYears.Clear();
                if (ListOfSubmodels != null)
                    ListOfSubmodels.Clear();
                OnPropertyChanged("ListOfSubmodels");
                SelectedSubmodel = null;
            }
        }
        
        public MyObservableCollection<string> ListOfYears
        {
            get { return _listOfYears; }
            set
            {
                _listOfYears = value;
                OnPropertyChanged("ListOfYears");
            }
        }
        
        public MyObservableCollection<string> SelectedYears
        {
            get { return _selectedYears; }
            set
            {
                _selectedYears = value;
                OnPropertyChanged("SelectedYears");

                // Submodels are loaded only when a whole, non-empty collection is assigned to this
                // property; calling Add or Clear on the existing collection does not reach this
                // code.
                if (_selectedYears != null && _selectedYears.Count > 0)
                    PopulateSubmodels();
                else
                {
                    if (ListOfSubmodels != null)
                        ListOfSubmodels.Clear();
                    OnPropertyChanged("ListOfSubmodels");
                }
                SelectedSubmodel = null;
            }
        }
        
        public MyObservableCollection<string> ListOfSubmodels
        {
            get { return _listOfSubmodels; }
            set
            {
                _listOfSubmodels = value;
                OnPropertyChanged("ListOfSubmodels");
            }
        }
        
        public string SelectedSubmodel
        {
            get { return _selectedSubmodel; }
            set
            {
                _selectedSubmodel = value;
                OnPropertyChanged("SelectedSubmodel");
            }
        }
        
        public ListingCompatibilitiesUSSnowMobilesViewModel(BaseViewModel owner, bool isTemplate) 
            : base(owner, isTemplate)
        {
            Header = "Compatibilities - US SnowMobiles";
        }
        
        protected override DataTable CreateCompatibilitiesDataTable()
        {
            // Make, Model, Year and Submodel are read-only so the grid cannot edit the key values.
            // Only the Notes column, named by the base NOTES constant and captioned "Notes", stays
            // editable.
            DataTable dt = new DataTable();
            DataColumn dtc = new DataColumn(CompatibilityDisplayNamesEnum.Make.ToString());
            dtc.ReadOnly = true;
            dt.Columns.Add(dtc);

            dtc = new DataColumn(CompatibilityDisplayNamesEnum.Model.ToString());
            dtc.ReadOnly = true;
            dt.Columns.Add(dtc);

            dtc = new DataColumn(CompatibilityDisplayNamesEnum.Year.ToString());
            dtc.ReadOnly = true;
            dt.Columns.Add(dtc);

            dtc = new DataColumn(CompatibilityDisplayNamesEnum.Submodel.ToString());
            dtc.ReadOnly = true;
            dt.Columns.Add(dtc);

            dtc = new DataColumn(NOTES);
            dtc.Caption = "Notes";
            dt.Columns.Add(dtc);

            return dt;
        }

        protected override void PopulateMakes(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Unlike the other loaders, this one runs on the connection and transaction passed in
            // by the base class.
            ListOfMakes = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetAllMakes(_siteCode, CompatibleVehicleType, dbConnection, dbTransaction));
        }
        
        private void PopulateModels()
        {
            ListOfModels = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetAllModelsForMake(_siteCode, CompatibleVehicleType, SelectedMake));
        }
        
        private void PopulateYears()
        {
            // Preselects the first year returned, if any.
            ListOfYears = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetAllYearsForMakeAndModel(_siteCode, CompatibleVehicleType, SelectedMake, SelectedModel));
            // The year list is replaced first, then SelectedYears is cleared and the first year is
            // added. Because this goes through the existing collection, it does not load the
            // submodel list.
            SelectedYears.Clear();
            if (ListOfYears.Count > 0)
                SelectedYears.Add(ListOfYears[0]);
        }
        
        private void PopulateSubmodels()
        {
            // All selected years are passed together in one call.
            ListOfSubmodels = MyObservableCollection<string>.CreateObservableCollection(BaseViewModel.DbManager.GetAllSubmodelsForMakeModelAndYears(_siteCode, CompatibleVehicleType, SelectedMake, SelectedModel, SelectedYears.AsList()));
        }
        
        internal void AddCompatibilitiesToCurrentSet()
        {
            DataTable dtCompatibilities = null;
            // When no submodel is chosen, the search is called without a submodel argument;
            // otherwise the chosen submodel is passed as an extra filter.
            if (String.IsNullOrWhiteSpace(SelectedSubmodel))
                dtCompatibilities = BaseViewModel.DbManager.GetAlleBayCompatibilitySearchValues(_siteCode, CompatibleVehicleType, _selectedMake, _selectedModel, _selectedYears.AsList());
            else
                dtCompatibilities = BaseViewModel.DbManager.GetAlleBayCompatibilitySearchValues(_siteCode, CompatibleVehicleType, _selectedMake, _selectedModel, _selectedYears.AsList(), _selectedSubmodel);
            // A null result from the search leaves the table unchanged.
            if (dtCompatibilities != null)
                MergeCompatibilities(dtCompatibilities);
        }

        protected override void MergeCompatibilities(DataTable dtCompatibilities)
        {
            // Builds a key per row in the form Make||Model||Year||Submodel|| so rows can be
            // compared as whole tuples. For example, make "A", model "B", year "2010" and a null
            // submodel give "A||B||2010||||", because appending a null string adds nothing.
            HashSet<string> hs = new HashSet<string>();
            foreach (DataRow row in _compatibilitiesInUse.Rows)
            {
                StringBuilder sbRow = new StringBuilder();
                sbRow.Append(row[CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                sbRow.Append("||");
                sbRow.Append(row[CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                sbRow.Append("||");
                sbRow.Append(row[CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                sbRow.Append("||");
                sbRow.Append(row[CompatibilityDisplayNamesEnum.Submodel.ToString()] as string);
                sbRow.Append("||");
                hs.Add(sbRow.ToString());
            }
            // Removed rows are added to the key set too, so a compatibility that was removed is
            // not brought back by a later search.
            foreach (DataRow removedRow in _compatibilitiesRemoved.Rows)
            {
                StringBuilder sbRow = new StringBuilder();
                sbRow.Append(removedRow[CompatibilityDisplayNamesEnum.Make.ToString()] as string);
                sbRow.Append("||");
                sbRow.Append(removedRow[CompatibilityDisplayNamesEnum.Model.ToString()] as string);
                sbRow.Append("||");
                sbRow.Append(removedRow[CompatibilityDisplayNamesEnum.Year.ToString()] as string);
                sbRow.Append("||");
                sbRow.Append(removedRow[CompatibilityDisplayNamesEnum.Submodel.ToString()] as string);
                sbRow.Append("||");
                hs.Add(sbRow.ToString());
            }
            // Incoming columns map PropertyValue2 to Make, PropertyValue3 to Model, PropertyValue1
            // to Year and PropertyValue4 to Submodel. They must be appended in that order so the
            // keys match the ones built above.
            foreach (DataRow newRow in dtCompatibilities.Rows)
            {
                StringBuilder sbRow = new StringBuilder();
                sbRow.Append(newRow["PropertyValue2"] as string);
                sbRow.Append("||");
                sbRow.Append(newRow["PropertyValue3"] as string);
                sbRow.Append("||");
                sbRow.Append(newRow["PropertyValue1"] as string);
                sbRow.Append("||");
                sbRow.Append(newRow["PropertyValue4"] as string);
                sbRow.Append("||");
                if (hs.Contains(sbRow.ToString()))
                    continue;
                // Adding the key here also drops duplicates within the incoming table itself.
                hs.Add(sbRow.ToString());
                DataRow dr = _compatibilitiesInUse.NewRow();
                dr[CompatibilityDisplayNamesEnum.Make.ToString()] = newRow["PropertyValue2"];
                dr[CompatibilityDisplayNamesEnum.Model.ToString()] = newRow["PropertyValue3"];
                dr[CompatibilityDisplayNamesEnum.Year.ToString()] = newRow["PropertyValue1"];
                dr[CompatibilityDisplayNamesEnum.Submodel.ToString()] = newRow["PropertyValue4"];
                dr[NOTES] = String.Empty;
                // Each added row starts with empty notes and a CompatibilityID of 0.
                dr[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                dr.EndEdit();
                _compatibilitiesInUse.Rows.Add(dr);
            }
            // After the rows are added, the property is set to null, and change notifications are
            // raised for it and for the tab header so that bindings read them again.
            CompatibilitiesInUse = null;
            OnPropertyChanged("CompatibilitiesInUse");
            OnPropertyChanged("CompatibilitiesInUseTabItemHeader");
        }
        
    }
}
