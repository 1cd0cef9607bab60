/*
 * Downloads the Windows Vista Service Pack 2 installer for the OS bitness into the user's profile
 * folder, runs it silently, and on a success exit code restarts the machine after an OK-only
 * message box. DownloadAndInstallVistaSP2 starts an asynchronous WebClient download, then sleeps
 * in one-second steps until isSP2InstallCompleted is set. The download-completed handler sets that
 * flag in a finally block after running InstallVistaSP2, whatever the install's outcome. A
 * download error goes to the main window's message and shuts the application down instead. Every
 * stage reports through the owner's Message, so Owner must not be null.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Threading;

using Common;
using Main.ViewModel;

namespace Main
{
    internal class VistaSP2Installer : BaseViewModel
    {
        private const string DOWNLOAD_URL_X86 = "https://download.microsoft.com/download/E/7/7/E77CBA41-0B6B-4398-BBBF-EE121EEC0535/";            
        private const string DOWNLOAD_URL_X64 = "https://download.microsoft.com/download/4/7/3/473B909B-7B52-49FE-A443-2E2985D3DFC3/";
        private const string INSTALLER_FILE_NAME_X86 = "Windows6.0-KB948465-X86.exe";
        private const string INSTALLER_FILE_NAME_X64 = "Windows6.0-KB948465-X64.exe";
        /// <summary>
        /// Static, computed once per process and ending in a backslash so that the installer name
        /// can simply be appended.
        /// </summary>
        private static string DOWNLOAD_DIR =
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\";
        /// <summary>
        /// Chosen in DownloadAndInstallVistaSP2 and reused by InstallVistaSP2, so both build the
        /// same file path.
        /// </summary>
        private string installerFilename = string.Empty;
        /// <summary>
        /// Only the completion handler sets this flag; the download method does not return until it
        /// does.
        /// </summary>
        private bool isSP2InstallCompleted = false;

        internal VistaSP2Installer(BaseViewModel owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Blocks its caller for the download and the whole install, which can take an hour or
        /// more.
        /// </summary>
        internal void DownloadAndInstallVistaSP2()
        {
            //set the label under the progress bar
            this.Owner.Message = new ErrorMessageType("Downloading Microsoft Windows Vista Service Pack 2. Please stand by...");
            LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);

            string fileUrl = string.Empty;
            // The OS bitness selects both the installer name and its own folder URL; the two
            // architectures are hosted under different folders.
            if (Environment.Is64BitOperatingSystem)
            {
                this.installerFilename = INSTALLER_FILE_NAME_X64;
                fileUrl = DOWNLOAD_URL_X64 + installerFilename;
            }
            else
            {
                this.installerFilename = INSTALLER_FILE_NAME_X86;
                fileUrl = DOWNLOAD_URL_X86 + installerFilename;
            }
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Vista Service Pack 2 download URL: " + fileUrl); 

            string filePath = DOWNLOAD_DIR + this.installerFilename;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Vista Service Pack 2 download dir: " + filePath);

            WebClient client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(OnVistaSP2InstallerDownloadCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(OnVistaSP2InstallerDownloadProgressChanged);
            // Starts the transfer and returns at once; progress and completion arrive through the
            // handlers registered above.
            client.DownloadFileAsync(new Uri(fileUrl), filePath);

            //wait until download has been completed
            while (!this.isSP2InstallCompleted)
            {
                // Waits in one-second steps; nothing else runs on this thread until the flag turns
                // true.
                Thread.Sleep(1000);
            }
        }

        private void OnVistaSP2InstallerDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Replaces the owner's message on every progress event with the current percentage.
            this.Owner.Message = new ErrorMessageType(
                    "Downloading Microsoft Windows Vista Service Pack 2. " + e.ProgressPercentage +
                    "% completed. Please stand by..."
                    );
        }

        private void OnVistaSP2InstallerDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Vista Service Pack 2 download completed. Error reported: " + (e.Error != null ? e.Error.Message : "None"));

            // No install is attempted after a download error; the application is shut down.
            if (e.Error != null)
            {
                MainWindowViewModel.Instance.Message = new Common.ErrorMessageType(e.Error.Message +
                       ", Wonder Lister will now close.");
                LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);
                MainWindowViewModel.Instance.Shutdown();
                return;
            }

            try
            {
                this.InstallVistaSP2();
            }
            finally
            {
                // Releases the waiting loop in every case, including an exception or an early
                // return from InstallVistaSP2.
                this.isSP2InstallCompleted = true;
            }
        }

        private void InstallVistaSP2()
        {
            //can't close window until installation is completed.
            this.Owner.Message = new ErrorMessageType(
                "Installing Microsoft Windows Vista Service Pack 2. " +
                "If a Security Warning dialog box pops up, click \"Run\" to continue installation. " +
                "Please be patient as this may take as much as an hour or more. " +
                "Once the Service Pack is installed, your computer will reboot. " +
                "To continue configuring Wonder Lister, double-click the desktop icon.");
            LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);

            string filePath = DOWNLOAD_DIR + this.installerFilename;
            ProcessStartInfo psi = new ProcessStartInfo();
            // Unattended and with no restart of its own; the restart is issued below, only after a
            // success exit code and the user's OK.
            psi.Arguments = "/unattend /nodialog /norestart";
            psi.FileName = filePath;
            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            psi.CreateNoWindow = false;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Service pack install arguments: " + psi.Arguments);

            int exitCode = 0;
            // Blocks until the installer exits. The restart prompt follows only a success exit
            // code (0, or 3010 for success with a restart required).
            using (Process p = System.Diagnostics.Process.Start(psi))
            {
                p.WaitForExit();
                exitCode = p.ExitCode;
            }
            LogManagerType.LogDebug(BaseViewModel.LogManager, "VISTA Service pack 1 install completed. ExitCode: " + exitCode);

            if (exitCode != 0 && exitCode != 3010)
            {
                MainWindowViewModel.Instance.Message = new Common.ErrorMessageType(
                       "Microsoft Windows Vista Service Pack 2 install did not complete (exit code " + exitCode +
                       "), Wonder Lister will now close.");
                LogManagerType.LogDebug(BaseViewModel.LogManager, MainWindowViewModel.Instance.Message.Content);
                MainWindowViewModel.Instance.Shutdown();
                return;
            }

            //if no errors, inform user to restart
            MessageBox.Show(
                "Microsoft Windows VISTA Service Pack 1 install has completed. Your computer needs to restart. " +
                "After your computer has restarted, Double click the desktop icon of Wonder Lister to continue setting up Wonder Lister. " +
                "Click 'OK' now to restart your computer.",
                "Restart Computer",
                MessageBoxButton.OK
                );

            LogManagerType.LogDebug(BaseViewModel.LogManager, "Restarting computer");
            // Reboots at once ("/r" restart, "/t 0" zero delay) after OK is clicked; OK is the
            // only choice offered.
            Process.Start("shutdown", "/r /t 0");
        }
    }
}
