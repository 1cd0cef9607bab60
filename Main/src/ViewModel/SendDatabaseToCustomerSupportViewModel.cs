/*
 * Backs up the local database, zips the backup and uploads the archive, reporting each stage to
 * the user through Message. The command runs one method that works in three steps. First it asks
 * DbManager for a backup written into a folder under common application data. It then zips that
 * backup and uploads the archive either by FTP or over HTTPS, depending on a static flag in
 * MainWindowViewModel. A backup or compression failure ends the run with an error, while upload
 * failures are logged and reported after the attempt loop.
 */
using System;
using System.Linq.Expressions;

using Main.Helper;
using eBayAPIManager;
using Common;
using System.Data.SqlClient;
using System.IO.Compression;
using System.IO;
using System.Net;

namespace Main.ViewModel
{
    public class SendDatabaseToCustomerSupportViewModel : BaseViewModel
    {
        private RelayCommand _sendDatabaseToCustomerSupportCommand;
        public RelayCommand SendDatabaseToCustomerSupportCommand
        {
            get
            {
                if (_sendDatabaseToCustomerSupportCommand == null)
                {
                    // Created on the first get and reused by every later access.
                    _sendDatabaseToCustomerSupportCommand = new RelayCommand(param => SendDatabaseToCustomerSupport(), false);
                }

                return _sendDatabaseToCustomerSupportCommand;
            }
        }

        public SendDatabaseToCustomerSupportViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Send database to Customer Support";
        }

        private void SendDatabaseToCustomerSupport()
        {
            // Declared outside the try so the upload step after it can use the base name and the
            // archive path.
            String fileName = null;
            String zipFileName = null;
            try
            {
                this.Message = new InfoMessageType("Database Backup in progress. This may take a long time depending on the volume of data in your local database. Please stand by...");
                // Backup and archive are written here; the folder is created if it does not exist
                // yet.
                String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\DordaNix";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // The name joins the customer id with the UTC tick count, so separate runs get
                // separate files, e.g. id 42 gives "42_backup_" followed by the ticks.
                fileName = MainWindowViewModel.CustomerUserId + "_backup_" + DateTime.UtcNow.Ticks.ToString();
                String localFileName = folderPath + "\\" + fileName + ".bak";

                string errorPath, serverFilePath;
                BaseViewModel.DbManager.BackupDatabase(localFileName, out errorPath, out serverFilePath);

                // check for errors
                if (!String.IsNullOrWhiteSpace(errorPath))
                {
                    // BackupDatabase reports failure through this text rather than an exception;
                    // when it is not blank, no archive is made or sent.
                    this.Message = new ErrorMessageType(errorPath);
                    return;
                }

                this.Message = new InfoMessageType("Database Backup completed. Compressing the backup. Please stand by...");

                // now to compress the file
                zipFileName  = folderPath + "\\" + fileName + ".zip";

                // Disposing the archive at the end of the using block completes it on disk before
                // the upload reads the file.
                using (ZipArchive newFile = ZipFile.Open(zipFileName, ZipArchiveMode.Create))
                {
                    // Inside the archive the entry keeps the same .bak name as the backup file.
                    ZipArchiveEntry test2 = newFile.CreateEntryFromFile(localFileName, fileName + ".bak");
                }
            }
            catch (Exception exc)
            {
                // An exception from creating the folder, the backup or the zipping ends the run
                // here, so the upload is skipped.
                this.Message = new ErrorMessageType("Database Backup failed. Exception: " + exc.Message);
                return;
            }


            this.Message = new InfoMessageType("Sending database. Please stand by...");
            int numAttempts = 1;
            String sendExceptionMessage = null;

            // A failed attempt records its message and continues to the next one, and a successful
            // attempt breaks out. With numAttempts set to 1, only one attempt is made.
            for (int count = 0; count < numAttempts; count++)
            {
                try
                {
                    if (MainWindowViewModel.isDbUploadViaFTPEnabled)
                    {
                        FTPClient ftp = new FTPClient("ftp://ftp.support-desk.example:8890", "anonymous", "admin@support-desk.example");

                        // The remote name includes the attempt index, so attempt 0 uploads
                        // "<base>_0.zip".
                        ftp.upload(fileName + "_" + count + ".zip", zipFileName);
                    }
                    else
                    {
                        using (WebClient client = new WebClient())
                        {
                            client.UploadFile("https://dbupload.support-desk.example", zipFileName);
                        }
                    }

                    this.Message = new InfoMessageType("Database successfully sent to DordaNix Customer Support.");
                    
                }
                catch (Exception exc)
                {
                    // Kept so that the error shown after the loop carries the text of the last
                    // failure.
                    sendExceptionMessage = exc.Message;
                    LogManagerType.LogException(BaseViewModel.LogManager, exc);
                    continue;
                }
                break;
            }  

            // A recorded failure replaces the current message with an error that includes the
            // exception text.
            if (!String.IsNullOrWhiteSpace(sendExceptionMessage))
            {
                this.Message = new ErrorMessageType("Could not send database. Please try again after some time. If the problem continues, please email support@support-desk.example with error: " + sendExceptionMessage);
                return;
            }

        }

    }


}
