using System;
using System.Data.SqlClient;
using Common;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    /// <summary>
    /// Setup wizard step: the SQL Server the program's database lives on, the computer, instance
    /// and authentication the setup file holds (see MainWindowViewModel.ReadSetupFile). Next
    /// connects with them and, when the server answers, keeps them for the program and goes on to
    /// the database step.
    /// </summary>
    public class GetSQLServerConnectionParamsViewModel : BaseViewModel
    {
        #region Fields
        private string _computerName;
        private string _instanceName;
        private bool _isNTAuthentication;
        private string _username;
        #endregion

        #region Constructor
        public GetSQLServerConnectionParamsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "SQL Server Connection";
            ComputerName = String.IsNullOrWhiteSpace(MainWindowViewModel.ComputerName) ? Environment.MachineName : MainWindowViewModel.ComputerName;
            InstanceName = MainWindowViewModel.InstanceName;
            IsNTAuthentication = MainWindowViewModel.IsNTAuthentication;
            Username = MainWindowViewModel.Username;
        }
        #endregion

        #region Properties
        public string ComputerName
        {
            get { return _computerName; }
            set { SetNotifyingProperty(() => ComputerName, ref _computerName, value); }
        }

        /// <summary>
        /// Empty for the default instance.
        /// </summary>
        public string InstanceName
        {
            get { return _instanceName; }
            set { SetNotifyingProperty(() => InstanceName, ref _instanceName, value); }
        }

        /// <summary>
        /// False means SQL Server authentication with Username and the password the view passes.
        /// </summary>
        public bool IsNTAuthentication
        {
            get { return _isNTAuthentication; }
            set { SetNotifyingProperty(() => IsNTAuthentication, ref _isNTAuthentication, value); }
        }

        public string Username
        {
            get { return _username; }
            set { SetNotifyingProperty(() => Username, ref _username, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The password comes from the view's PasswordBox, which can't be bound.
        /// </summary>
        internal void NextCommand(string password)
        {
            if (String.IsNullOrWhiteSpace(ComputerName))
            {
                Message = new ErrorMessageType("Please enter the name of the computer SQL Server runs on.");
                return;
            }
            if (!IsNTAuthentication && String.IsNullOrWhiteSpace(Username))
            {
                Message = new ErrorMessageType("Please enter the SQL Server user name.");
                return;
            }

            string computerName = ComputerName.Trim();
            string instanceName = String.IsNullOrWhiteSpace(InstanceName) ? null : InstanceName.Trim();
            string username = IsNTAuthentication ? null : Username.Trim();
            string pwd = IsNTAuthentication ? null : password;

            // On the server's master database until the database step switches to the one chosen.
            SQLServerDatabaseManagerType dbManager = new SQLServerDatabaseManagerType(computerName, instanceName, "master", IsNTAuthentication, username, pwd);
            string[] databaseNames;
            try
            {
                databaseNames = dbManager.GetListOfDatabaseNames();
            }
            catch (SqlException ex)
            {
                LogManagerType.LogError(SetupLogManager, "Connection to SQL Server on " + computerName + " failed: " + ex.Message);
                Message = new ErrorMessageType("Could not connect to SQL Server on " + computerName + ": " + ex.Message);
                return;
            }
            // GetConnection gives null when the server does not answer, and the list is then null.
            if (databaseNames == null)
            {
                LogManagerType.LogError(SetupLogManager, "SQL Server on " + computerName + " did not answer.");
                Message = new ErrorMessageType("Could not connect to SQL Server on " + computerName + ". Check the computer and instance names and that SQL Server runs there.");
                return;
            }

            MainWindowViewModel.ComputerName = computerName;
            MainWindowViewModel.InstanceName = instanceName;
            MainWindowViewModel.IsNTAuthentication = IsNTAuthentication;
            MainWindowViewModel.Username = username;
            MainWindowViewModel.Password = pwd;
            BaseViewModel.DbManager = dbManager;

            LogManagerType.LogDebug(SetupLogManager, "Connected to SQL Server on " + computerName);
            Message = new InfoMessageType("Connected to SQL Server on " + computerName + ".");
            OnRequestClose();

            // Next setup step: the database on that server.
            GetDatabaseNameViewModel viewModel = new GetDatabaseNameViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;
            AddViewModel(viewModel);
        }
        #endregion
    }
}
