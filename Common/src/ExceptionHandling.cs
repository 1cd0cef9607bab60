using System;
using System.IO;
using System.Net;

namespace Common
{
    /// <summary>
    /// Utility class that is used to send error reports to WL Customer Support.
    /// </summary>
    public static class CustomerSupportManager
    {
        public static string AppReleaseType;
        public static string AppVersionString;

        public static string WL_FTP_ERROR_REPORTS_ADDR { get; set; }
        public static string WL_FTP_ERROR_REPORT_UN { get; set; }
        public static string WL_FTP_ERROR_REPORT_PWD { get; set; }

        /// <summary>
        /// This is used to send error report to Wonder Lister Customer Support via FTP.
        /// </summary>
        public static void SendExceptionReport(string userId, Exception exception, SendErrorReportsToCSEnum sendOption, string userData = null)
        {
            try
            {
                if (sendOption == SendErrorReportsToCSEnum.Never)
                {
                    return;
                }
                else if (sendOption == SendErrorReportsToCSEnum.Prompt)
                {
                    string message = "An unexpected error has occurred. Many a times, the error is specific to your computer or database or your operating environment. Before a fix can be provided, the cause of the error needs to be diagnosed. It is highly recommended that you help us in quickly diagnosing the cause of this error by sending the error report to Wonder Lister Customer Support." + Environment.NewLine + " Would you like to send an error report to Wonder Lister Customer Support?";
                    string caption = "Send error report to Wonder Lister Customer Support";
                    if (System.Windows.MessageBox.Show(message, caption, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                        return;
                }

                string errorReport = PrepareErrorReport(exception, userData);
                SendErrorReportToCustomerSupport(userId, errorReport);
            }
            catch (Exception)
            { 
                //ignore any problems. Don't need to bother user since we are attempting to send error report to CS without user's knowledge
            }
        }

        public static void SendSetupReport(string userId, string userData)
        {
            try
            {
                string errorReport = PrepareErrorReport(null, userData);
                SendErrorReportToCustomerSupport(userId, errorReport);
            }
            catch (Exception)
            {
                //ignore any problems. Don't need to bother user since we are attempting to send error report to CS without user's knowledge
            }
        }

        private static string PrepareErrorReport(Exception exception, string userData)
        {
            string result = "This error report was prepared on: " + DateTime.UtcNow.ToString() + Environment.NewLine;
            result += "ReleaseType: " + AppReleaseType + Environment.NewLine;
            result += "Version: " + AppVersionString + Environment.NewLine;
            result += "Computer name: " + System.Net.Dns.GetHostName() + Environment.NewLine;

            string ipAddress = String.Empty;
            foreach (IPAddress ip in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
            {
                if (!string.IsNullOrWhiteSpace(ipAddress))
                {
                    ipAddress += ",";
                }
                ipAddress += ip.ToString();
            }
            result += "IP Addr: " + ipAddress + Environment.NewLine;
            result += "*****************************************************************************************************" + Environment.NewLine;
            result += "Exception stack trace follows: " + Environment.NewLine;
            result += "*****************************************************************************************************" + Environment.NewLine;
            while (exception != null)
            {
                result += exception.Message;
                result += Environment.NewLine;
                result += exception.StackTrace;
                result += Environment.NewLine;
                exception = exception.InnerException;
            }

            if (!String.IsNullOrWhiteSpace(userData))
            {
                result += "*****************************************************************************************************" + Environment.NewLine;
                result += "User data follows: " + Environment.NewLine;
                result += "*****************************************************************************************************" + Environment.NewLine;
                result += userData + Environment.NewLine;
            }

            result += "*****************************************************************************************************" + Environment.NewLine;
            result += "System Configuration follows: " + Environment.NewLine;
            result += "*****************************************************************************************************" + Environment.NewLine;
            result += UtilsType.GetSystemInfoAsString;

            return result;
        }

        private static void SendErrorReportToCustomerSupport(string userId, string errorReport)
        {
            //save the text to file first
            string fileName = System.IO.Path.GetTempFileName();
            File.AppendAllText(fileName, errorReport);
            
            //upload the file now
            string finalFileName = userId + "_ErrorReport_" + Guid.NewGuid() + ".txt";
            FTPClient ftpClient = new FTPClient(CustomerSupportManager.WL_FTP_ERROR_REPORTS_ADDR, CustomerSupportManager.WL_FTP_ERROR_REPORT_UN, CustomerSupportManager.WL_FTP_ERROR_REPORT_PWD);
            ftpClient.upload(finalFileName, fileName);
        }
    }

    /// <summary>
    ///  FTP utility used to upload files.
    /// </summary>
    public class FTPClient
    {
        private string host = null;
        private string user = null;
        private string pass = null;
        private FtpWebRequest ftpRequest = null;
        private Stream ftpStream = null;
        private int bufferSize = 16384;

        /* Construct Object */
        public FTPClient(string hostIP, string userName, string password)
        {
            host = hostIP;
            user = userName;
            pass = password;
        }

        /* Upload File */
        public void upload(string remoteFile, string localFile) 
        {
            FileStream localFileStream = null;

            try
            {
                /* Create an FTP Request */
                ftpRequest = (FtpWebRequest)FtpWebRequest.Create(host + "/" + remoteFile);
                /* Log in to the FTP Server with the User Name and Password Provided */
                ftpRequest.Credentials = new NetworkCredential(user, pass);
                /* Send the credentials and the file over TLS (FTPS) */
                ftpRequest.EnableSsl = true;
                /* When in doubt, use these options */
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;
                ftpRequest.KeepAlive = false;
                ftpRequest.ReadWriteTimeout = 3600000;
                /* Specify the Type of FTP Request */
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                /* Establish Return Communication with the FTP Server */
                ftpStream = ftpRequest.GetRequestStream();
                /* Open a File Stream to Read the File for Upload */
                localFileStream = new FileStream(localFile, FileMode.Open);
                /* Buffer for the Uploaded Data */
                byte[] byteBuffer = new byte[bufferSize];
                int bytesSent = localFileStream.Read(byteBuffer, 0, bufferSize);
                /* Upload the File by Sending the Buffered Data Until the Transfer is Complete */
                while (bytesSent != 0)
                {
                    ftpStream.Write(byteBuffer, 0, bytesSent);
                    bytesSent = localFileStream.Read(byteBuffer, 0, bufferSize);
                }
            }
            finally 
            {
                /* Resource Cleanup */
                if (localFileStream != null)
                {
                    localFileStream.Close();
                    localFileStream = null;
                }

                if (ftpStream != null)
                {
                    try
                    {
                        ftpStream.Close();
                        ftpStream = null;
                    }
                    catch (Exception)
                    {
                        //just eat it for now because it doesn't matter
                    }
                }
                if (ftpRequest != null)
                {
                    ftpRequest = null;
                }
            }
            return;
        }

    }
}
