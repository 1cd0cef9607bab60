/*
 * Holds per-table counters and progress values for display: local and cloud record counts, their
 * difference, the saved count, timing, API call count and a progress message. Every property only
 * stores its value and raises a change notification through SetNotifyingProperty. Nothing here
 * computes or checks them, so the code that sets them must keep them consistent with each other.
 */
using System;
using System.Linq.Expressions;

namespace Main.ViewModel
{
    public class SelectedTableRecord : BaseViewModel
    {
        private string _tableName;
        public string TableName
        {
            get { return _tableName; }
            set { SetNotifyingProperty(() => this.TableName, ref _tableName, value); }
        }

        private int _nbrExistingInLocal;
        public int NbrExistingInLocal
        {
            get { return _nbrExistingInLocal; }
            set { SetNotifyingProperty(() => this.NbrExistingInLocal, ref _nbrExistingInLocal, value); }
        }

        private int _nbrExistingInCloud;
        public int NbrExistingInCloud
        {
            get { return _nbrExistingInCloud; }
            set { SetNotifyingProperty(() => this.NbrExistingInCloud, ref _nbrExistingInCloud, value); }
        }

        /// <summary>
        /// Diff = NbrInLocal - NbrInCloud
        /// </summary>
        private int _difference;
        /// <summary>
        /// Difference is not recomputed when either count changes; whoever sets the counts must set
        /// it too, for example 120 local and 100 in the cloud gives 20.
        /// </summary>
        public int Difference
        {
            get { return _difference; }
            set { SetNotifyingProperty(() => this.Difference, ref _difference, value); }
        }

        private int _nbrSaved;
        public int NbrSaved
        {
            get { return _nbrSaved; }
            set { SetNotifyingProperty(() => this.NbrSaved, ref _nbrSaved, value); }
        }

        /// <summary>
        /// Nullable, so it stays null until a start time is assigned.
        /// </summary>
        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set { SetNotifyingProperty(() => this.StartTime, ref _startTime, value); }
        }

        private int _elapsedTime;
        public int ElapsedTime
        {
            get { return _elapsedTime; }
            set { SetNotifyingProperty(() => this.ElapsedTime, ref _elapsedTime, value); }
        }

        private int _timeRemaining;
        public int TimeRemaining
        {
            get { return _timeRemaining; }
            set { SetNotifyingProperty(() => this.TimeRemaining, ref _timeRemaining, value); }
        }

        private int _apiCallCount;
        public int APICallCount
        {
            get { return _apiCallCount; }
            set { SetNotifyingProperty(() => this.APICallCount, ref _apiCallCount, value); }
        }

        private string _progressMessage;
        public string ProgressMessage
        {
            get { return _progressMessage; }
            set { SetNotifyingProperty(() => this.ProgressMessage, ref _progressMessage, value); }
        }

        /// <summary>
        /// Passes a null owner to the base, so the record stands alone, unlike the view models here
        /// that take an owner.
        /// </summary>
        public SelectedTableRecord()
            :base (null)
        {
        }
    }
}
