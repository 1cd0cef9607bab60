using System;
using System.Diagnostics;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Setup wizard step before the SQL Server connection: the program keeps its data in SQL Server,
    /// on this computer or on one in the network. Where there is none, the user downloads SQL
    /// Server Express from Microsoft's download page and installs it; Next goes on to the
    /// connection.
    /// </summary>
    public class InstallSQLServerViewModel : BaseViewModel
    {
        private const string SQL_SERVER_DOWNLOAD_URL = "https://www.microsoft.com/sql-server/sql-server-downloads";

        private RelayCommand _downloadSQLServerInstallerCommand;
        private RelayCommand _nextCommand;

        public InstallSQLServerViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Install SQL Server";
            Message = new InfoMessageType("Wonder Lister keeps its data in Microsoft SQL Server. If SQL Server runs neither on this computer nor on one in your network, download SQL Server Express, install it, then click Next.");
        }

        public RelayCommand DownloadSQLServerInstallerCommand
        {
            get
            {
                if (_downloadSQLServerInstallerCommand == null)
                    _downloadSQLServerInstallerCommand = new RelayCommand(p1 => DownloadSQLServerInstaller());

                return _downloadSQLServerInstallerCommand;
            }
        }

        public RelayCommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                    _nextCommand = new RelayCommand(p1 => Next());

                return _nextCommand;
            }
        }

        private void DownloadSQLServerInstaller()
        {
            LogManagerType.LogDebug(SetupLogManager, "SQL Server download page: " + SQL_SERVER_DOWNLOAD_URL);
            try
            {
                Process.Start(SQL_SERVER_DOWNLOAD_URL);
            }
            catch (Exception exc)
            {
                Message = new ErrorMessageType(exc.Message);
                LogManagerType.LogDebug(SetupLogManager, exc.Message);
            }
        }

        private void Next()
        {
            RemoveViewModel(this);

            GetSQLServerConnectionParamsViewModel viewModel = new GetSQLServerConnectionParamsViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;
            AddViewModel(viewModel);
        }
    }
}
