using System;
using System.Collections.Generic;
using System.Data;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    /// <summary>
    /// The bulk jobs the program submitted to eBay (the Jobs table), newest first; the view hands
    /// back the rows the user selects.
    /// </summary>
    public class ManageJobsSubmittedToeBayViewModel : BaseViewModel
    {
        private DataView _availableJobs;
        private List<DataRowView> _selectedJobs;

        public ManageJobsSubmittedToeBayViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Jobs Submitted to eBay";
            AvailableJobs = DbManager.ExecuteSelectSQL("SELECT * FROM " + TableNamesEnum.Jobs + " ORDER BY CreationTime DESC").AsDataView();
        }

        public DataView AvailableJobs
        {
            get { return _availableJobs; }
            set { SetNotifyingProperty(() => AvailableJobs, ref _availableJobs, value); }
        }

        public List<DataRowView> SelectedJobs
        {
            get { return _selectedJobs; }
            set { SetNotifyingProperty(() => SelectedJobs, ref _selectedJobs, value); }
        }
    }
}
