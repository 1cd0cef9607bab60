/*
 * Search sends the trimmed keywords for the given site to the marketplace API and copies each
 * suggestion's ID, name and percentage into a new table, which the view shows through
 * SuggestedCategories. Select keeps the chosen row and Cancel clears it. Both then set AllDone,
 * after which the caller reads SelectedCategory.
 */
using System;
using System.Data;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Categories the marketplace suggests for keywords on a site. Choosing one, or cancelling,
    /// sets AllDone, on which the dialog closes.
    /// </summary>
    public class GetSuggestedCategoriesViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Fixed at construction; each search is made for this site.
        /// </summary>
        private readonly SiteCodeType _siteCode;
        private string _keywords;
        private DataView _suggestedCategories;
        private DataRowView _selectedCategory;
        private bool _allDone;
        private RelayCommand _searchCommand;
        private RelayCommand _selectCommand;
        private RelayCommand _cancelCommand;
        #endregion

        #region Constructor
        public GetSuggestedCategoriesViewModel(SiteCodeType siteCode)
            : base(null)
        {
            Header = "Suggested Categories";
            _siteCode = siteCode;
        }
        #endregion

        #region Properties
        public string Keywords
        {
            get { return _keywords; }
            set { SetNotifyingProperty(() => Keywords, ref _keywords, value); }
        }

        public DataView SuggestedCategories
        {
            get { return _suggestedCategories; }
            private set { SetNotifyingProperty(() => SuggestedCategories, ref _suggestedCategories, value); }
        }

        public DataRowView SelectedCategory
        {
            get { return _selectedCategory; }
            set { SetNotifyingProperty(() => SelectedCategory, ref _selectedCategory, value); }
        }

        public bool AllDone
        {
            get { return _allDone; }
            private set { SetNotifyingProperty(() => AllDone, ref _allDone, value); }
        }
        #endregion

        #region Commands
        public RelayCommand SearchCommand
        {
            get
            {
                if (_searchCommand == null) _searchCommand = new RelayCommand(p1 => Search(), false);
                return _searchCommand;
            }
        }

        public RelayCommand SelectCommand
        {
            get
            {
                // Enabled only while a row is selected, so the caller finds SelectedCategory set
                // when AllDone turns true.
                if (_selectCommand == null) _selectCommand = new RelayCommand(p1 => AllDone = true, p1 => SelectedCategory != null, false);
                return _selectCommand;
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                // The selection is cleared before AllDone is set, so the caller sees null as soon
                // as the dialog closes.
                if (_cancelCommand == null) _cancelCommand = new RelayCommand(p1 => { SelectedCategory = null; AllDone = true; }, false);
                return _cancelCommand;
            }
        }
        #endregion

        #region Methods
        private void Search()
        {
            if (string.IsNullOrWhiteSpace(Keywords))
            {
                Message = new ErrorMessageType("Please enter keywords");
                return;
            }

            MyApiResponseType response = ApiManager.GetSuggestedCategories(_siteCode, Keywords.Trim());
            // On failure the previous list and selection stay as they were.
            if (!response.IsSuccessful())
            {
                Message = new ErrorMessageType(response.GetFirstErrorMessage);
                return;
            }

            DataTable dtCategories = new DataTable();
            dtCategories.Columns.Add("CategoryID", typeof(string));
            dtCategories.Columns.Add("CategoryName", typeof(string));
            dtCategories.Columns.Add("PercentItemFound", typeof(int));

            GetSuggestedCategoriesResponseType suggestedResponse = response.ApiResponse as GetSuggestedCategoriesResponseType;
            // With no suggestion array the table stays empty and the message reports 0 categories.
            if (suggestedResponse != null && suggestedResponse.SuggestedCategoryArray != null)
            {
                foreach (SuggestedCategoryType suggestedCategory in suggestedResponse.SuggestedCategoryArray)
                {
                    dtCategories.Rows.Add(suggestedCategory.Category.CategoryID, suggestedCategory.Category.CategoryName, suggestedCategory.PercentItemFound);
                }
            }

            SuggestedCategories = dtCategories.AsDataView();
            // The old selection belongs to the previous view, so it is cleared with each new list.
            SelectedCategory = null;
            Message = new InfoMessageType(dtCategories.Rows.Count + " categories suggested.");
        }
        #endregion
    }
}
