/*
 * Lets the user narrow vehicle compatibilities level by level and add every matching vehicle to
 * the listing's set of compatibilities. Each Selected* setter requeries the list one level down
 * through a Populate* method and resets every level below it. Make leads to model, then Plattform
 * values (ListOfYears), Typ (ListOfSubmodels), Motor (ListOfVariants) and finally Baujahr
 * (ListOfEngines). AddCompatibilitiesToCurrentSet turns the current selections into filters and
 * fetches the full matching rows. MergeCompatibilities then appends those rows to the in-use
 * table, skipping any already present or removed. AddKTypes adds rows that carry only a KType.
 */
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Windows;
using System.ComponentModel;
using Amazon.DynamoDBv2.DocumentModel;
using Common;
using RestSharp;

namespace Main.ViewModel
{
    /// <summary>
    /// Supplies the table layout, the selection cascade and the merge key for the DE Cars &amp;
    /// Trucks compatibilities; _siteCode, CompatibleVehicleType, _compatibilitiesInUse,
    /// _compatibilitiesRemoved and NOTES are inherited.
    /// </summary>
    public class ListingCompatibilitiesDECarsAndTrucksViewModel : ListingCompatibilitiesBaseViewModel
    {
        #region Commands

        private RelayCommand _addCompatibilitiesCommand;

        public RelayCommand AddCompatibilitiesCommand
        {
            //Always set our own value for CanExecute
            get
            {
                // Created lazily on first read and then reused.
                return _addCompatibilitiesCommand ?? ( _addCompatibilitiesCommand = new RelayCommand( param => AddCompatibilitiesToCurrentSet(), false ) );
            }
            // Assignments are accepted but discarded, so the lazily built command is the only one
            // ever exposed.
            set
            {
                ;
            }
        }

        private RelayCommand _clearAllCompatibilitiesCommand;

        public RelayCommand ClearAllCompatibilitiesCommand
        {
            //Always set our own value for CanExecute
            get
            {
                // Created lazily on first read and then reused; the empty setter below discards
                // any assigned value.
                return _clearAllCompatibilitiesCommand ?? ( _clearAllCompatibilitiesCommand = new RelayCommand( param => ClearAllCompatibilities(), false ) );
            }
            set
            {
                ;
            }
        }


        #endregion  // Commands

        /// <summary>
        /// The six list fields hold the choices for each level of the cascade, and each is created
        /// in the constructor.
        /// </summary>
        MyObservableCollection<string> _listOfMakes = null;
        public MyObservableCollection<string> ListOfMakes
        {
            get { return _listOfMakes; }
            set
            {
                // Replacing the list raises ListOfMakes so views bound to the property pick up the
                // new instance.
                _listOfMakes = value;
                OnPropertyChanged( "ListOfMakes" );
            }
        }

        string _selectedMake = null;
        public string SelectedMake
        {
            get { return _selectedMake; }
            set
            {
                _selectedMake = value;
                OnPropertyChanged( "SelectedMake" );

                // Populating dependent data

                PopulateModels( null, null );
                // Setting SelectedModel to null runs its own setter, which empties the years list
                // and nulls SelectedSubmodel, SelectedVariant and SelectedEngine; the clears that
                // follow leave the same empty state.
                SelectedModel = null;

                // Each list is emptied in place and its property name is raised as well, so views
                // bound through the property are told of the change.
                ListOfYears.Clear();
                OnPropertyChanged( "ListOfYears" );
                SelectedYears.Clear();

                ListOfSubmodels.Clear();
                OnPropertyChanged( "ListOfSubmodels" );
                SelectedSubmodel = null;

                ListOfVariants.Clear();
                OnPropertyChanged( "ListOfVariants" );
                SelectedVariant = null;

                ListOfEngines.Clear();
                OnPropertyChanged( "ListOfEngines" );
                SelectedEngine = null;
            }
        }

        MyObservableCollection<string> _listOfModels = null;
        public MyObservableCollection<string> ListOfModels
        {
            get { return _listOfModels; }
            set
            {
                _listOfModels = value;
                OnPropertyChanged( "ListOfModels" );
            }
        }

        string _selectedModel = null;
        public string SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;
                OnPropertyChanged( "SelectedModel" );

                // Only a non-blank model triggers the Plattform query; a null or blank model just
                // empties ListOfYears.
                if ( !string.IsNullOrWhiteSpace( _selectedModel ) )
                {
                    PopulateYears( null, null );
                }
                else
                {
                    ListOfYears.Clear();
                    OnPropertyChanged( "ListOfYears" );
                }
                SelectedYears.Clear();

                // Every level below the model is emptied and its selection nulled, so no stale
                // submodel, variant or engine survives a model change.
                ListOfSubmodels.Clear();
                OnPropertyChanged( "ListOfSubmodels" );
                SelectedSubmodel = null;

                ListOfVariants.Clear();
                OnPropertyChanged( "ListOfVariants" );
                SelectedVariant = null;

                ListOfEngines.Clear();
                OnPropertyChanged( "ListOfEngines" );
                SelectedEngine = null;
           }
        }

        MyObservableCollection<string> _listOfYears = null;
        public MyObservableCollection<string> ListOfYears
        {
            get { return _listOfYears; }
            set
            {
                _listOfYears = value;
                OnPropertyChanged( "ListOfYears" );
            }
        }

        /// <summary>
        /// Unlike the other lists, this collection is created at field initialisation and is
        /// changed in place by the populate methods and the setters above. Assigning a whole new
        /// collection goes through this setter instead and triggers the Typ query.
        /// </summary>
        MyObservableCollection<string> _selectedYears = MyObservableCollection<string>.CreateObservableCollection();
        public MyObservableCollection<string> SelectedYears
        {
            get { return _selectedYears; }
            set
            {
                _selectedYears = value;
                OnPropertyChanged( "SelectedYears" );

                // A non-null collection, even an empty one, triggers the Typ query; null only
                // empties ListOfSubmodels.
                if ( _selectedYears != null )
                {
                    PopulateSubmodels( null, null );
                }
                else
                {
                    ListOfSubmodels.Clear();
                    OnPropertyChanged( "ListOfSubmodels" );
                }
                // Nulling SelectedSubmodel runs its setter, which empties the variant list and
                // nulls SelectedVariant in turn.
                SelectedSubmodel = null;

                ListOfVariants.Clear();
                OnPropertyChanged( "ListOfVariants" );
                SelectedVariant = null;

                ListOfEngines.Clear();
                OnPropertyChanged( "ListOfEngines" );
                SelectedEngine = null;
            }
        }

        MyObservableCollection<string> _listOfSubmodels = null;
        public MyObservableCollection<string> ListOfSubmodels
        {
            get { return _listOfSubmodels; }
            set
            {
                _listOfSubmodels = value;
                OnPropertyChanged( "ListOfSubmodels" );
            }
        }

        string _selectedSubmodel = null;
        public string SelectedSubmodel
        {
            get { return _selectedSubmodel; }
            set
            {
                _selectedSubmodel = value;
                OnPropertyChanged( "SelectedSubmodel" );

                // A blank submodel empties the variant list instead of querying; "All" is not
                // blank and does trigger the query.
                if ( !string.IsNullOrWhiteSpace( _selectedSubmodel ) )
                {
                    PopulateVariants( null, null );
                }
                else
                {
                    ListOfVariants.Clear();
                    OnPropertyChanged( "ListOfVariants" );
                }
                // Nulling SelectedVariant runs its setter, which empties the engine list and nulls
                // SelectedEngine.
                SelectedVariant = null;
            }
        }

        MyObservableCollection<string> _listOfVariants = null;
        public MyObservableCollection<string> ListOfVariants
        {
            get { return _listOfVariants; }
            set
            {
                _listOfVariants = value;
                OnPropertyChanged( "ListOfVariants" );
            }
        }

        string _selectedVariant = null;
        public string SelectedVariant
        {
            get { return _selectedVariant; }
            set
            {
                _selectedVariant = value;
                OnPropertyChanged( "SelectedVariant" );
                // A blank variant empties the engine list instead of querying.
                if ( !string.IsNullOrWhiteSpace( _selectedVariant ) )
                {
                    PopulateEngines( null, null );
                }
                else
                {
                    ListOfEngines.Clear();
                    OnPropertyChanged( "ListOfEngines" );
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
                OnPropertyChanged( "ListOfEngines" );
            }
        }

        string _selectedEngine = null;
        public string SelectedEngine
        {
            get { return _selectedEngine; }
            set
            {
                // The last level of the cascade: it only raises its own change and has no
                // dependent list to refresh.
                _selectedEngine = value;
                OnPropertyChanged( "SelectedEngine" );
            }
        }


        public ListingCompatibilitiesDECarsAndTrucksViewModel( BaseViewModel owner, bool isTemplate )
            : base( owner, isTemplate )
        {
            Header = "Compatibilities - DE Cars & Trucks";

            // The setters call Clear on these lists, so all six are created here before any
            // selection can be made.
            _listOfMakes = MyObservableCollection<string>.CreateObservableCollection();
            _listOfModels = MyObservableCollection<string>.CreateObservableCollection();
            _listOfYears = MyObservableCollection<string>.CreateObservableCollection();
            _listOfSubmodels = MyObservableCollection<string>.CreateObservableCollection();
            _listOfVariants = MyObservableCollection<string>.CreateObservableCollection();
            _listOfEngines = MyObservableCollection<string>.CreateObservableCollection();
        }

        /// <summary>
        /// Marke through Baujahr are read-only. Only the notes column (NOTES) is editable, and it is shown
        /// as "Notes". MergeCompatibilities fills the six read-only columns from PropertyValue1..6
        /// in this order.
        /// </summary>
        protected override DataTable CreateCompatibilitiesDataTable()
        {
            DataTable dtCompatibilities = new DataTable();

            // KType is the first column and read-only; only AddKTypes writes it, and rows added by
            // MergeCompatibilities leave it unset.
            DataColumn kType = new DataColumn( CompatibilityDisplayNamesEnum.KType.ToString() );
            kType.ReadOnly = true;
            dtCompatibilities.Columns.Add( kType );

            DataColumn column = new DataColumn( CompatibilityDisplayNamesEnum.Marke.ToString() );
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add( column );

            column = new DataColumn( CompatibilityDisplayNamesEnum.Modell.ToString() );
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add( column );

            column = new DataColumn( CompatibilityDisplayNamesEnum.Plattform.ToString() );
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add( column );

            column = new DataColumn( CompatibilityDisplayNamesEnum.Typ.ToString() );
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add( column );

            column = new DataColumn( CompatibilityDisplayNamesEnum.Motor.ToString() );
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add( column );

            column = new DataColumn( CompatibilityDisplayNamesEnum.Baujahr.ToString() );
            column.ReadOnly = true;
            dtCompatibilities.Columns.Add( column );

            column = new DataColumn( NOTES );
            column.Caption = "Notes";
            dtCompatibilities.Columns.Add( column );

            return dtCompatibilities;
        }

        protected override void PopulateMakes( DbConnection dbConnection, DbTransaction dbTransaction )
        {
            // GetPropertyNameAsUsedInDb turns a display enum value into the property name the
            // query expects; the same mapping names both the property to read and every filter
            // key.
            string propName = GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke );

            // Null filters ask for the distinct Marke values for the site and vehicle type without
            // narrowing; the result replaces the list through the setter, which raises
            // ListOfMakes.
            ListOfMakes = MyObservableCollection<string>.CreateObservableCollection( DbManager.GetDistincteBayCompatibilitySearchValuesForProperty( _siteCode, CompatibleVehicleType, propName, null, dbConnection, dbTransaction ) );
        }

        private void PopulateModels( DbConnection dbConnection, DbTransaction dbTransaction )
        {
            string propName = GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Modell );

            // Each filter maps a database property name to the list of values it may take; here
            // only Marke is constrained, to the single selected make.
            Dictionary<string, List<string>> selectFilters = new Dictionary<string, List<string>>();

            // Model filters
            List<string> markeFilterSelectedValues = new List<string>();
            markeFilterSelectedValues.Add( SelectedMake );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke ), markeFilterSelectedValues );

            ListOfModels = MyObservableCollection<string>.CreateObservableCollection( DbManager.GetDistincteBayCompatibilitySearchValuesForProperty( _siteCode, CompatibleVehicleType, propName, selectFilters, dbConnection, dbTransaction ) );
        }

        private void PopulateYears( DbConnection dbConnection, DbTransaction dbTransaction )
        {
            // ListOfYears is filled from the Plattform property, narrowed by the selected make and
            // model.
            string propName = GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Plattform );

            Dictionary<string, List<string>> selectFilters = new Dictionary<string, List<string>>();

            // Model filters
            List<string> markeFilterSelectedValues = new List<string>();
            markeFilterSelectedValues.Add( SelectedMake );
            List<string> modelFilterSelectedValues = new List<string>();
            modelFilterSelectedValues.Add( SelectedModel );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke ), markeFilterSelectedValues );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Modell ), modelFilterSelectedValues );
            

            ListOfYears = MyObservableCollection<string>.CreateObservableCollection( DbManager.GetDistincteBayCompatibilitySearchValuesForProperty( _siteCode, CompatibleVehicleType, propName, selectFilters, dbConnection, dbTransaction ) );
            SelectedYears.Clear();
            // The first value returned, if any, is preselected.
            if ( ListOfYears.Count > 0 )
            {
                SelectedYears.Add( ListOfYears[0] );
            }
        }

        private void PopulateSubmodels( DbConnection dbConnection, DbTransaction dbTransaction )
        {
            // ListOfSubmodels is filled from the Typ property, narrowed by make, model and the
            // selected Plattform values.
            string propName = GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Typ );

            Dictionary<string, List<string>> selectFilters = new Dictionary<string, List<string>>();

            // Make
            List<string> markeFilterSelectedValues = new List<string>();
            markeFilterSelectedValues.Add( SelectedMake );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke ), markeFilterSelectedValues );
            
            // Model
			List<string> modelFilterSelectedValues = new List<string>();
			modelFilterSelectedValues.Add( SelectedModel );
			selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Modell ), modelFilterSelectedValues );
            
            // Years
			selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Plattform ), SelectedYears.AsList() );
            

            ListOfSubmodels = MyObservableCollection<string>.CreateObservableCollection( DbManager.GetDistincteBayCompatibilitySearchValuesForProperty( _siteCode, CompatibleVehicleType, propName, selectFilters, dbConnection, dbTransaction ) );
            // "All" is inserted at the top after the query, so it is never sent as part of the
            // query itself; AddCompatibilitiesToCurrentSet reads it, ignoring case, as no Typ
            // filter.
            ListOfSubmodels.Insert( 0, "All" );
        }

        private void PopulateVariants( DbConnection dbConnection, DbTransaction dbTransaction )
        {
            // ListOfVariants is filled from the Motor property, narrowed by make, model, Plattform
            // values and the selected Typ.
            string propName = GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Motor );
            Dictionary<string, List<string>> selectFilters = new Dictionary<string, List<string>>();

            // Make
            List<string> markeFilterSelectedValues = new List<string>();
            markeFilterSelectedValues.Add( SelectedMake );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke ), markeFilterSelectedValues );

            // Model
			List<string> modelFilterSelectedValues = new List<string>();
			modelFilterSelectedValues.Add( SelectedModel );
			selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Modell ), modelFilterSelectedValues );

            // Years
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Plattform ), SelectedYears.AsList() );

            // Submodel
            List<string> submodelFilterSelectedValues = new List<string>();
            submodelFilterSelectedValues.Add( SelectedSubmodel );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Typ ), submodelFilterSelectedValues );

            ListOfVariants = MyObservableCollection<string>.CreateObservableCollection( DbManager.GetDistincteBayCompatibilitySearchValuesForProperty( _siteCode, CompatibleVehicleType, propName, selectFilters, dbConnection, dbTransaction ) );
            // "All" heads the list here too and, when chosen, AddCompatibilitiesToCurrentSet drops
            // the Motor filter.
            ListOfVariants.Insert( 0, "All" );
        }

        private void PopulateEngines( DbConnection dbConnection, DbTransaction dbTransaction )
        {
            // ListOfEngines is filled from the Baujahr property, narrowed by all five levels above
            // it.
            string propName = GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Baujahr );
            Dictionary<string, List<string>> selectFilters = new Dictionary<string, List<string>>();

            // Make
            List<string> markeFilterSelectedValues = new List<string>();
            markeFilterSelectedValues.Add( SelectedMake );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke ), markeFilterSelectedValues );

            // Model
			List<string> modelFilterSelectedValues = new List<string>();
			modelFilterSelectedValues.Add( SelectedModel );
			selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Modell ), modelFilterSelectedValues );

            // Years
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Plattform ), SelectedYears.AsList() );

            // Submodel
            List<string> submodelFilterSelectedValues = new List<string>();
            submodelFilterSelectedValues.Add( SelectedSubmodel );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Typ ), submodelFilterSelectedValues );

            // Variant
            List<string> variantFilterSelectedValues = new List<string>();
            variantFilterSelectedValues.Add( SelectedVariant );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Motor ), variantFilterSelectedValues );

            ListOfEngines = MyObservableCollection<string>.CreateObservableCollection( DbManager.GetDistincteBayCompatibilitySearchValuesForProperty( _siteCode, CompatibleVehicleType, propName, selectFilters, dbConnection, dbTransaction ) );
            // "All" heads the list, and when it is chosen AddCompatibilitiesToCurrentSet drops the
            // Baujahr filter.
            ListOfEngines.Insert( 0, "All" );
        }

        internal void AddCompatibilitiesToCurrentSet()
        {
            DataTable dtCompatibilities = null;

            // Make, model and the Plattform values always filter the query; the deeper levels are
            // added only under the conditions below.
            Dictionary<string, List<string>> selectFilters = new Dictionary<string, List<string>>();

            List<string> filterSelectedValues = new List<string>();

            // Make
            filterSelectedValues.Add( SelectedMake );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Marke ), filterSelectedValues );

            // Model
            filterSelectedValues = new List<string>();
            filterSelectedValues.Add( SelectedModel );
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Modell ), filterSelectedValues );

            // Years
            selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Plattform ), SelectedYears.AsList() );

            // Submodel
            if ( !string.IsNullOrWhiteSpace( SelectedSubmodel ) && !SelectedSubmodel.Equals( "All", StringComparison.InvariantCultureIgnoreCase ) ) // - if empty, take all
            {
                filterSelectedValues = new List<string>();
                filterSelectedValues.Add( SelectedSubmodel );
                selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Typ ), filterSelectedValues );

                // Variant
                if ( !string.IsNullOrWhiteSpace( SelectedVariant ) && !SelectedVariant.Equals( "All", StringComparison.InvariantCultureIgnoreCase ) ) // - if empty, take all
                {
                    filterSelectedValues = new List<string>();
                    filterSelectedValues.Add( SelectedVariant );
                    selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Motor ), filterSelectedValues );

                    // Engine
                    if ( !string.IsNullOrWhiteSpace( SelectedEngine ) && !SelectedEngine.Equals( "All", StringComparison.InvariantCultureIgnoreCase ) )// - if empty, take all
                    {
                        filterSelectedValues = new List<string>();
                        filterSelectedValues.Add( SelectedEngine );
                        selectFilters.Add( GetPropertyNameAsUsedInDb( CompatibilityDisplayNamesEnum.Baujahr ), filterSelectedValues );
                    }
                }
            }

            // Fetches every matching compatibility row with its six values in PropertyValue1..6; a
            // null result leaves the current set untouched.
            dtCompatibilities = DbManager.GetAlleBayCompatibilitySearchValues( _siteCode, CompatibleVehicleType, selectFilters, null, null );
            if ( dtCompatibilities != null )
            {
                MergeCompatibilities( dtCompatibilities );
            }
        }

        protected override void MergeCompatibilities( DataTable dtCompatibilities )
        {
            // Keys of the rows already in use and of removed rows share one set, so a merge never
            // brings back a removed row nor duplicates one already in use.
            HashSet<string> existingRows = new HashSet<string>();

            foreach ( DataRow dr in _compatibilitiesInUse.Rows )
            {
                StringBuilder sb = new StringBuilder();
                // Each key joins the six values with "||" after each one, e.g.
                // "A||B||C||D||E||F||". The as string cast turns DBNull into null, which appends
                // nothing, so a null and an empty value give the same key.
                sb.Append( dr[CompatibilityDisplayNamesEnum.Marke.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Modell.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Plattform.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Typ.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Motor.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Baujahr.ToString()] as string );
                sb.Append( "||" );

                existingRows.Add( sb.ToString() );
            }

            foreach ( DataRow dr in _compatibilitiesRemoved.Rows )
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( dr[CompatibilityDisplayNamesEnum.Marke.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Modell.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Plattform.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Typ.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Motor.ToString()] as string );
                sb.Append( "||" );
                sb.Append( dr[CompatibilityDisplayNamesEnum.Baujahr.ToString()] as string );
                sb.Append( "||" );

                existingRows.Add( sb.ToString() );
            }


            // Incoming rows are keyed the same way, with PropertyValue1..6 standing in order for
            // Marke through Baujahr, so keys from both sides line up.
            foreach ( DataRow dr in dtCompatibilities.Rows )
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( dr["PropertyValue1"] as string );
                sb.Append( "||" );
                sb.Append( dr["PropertyValue2"] as string );
                sb.Append( "||" );
                sb.Append( dr["PropertyValue3"] as string );
                sb.Append( "||" );
                sb.Append( dr["PropertyValue4"] as string );
                sb.Append( "||" );
                sb.Append( dr["PropertyValue5"] as string );
                sb.Append( "||" );
                sb.Append( dr["PropertyValue6"] as string );
                sb.Append( "||" );

                if ( existingRows.Contains( sb.ToString() ) )
                {
                    continue;
                }

                // Recording each new key means repeats within dtCompatibilities itself are added
                // only once.
                existingRows.Add( sb.ToString() );

                DataRow drNewCompat = _compatibilitiesInUse.NewRow();
                drNewCompat[CompatibilityDisplayNamesEnum.Marke.ToString()] = dr["PropertyValue1"];
                drNewCompat[CompatibilityDisplayNamesEnum.Modell.ToString()] = dr["PropertyValue2"];
                drNewCompat[CompatibilityDisplayNamesEnum.Plattform.ToString()] = dr["PropertyValue3"];
                drNewCompat[CompatibilityDisplayNamesEnum.Typ.ToString()] = dr["PropertyValue4"];
                drNewCompat[CompatibilityDisplayNamesEnum.Motor.ToString()] = dr["PropertyValue5"];
                drNewCompat[CompatibilityDisplayNamesEnum.Baujahr.ToString()] = dr["PropertyValue6"];
                // New rows get empty notes and CompatibilityID 0, while KType stays unset.
                drNewCompat[NOTES] = string.Empty;

                drNewCompat[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;

                drNewCompat.EndEdit();
                _compatibilitiesInUse.Rows.Add( drNewCompat );
            }

            CompatibilitiesInUse = null; // Will cause using of getter which will create the view using the data table created above
            OnPropertyChanged( "CompatibilitiesInUse" ); // If no listeners, have to use this
            OnPropertyChanged( "CompatibilitiesInUseTabItemHeader" ); // If no listeners, have to use this
        }

        internal void AddKTypes( string[] kTypes )
        {
            // A null or empty array returns before any row is added or any change is raised.
            if ( kTypes == null || kTypes.Length == 0 )
            {
                return;
            }

            // Each entry becomes its own row with no duplicate check against existing rows; only
            // CompatibilityID and KType are set, and the six vehicle columns stay empty.
            foreach ( string kType in kTypes )
            {
                DataRow drNewCompat = _compatibilitiesInUse.NewRow();

                drNewCompat[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] = 0;
                drNewCompat[CompatibilityDisplayNamesEnum.KType.ToString()] = kType;

                _compatibilitiesInUse.Rows.Add( drNewCompat );
            }

            // Unlike MergeCompatibilities, CompatibilitiesInUse is not reset to null here; only
            // the two change notifications are raised.
            OnPropertyChanged( "CompatibilitiesInUse" ); // If no listeners, have to use this
            OnPropertyChanged( "CompatibilitiesInUseTabItemHeader" ); // If no listeners, have to use this
        }

    }  // END CLASS DEFINITION ListingCompatibilitiesDECarsAndTrucksViewModel
}  // namespace Main.ViewModel
