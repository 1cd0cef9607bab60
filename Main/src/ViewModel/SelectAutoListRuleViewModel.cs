/*
 * Lists the auto list rules read from the database as a DataView and holds the row the user picks;
 * both properties raise change notifications through SetNotifyingProperty.
 */
using Main.Helper;
using System.Data;
using System.Linq.Expressions;

namespace Main.ViewModel
{
    public class SelectAutoListRuleViewModel : BaseViewModel
    {
        private DataView _availableAutoListRules;
        public DataView AvailableAutoListRules
        {
            get { return _availableAutoListRules; }
            set
            {
                SetNotifyingProperty(() => this.AvailableAutoListRules, ref _availableAutoListRules, value);
            }
        }

        private DataRowView _selectedAutoListRule;
        public DataRowView SelectedAutoListRule
        {
            get { return _selectedAutoListRule; }
            set
            {
                SetNotifyingProperty(() => this.SelectedAutoListRule, ref _selectedAutoListRule, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner"></param>
        public SelectAutoListRuleViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Select auto list rule";

            // Loads the rules as the last constructor step, so AvailableAutoListRules is filled
            // once the object exists; the owner may be left null.
            Initialize();
        }

        private void Initialize()
        {
            this.AvailableAutoListRules = DbManager.GetAllAutoListRules(false).AsDataView();
        }

    }
}
