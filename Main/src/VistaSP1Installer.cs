/*
 * Downloads the Windows Vista Service Pack 1 installer that matches the OS bitness into the user's
 * profile folder, runs it unattended, and on success restarts the computer after a confirmation
 * box. DownloadAndInstallVistaSP1 starts an asynchronous WebClient download, then blocks its
 * calling thread and polls once a second until isSPInstallCompleted is set. The completion handler
 * runs InstallVistaSP1 and sets that flag in a finally block. A download error instead shuts the
 * application down through the main window. Status and progress text go to the owner's Message
 * throughout, so an owner is required.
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
    internal class VistaSP1Installer : BaseViewModel
    {
        private const string DOWNLOAD_URL_X86 = "https://download.microsoft.com/download/3/a/9/3a9b72c2-527d-4694-8a49-84c056d4c34d//";            
        private const string DOWNLOAD_URL_X64 = "https://download.microsoft.com/download/8/3/b/83b8c814-b000-44a4-b667-8c1f58727b8b/";
        private const string INSTALLER_FILE_NAME_X86 = "Windows6.0-KB936330-X86-wave0.exe";
        private const string INSTALLER_FILE_NAME_X64 = "Windows6.0-KB936330-X64-wave0.exe";
        /// <summary>
        /// Static and worked out once per process; the trailing backslash lets file names be
        /// appended directly.
        /// </summary>
        private static string DOWNLOAD_DIR =
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\";
        /// <summary>
        /// Set during the download and read again by InstallVistaSP1 to find the same file on disk.
        /// </summary>
        private string installerFilename = string.Empty;
        /// <summary>
        /// Set only by the download-completed handler; DownloadAndInstallVistaSP1 keeps looping
        /// until it is true.
        /// </summary>
        private bool isSPInstallCompleted = false;

        internal VistaSP1Installer(BaseViewModel owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Returns only after the completion handler has finished the install attempt, which can
        /// take an hour or more.
        /// </summary>
        internal void DownloadAndInstallVistaSP1()
        {
            //set the label under the progress bar
            this.Owner.Message = new ErrorMessageType("Downloading Microsoft Windows Vista Service Pack 1. Please stand by...");
            LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);

            string fileUrl = string.Empty;
            // Chooses between the 64-bit and 32-bit installers, each with its own folder URL,
            // based on the operating system's bitness rather than the process's.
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
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Vista Service Pack 1 download URL: " + fileUrl);

            string filePath = DOWNLOAD_DIR + this.installerFilename;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Vista Service Pack 1 download dir: " + filePath);

            WebClient client = new WebClient();
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(OnVistaSP1InstallerDownloadCompleted);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(OnVistaSP1InstallerDownloadProgressChanged);
            // Returns immediately; the file is written to filePath and the two handlers fire as
            // the download runs and ends.
            client.DownloadFileAsync(new Uri(fileUrl), filePath);

            //wait until download has been completed
            while (!this.isSPInstallCompleted)
            {
                // Polls once a second until the flag is set; the calling thread stays blocked
                // throughout.
                Thread.Sleep(1000);
            }
        }

        private void OnVistaSP1InstallerDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Each progress event replaces the owner's message, for example "... 42% completed.
            // Please stand by...".
            this.Owner.Message = new ErrorMessageType(
                    "Downloading Microsoft Windows Vista Service Pack 1. " + e.ProgressPercentage +
                    "% completed. Please stand by..."
                    );
        }

        private void OnVistaSP1InstallerDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Vista Service Pack 1 download completed. Error reported: " + (e.Error != null ? e.Error.Message : "None"));

            // A failed download ends the application instead of trying to run a partial file.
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
                this.InstallVistaSP1();
            }
            finally
            {
                // Set in finally so the waiting loop is released even when InstallVistaSP1 throws
                // or returns early after a bad exit code.
                this.isSPInstallCompleted = true;
            }
        }

        private void InstallVistaSP1()
        {
            //can't close window until installation is completed.
            this.Owner.Message = new ErrorMessageType(
                "Installing Microsoft Windows Vista Service Pack 1. " +
                "If a Security Warning dialog box pops up, click \"Run\" to continue installation. " +
                "Please be patient as this may take as much as an hour or more. " +
                "Once the Service Pack is installed, your computer will reboot. " +
                "To continue configuring Wonder Lister, double-click the desktop icon.");
            LogManagerType.LogDebug(BaseViewModel.LogManager, this.Owner.Message.Content);

            string filePath = DOWNLOAD_DIR + this.installerFilename;
            ProcessStartInfo psi = new ProcessStartInfo();
            // Runs the installer without prompts and stops it from restarting by itself, so the
            // restart happens only below, after the message box.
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
                       "Microsoft Windows Vista Service Pack 1 install did not complete (exit code " + exitCode +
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
            // Once the box is dismissed, restarts the computer immediately ("/r" restarts, "/t 0"
            // means no delay). The box has only an OK button, so the user cannot decline.
            Process.Start("shutdown", "/r /t 0");
        }
    }
}
