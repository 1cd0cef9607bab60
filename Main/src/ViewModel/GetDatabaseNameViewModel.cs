using System;
using Common;
using Main.DatabaseManager;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Switches the program to another database on the same server: one that exists, or a new
    /// one that is created with all its tables, the system's defaults (BLManager.InitSystem) and
    /// the app's version. In the setup wizard it is the last step.
    /// </summary>
    public class GetDatabaseNameViewModel : BaseViewModel
    {
        #region Fields
        private RelayCommand _switchDatabaseCommand;
        private string[] _databaseNames;
        private string _selectedDatabaseName;
        private string _newDatabaseName;
        private bool _isUseExistingDatabase = true;
        #endregion

        #region Constructor
        public GetDatabaseNameViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Switch Database";
            DatabaseNames = ((SQLServerDatabaseManagerType)DbManager).GetListOfDatabaseNames();
            SelectedDatabaseName = MainWindowViewModel.DatabaseName;
        }
        #endregion

        #region Commands
        public RelayCommand SwitchDatabaseCommand
        {
            get
            {
                if (_switchDatabaseCommand == null)
                {
                    _switchDatabaseCommand = new RelayCommand(param => SwitchDatabase());
                }
                return _switchDatabaseCommand;
            }
        }
        #endregion

        #region Properties
        public string[] DatabaseNames
        {
            get { return _databaseNames; }
            private set { SetNotifyingProperty(() => DatabaseNames, ref _databaseNames, value); }
        }

        public string SelectedDatabaseName
        {
            get { return _selectedDatabaseName; }
            set { SetNotifyingProperty(() => SelectedDatabaseName, ref _selectedDatabaseName, value); }
        }

        public string NewDatabaseName
        {
            get { return _newDatabaseName; }
            set { SetNotifyingProperty(() => NewDatabaseName, ref _newDatabaseName, value); }
        }

        /// <summary>
        /// False means a new database is created under NewDatabaseName.
        /// </summary>
        public bool IsUseExistingDatabase
        {
            get { return _isUseExistingDatabase; }
            set { SetNotifyingProperty(() => IsUseExistingDatabase, ref _isUseExistingDatabase, value); }
        }
        #endregion

        #region Methods
        private void SwitchDatabase()
        {
            string databaseName = IsUseExistingDatabase ? SelectedDatabaseName : NewDatabaseName;
            if (String.IsNullOrWhiteSpace(databaseName))
            {
                Message = new ErrorMessageType("Select a database or enter the name of a new one.");
                return;
            }

            if (!IsUseExistingDatabase)
            {
                if (DbManager.DoesDatabaseExist(databaseName))
                {
                    Message = new ErrorMessageType("Database " + databaseName + " exists already.");
                    return;
                }

                string errorMessage;
                if (!DbManager.CreateDatabase(databaseName, out errorMessage))
                {
                    Message = new ErrorMessageType(errorMessage);
                    return;
                }
            }

            Action switchDatabase = () =>
            {
                DbManager.SwitchDatabase(databaseName);
                if (!IsUseExistingDatabase)
                {
                    DbManager.CreateAllTables();
                    BLManager.InitSystem();
                    // The new database has no MaxAppVersion yet: this only records the app's version.
                    BLManager.UpgradeDatabaseIfRequired(this, MainWindowViewModel.MajorVersion, MainWindowViewModel.MinorVersion, MainWindowViewModel.BuildVersion);
                }
            };
            // A running queue processor takes this computer's session along to the new database.
            if (MainWindowViewModel._queueProcessor != null)
            {
                MainWindowViewModel._queueProcessor.SwitchDatabase(switchDatabase);
            }
            else
            {
                switchDatabase();
            }
            MainWindowViewModel.DatabaseName = databaseName;
            Message = new InfoMessageType("Connected to database " + databaseName + ".");

            // The last step of the setup wizard: the program then starts on this database.
            if (IsInFirstTimeSetupMode)
            {
                RemoveViewModel(this);
                MainWindowViewModel.Instance.CompleteSetup();
            }
            else
            {
                // Switched from the menu: the setup file names this database, so the next start opens it.
                MainWindowViewModel.Instance.WriteSetupFile();
            }
        }
        #endregion
    }
}
