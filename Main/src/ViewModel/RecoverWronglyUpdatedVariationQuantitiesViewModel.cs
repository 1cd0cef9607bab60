/*
 * Runs the wrongly-updated-variation recovery on a background worker and shows the returned table
 * as a bindable view with a count message. StartRecovery starts the worker. DoWork stores the
 * result table in a field, and RunWorkerCompleted reads it back on completion after the base
 * completion handling. A null table leaves the previous view and message as they were.
 */
using System.ComponentModel;
using System.Data;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// Revises the active variation listings whose quantities were wrongly updated and shows one
    /// row per variation revised (BLManager.RecoverWronglyUpdatedVariationQuantities).
    /// </summary>
    public class RecoverWronglyUpdatedVariationQuantitiesViewModel : BaseViewModel
    {
        private DataView _revisionsDone;
        /// <summary>
        /// Hands the result from the worker thread to the completion handler; RevisionsDone is only
        /// set from it once the worker has finished.
        /// </summary>
        private DataTable _dtRevisionsDone;

        public RecoverWronglyUpdatedVariationQuantitiesViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Recover Variation Quantities";
        }

        public DataView RevisionsDone
        {
            get { return _revisionsDone; }
            set { SetNotifyingProperty(() => RevisionsDone, ref _revisionsDone, value); }
        }

        internal void StartRecovery()
        {
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync();
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            base.DoWork(sender, e);
            // Runs on the worker thread after the base work handling, so the view itself is not
            // touched here.
            _dtRevisionsDone = BLManager.RecoverWronglyUpdatedVariationQuantities(this);
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            if (_dtRevisionsDone != null)
            {
                RevisionsDone = _dtRevisionsDone.AsDataView();
                // One row per revised variation, so a table of 12 rows gives "12 variations
                // revised.".
                Message = new InfoMessageType(string.Format("{0} variations revised.", _dtRevisionsDone.Rows.Count));
            }
        }
    }
}
