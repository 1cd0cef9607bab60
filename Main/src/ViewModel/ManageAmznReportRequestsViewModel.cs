/*
 * Loads the Amazon report request rows once, at construction, into a bindable view, and holds the
 * rows the user selects; both properties raise change notification so bound controls refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// Lists the Amazon report requests recorded in the database; the view hands back the rows
    /// the user selects.
    /// </summary>
    public class ManageAmznReportRequestsViewModel : BaseViewModel
    {
        private DataView _reportRequests;
        private List<DataRowView> _selectedRportRequests;

        public ManageAmznReportRequestsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Amazon Report Requests";
            // The four nulls go straight to the query, and the result is wrapped with AsDataView
            // so the grid can bind to it.
            ReportRequests = DbManager.GetAllAmznReportRequests(null, null, null, null).AsDataView();
        }

        public DataView ReportRequests
        {
            get { return _reportRequests; }
            set { SetNotifyingProperty(() => ReportRequests, ref _reportRequests, value); }
        }

        /// <summary>
        /// Null until the view assigns a selection, since the constructor never sets it.
        /// </summary>
        public List<DataRowView> SelectedRportRequests
        {
            get { return _selectedRportRequests; }
            set { SetNotifyingProperty(() => SelectedRportRequests, ref _selectedRportRequests, value); }
        }
    }
}
