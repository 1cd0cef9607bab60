using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// The mail server settings used to send emails.
    /// </summary>
    public class EmailConfigDOType : BaseDOType
    {
        public string ServerName { get; set; }
        public string Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool UseSSL { get; set; }
    }
}
