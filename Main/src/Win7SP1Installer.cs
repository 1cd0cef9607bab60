/*
 * Downloads the Windows 7 Service Pack 1 installer that matches the OS bitness into the user's
 * profile folder, runs it unattended, and restarts the computer after a success exit code and an
 * OK-only prompt. DownloadAndInstallWin7SP1 starts an asynchronous WebClient download and then
 * polls isSP1InstallCompleted once a second, blocking its caller. The download-completed handler
 * installs and sets the flag in a finally block. A download error shuts the application down
 * through the main window instead. The owner's Message carries every status update, so an owner
 * must be supplied.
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
    internal class Win7SP1Installer : BaseViewModel
    {
        /// <summary>
        /// Both architectures share this one folder URL; only the file name differs.
        /// </summary>
        private const string DOWNLOAD_URL = "https://download.microsoft.com/download/0/A/F/0AFB5316-3062-494A-AB78-7FB0D4461357/";            
        private const string INSTALLER_FILE_NAME_X86 = "windows6.1-KB976932-X86.exe";
        private const string INSTALLER_FILE_NAME_X64 = "windows6.1-KB976932-X64.exe";
        /// <summary>
        /// Computed once per process; the trailing backslash means file names can be appended
        /// directly.
        /// </summary>
        private static string DOWNLOAD_DIR =
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\";
        /// <summary>
        /// Set when the download starts and read again by InstallWin7SP1 to locate the downloaded
        /// file.
        /// </summary>
        private string installerFilename = string.Empty;
        /// <summary>
        /// Written only by the completion handler; the download method loops until it becomes true.
        /// </summary>
        private bool isSP1InstallCompleted = false;

        internal Win7SP1Installer(BaseViewModel owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Does not return until the install attempt has finished, which may take an hour or more.
        /// </summary>
        internal void DownloadAndInstallWin7SP1()
        {
            //set the label under the progress bar
            this.Owner.Message = new ErrorMessageType("Downloading Microsoft Windows 7 Service Pack 1. Please stand by...");
            LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);

            // Based on the operating system's bitness, not the process's, so a 32-bit process on
            // 64-bit Windows still gets the X64 installer.
            if (Environment.Is64BitOperatingSystem)
            {
                this.installerFilename = INSTALLER_FILE_NAME_X64;
            }
            else
            {
                this.installerFilename = INSTALLER_FILE_NAME_X86;
            }
            string fileUrl = DOWNLOAD_URL + installerFilename;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Service Pack download URL: " + fileUrl);

            string filePath = DOWNLOAD_DIR + installerFilename;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Service Pack download dir: " + filePath);

            WebClient client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(OnWin7SP1InstallerDownloadCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(OnWin7SP1InstallerDownloadProgressChanged);
            // Returns straight away; the progress and completion handlers above drive everything
            // that follows.
            client.DownloadFileAsync(new Uri(fileUrl), filePath);

            //wait until download has been completed
            while (!this.isSP1InstallCompleted)
            {
                // Polls once a second while the calling thread stays blocked.
                Thread.Sleep(1000);
            }
        }

        private void OnWin7SP1InstallerDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Each progress event overwrites the owner's message with the new percentage, for
            // example "... 57% completed.".
            this.Owner.Message = new ErrorMessageType(
                    "Downloading Microsoft Windows 7 Service Pack 1. " + e.ProgressPercentage +
                    "% completed. Please stand by..."
                    );
        }

        private void OnWin7SP1InstallerDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Service Pack download completed. Error reported: " + (e.Error != null ? e.Error.Message : "None"));

            // A failed download ends the application and no install is attempted.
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
                this.InstallWin7SP1();
            }
            finally
            {
                // Always releases the waiting loop, even if InstallWin7SP1 throws or returns early
                // on a failure exit code.
                this.isSP1InstallCompleted = true;
            }
        }

        private void InstallWin7SP1()
        {
            //can't close window until installation is completed.
            this.Owner.Message = new ErrorMessageType(
                "Installing Microsoft Windows 7 Service Pack 1. " +
                "If a Security Warning dialog box pops up, click \"Run\" to continue installation. " +
                "Please be patient as this may take as much as an hour or more. " +
                "Once the Service Pack is installed, your computer will reboot. " +
                "To continue configuring Wonder Lister, double-click the desktop icon.");
            LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);

            string filePath = DOWNLOAD_DIR + this.installerFilename;
            ProcessStartInfo psi = new ProcessStartInfo();
            // Silent install with the installer's own restart turned off; the restart is issued
            // below only after a success exit code.
            psi.Arguments = "/unattend /nodialog /norestart";
            psi.FileName = filePath;
            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            psi.CreateNoWindow = false;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Service pack install arguments: " + psi.Arguments);

            int exitCode = 0;
            // Blocks until the installer exits. The restart prompt only follows a success exit code.
            using (Process p = System.Diagnostics.Process.Start(psi))
            {
                p.WaitForExit();
                exitCode = p.ExitCode;
            }
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Service pack install completed. ExitCode: " + exitCode);

            // 0 is success; 3010 is success with a restart required.
            if (exitCode != 0 && exitCode != 3010)
            {
                MainWindowViewModel.Instance.Message = new Common.ErrorMessageType(
                       "Microsoft Windows 7 Service Pack 1 install did not complete (exit code " + exitCode +
                       "), Wonder Lister will now close.");
                LogManagerType.LogDebug(BaseViewModel.LogManager, MainWindowViewModel.Instance.Message.Content);
                MainWindowViewModel.Instance.Shutdown();
                return;
            }

            //if no errors, inform user to restart
            MessageBox.Show(
                "Microsoft Windows 7 Service Pack 1 install has completed. Your computer needs to restart. " +
                "After your computer has restarted, Double click the desktop icon of Wonder Lister to continue setting up Wonder Lister. " +
                "Click 'OK' now to restart your computer.",
                "Restart Computer",
                MessageBoxButton.OK
                );

            LogManagerType.LogDebug(BaseViewModel.LogManager, "Restarting computer");
            // Restarts immediately ("/r" restart, "/t 0" no delay) once the OK-only box is
            // dismissed, so the user cannot postpone it.
            Process.Start("shutdown", "/r /t 0");
        }
    }
}
