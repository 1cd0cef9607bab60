using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Setup wizard step before the SQL Server connection: the program keeps its data in SQL Server,
    /// on this computer or on one in the network. Where there is none, the user installs it first;
    /// Next goes on to the connection.
    /// </summary>
    public class InstallSQLServerViewModel : BaseViewModel
    {
        private RelayCommand _nextCommand;

        public InstallSQLServerViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Install SQL Server";
            Message = new InfoMessageType(MainWindowViewModel.ApplicationName + " keeps its data in Microsoft SQL Server. If SQL Server runs neither on this computer nor on one in your network, install SQL Server Express, then click Next.");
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

        private void Next()
        {
            RemoveViewModel(this);

            GetSQLServerConnectionParamsViewModel viewModel = new GetSQLServerConnectionParamsViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;
            AddViewModel(viewModel);
        }
    }
}
