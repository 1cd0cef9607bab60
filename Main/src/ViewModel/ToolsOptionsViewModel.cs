using System;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// The Tools / Options screen. It backs up the program's database, as the version upgrade asks
    /// before it changes the database.
    /// </summary>
    public class ToolsOptionsViewModel : BaseViewModel
    {
        public ToolsOptionsViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Options";
            ViewTitle = "Options";
        }

        /// <summary>
        /// Writes a full backup of the database to a new file in the backup folder the database
        /// manager chooses (the BackupDirectory setting or its default). The outcome is shown as
        /// the message.
        /// </summary>
        public void BackupDatabase()
        {
            try
            {
                string errorMessage, actualBackupFileFullPath;
                DbManager.BackupDatabase(null, out errorMessage, out actualBackupFileFullPath);

                if (!String.IsNullOrWhiteSpace(errorMessage))
                {
                    Message = new ErrorMessageType("Database backup failed: " + errorMessage);
                    return;
                }
                Message = new InfoMessageType("Database backed up to " + actualBackupFileFullPath);
            }
            catch (Exception exc)
            {
                Message = new ErrorMessageType("Database backup failed: " + exc.Message);
            }
        }
    }
}
