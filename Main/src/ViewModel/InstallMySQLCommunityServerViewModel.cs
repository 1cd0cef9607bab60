using System;
using System.Diagnostics;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// Helps install MySQL Community Server: the user enters the administrator password twice,
    /// and the MySQL installer's download page is opened for the installation, in which that
    /// password is to be given.
    /// </summary>
    public class InstallMySQLCommunityServerViewModel : BaseViewModel
    {
        private const string MYSQL_INSTALLER_DOWNLOAD_URL = "https://dev.mysql.com/downloads/installer/";

        private string _sqlServerSAPwd;
        private string _sqlServerSAPwd2;

        public InstallMySQLCommunityServerViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Install MySQL Community Server";
        }

        public string SQLServerSAPwd
        {
            get { return _sqlServerSAPwd; }
            set { SetNotifyingProperty(() => SQLServerSAPwd, ref _sqlServerSAPwd, value); }
        }

        /// <summary>
        /// The password typed a second time, to catch typing errors.
        /// </summary>
        public string SQLServerSAPwd2
        {
            get { return _sqlServerSAPwd2; }
            set { SetNotifyingProperty(() => SQLServerSAPwd2, ref _sqlServerSAPwd2, value); }
        }

        public void DownloadMySQLServerInstaller()
        {
            if (String.IsNullOrWhiteSpace(SQLServerSAPwd))
            {
                Message = new ErrorMessageType("Please enter the administrator password.");
                return;
            }
            if (SQLServerSAPwd != SQLServerSAPwd2)
            {
                Message = new ErrorMessageType("The two passwords entered do not match.");
                return;
            }

            Process.Start(MYSQL_INSTALLER_DOWNLOAD_URL);
            Message = new InfoMessageType("Download and run the MySQL installer, and give it the administrator password you entered.");
        }
    }
}
