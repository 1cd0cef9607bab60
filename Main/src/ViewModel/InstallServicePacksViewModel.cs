using System;
using System.ComponentModel;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// First-run setup step: installs the Windows service pack the program needs (Vista SP1 and
    /// SP2, Windows 7 SP1) when it is missing. The installers download and wait, so they run on a
    /// background worker; each restarts the computer when it has installed. When Windows has the
    /// service packs, setup goes on to SQL Server.
    /// </summary>
    public class InstallServicePacksViewModel : BaseViewModel
    {
        private bool _hasServicePacks;

        public InstallServicePacksViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Install Service Packs";
        }

        internal void CheckAndInstallServicePacks()
        {
            Message = new InfoMessageType("Checking the Windows service pack. Please stand by...");
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync();
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            base.DoWork(sender, e);

            OperatingSystem os = Environment.OSVersion;
            LogManagerType.LogDebug(SetupLogManager, "OS version: " + os.VersionString);
            bool isVista = os.Version.Major == 6 && os.Version.Minor == 0;
            bool isWin7 = os.Version.Major == 6 && os.Version.Minor == 1;

            if (isVista && string.IsNullOrWhiteSpace(os.ServicePack))
            {
                new VistaSP1Installer(this).DownloadAndInstallVistaSP1();
            }
            else if (isVista && os.ServicePack == "Service Pack 1")
            {
                new VistaSP2Installer(this).DownloadAndInstallVistaSP2();
            }
            else if (isWin7 && string.IsNullOrWhiteSpace(os.ServicePack))
            {
                new Win7SP1Installer(this).DownloadAndInstallWin7SP1();
            }
            else
            {
                Message = new InfoMessageType("Windows has the service packs Wonder Lister needs.");
                LogManagerType.LogDebug(SetupLogManager, Message.Content);
                _hasServicePacks = true;
            }
        }

        /// <summary>
        /// Back on the UI thread: with the service packs in place the next setup step replaces this one.
        /// </summary>
        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);

            if (e.Error == null && _hasServicePacks)
            {
                RemoveViewModel(this);

                InstallSQLServerViewModel viewModel = new InstallSQLServerViewModel(this);
                viewModel.IsDisplayCloseButtonVisible = false;
                AddViewModel(viewModel);
            }
        }
    }
}
