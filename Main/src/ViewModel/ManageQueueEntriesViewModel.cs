using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// The work in the Queue table: every entry, whatever its status, with what it is for, when it
    /// is scheduled, ran and ended, and how.
    /// </summary>
    public class ManageQueueEntriesViewModel : BaseViewModel
    {
        private DataView _queueEntries;

        public ManageQueueEntriesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Queue Entries";
            QueueEntries = DbManager.GetAllQueueEntries(null).AsDataView();
        }

        public DataView QueueEntries
        {
            get { return _queueEntries; }
            set { SetNotifyingProperty(() => QueueEntries, ref _queueEntries, value); }
        }
    }
}
