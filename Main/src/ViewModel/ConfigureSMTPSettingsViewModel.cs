using System;
using Common;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// Configures the mail server emails are sent through. The settings are kept in the
    /// EmailConfig setting as "ServerName=...,Port=...,UserName=...,Password=...,UseSSL=...",
    /// the form BLManager.ReadEmailConfig reads.
    /// </summary>
    public class ConfigureSMTPSettingsViewModel : BaseViewModel
    {
        public ConfigureSMTPSettingsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Configure SMTP Settings";

            EmailConfigDOType emailConfig = BLManager.ReadEmailConfig();
            if (emailConfig != null)
            {
                ServerName = emailConfig.ServerName;
                Port = emailConfig.Port;
                UserName = emailConfig.UserName;
                Password = emailConfig.Password;
                UseSSL = emailConfig.UseSSL;
            }
        }

        #region Properties

        public string ServerName { get; set; }
        public string Port { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Set by the view from its PasswordBox before SaveEmailConfig runs.
        /// </summary>
        public string Password { get; set; }
        public bool UseSSL { get; set; }

        #endregion Properties

        /// <summary>
        /// Server name and port are required, the port must be a number, and no field may hold
        /// ',' or '=', the setting's separators.
        /// </summary>
        internal void SaveEmailConfig()
        {
            int port;
            if (String.IsNullOrWhiteSpace(ServerName) || !Int32.TryParse(Port, out port))
            {
                Message = new ErrorMessageType("Please enter the server name and a numeric port.");
                return;
            }

            foreach (string field in new string[] { ServerName, Port, UserName, Password })
            {
                if (field != null && (field.Contains(",") || field.Contains("=")))
                {
                    Message = new ErrorMessageType("The settings may not contain ',' or '='.");
                    return;
                }
            }

            string value = "ServerName=" + ServerName.Trim()
                + ",Port=" + Port.Trim()
                + ",UserName=" + (UserName ?? string.Empty).Trim()
                + ",Password=" + (Password ?? string.Empty)
                + ",UseSSL=" + UseSSL.ToString();
            DbManager.SaveSettings(SettingNameEnum.EmailConfig.ToString(), value);

            Message = new InfoMessageType("SMTP settings saved.");
            OnRequestClose();
        }
    }
}
