using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Picks item specifics (name and value pairs from the stored catalogue) to apply to every
    /// listing or listing template selected in the grid it was opened from. Apply hands the
    /// selection to that grid's view model, which revises the listings in the background.
    /// </summary>
    public class SelectCISViewModel : BaseViewModel
    {
        #region Fields

        private BaseViewModel _listingsViewModel;
        private bool _isForListingTemplates;

        #endregion

        #region Properties

        private DataView _availableCIS = null;
        public DataView AvailableCIS
        {
            get
            {
                return _availableCIS;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableCIS, ref _availableCIS, value);
            }
        }

        private List<DataRowView> _selectedCIS = null;
        /// <summary>
        /// The chosen rows (CISName, CISValue), in selection order.
        /// </summary>
        public List<DataRowView> SelectedCIS
        {
            get
            {
                return _selectedCIS;
            }
            set
            {
                SetNotifyingProperty(() => SelectedCIS, ref _selectedCIS, value);
            }
        }

        private bool? _closeDialog = null;
        /// <summary>
        /// Null while the dialog is open; true once applied, false when cancelled.
        /// </summary>
        public bool? CloseDialog
        {
            get
            {
                return _closeDialog;
            }
            private set
            {
                SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value);
            }
        }

        private RelayCommand _applyCommand = null;
        public RelayCommand ApplyCommand
        {
            get
            {
                if (_applyCommand == null)
                {
                    _applyCommand = new RelayCommand(param => this.Apply(), param => this.SelectedCIS != null && this.SelectedCIS.Count > 0, false);
                }
                return _applyCommand;
            }
        }

        private RelayCommand _cancelCommand = null;
        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(param => this.CloseDialog = false, false);
                }
                return _cancelCommand;
            }
        }

        #endregion

        #region Constructors

        public SelectCISViewModel()
        {
            this.Header = "Apply Item Specifics";
            this.ViewTitle = "Select the item specifics to apply to the selected items";
        }

        public SelectCISViewModel(BaseViewModel listingsViewModel, bool isForListingTemplates)
            : base(listingsViewModel)
        {
            this.Header = "Apply Item Specifics";
            this.ViewTitle = "Select the item specifics to apply to the selected items";
            Initialize(listingsViewModel, isForListingTemplates);
        }

        #endregion

        /// <summary>
        /// listingsViewModel is the grid's view model: ShowListingsViewModel for listings,
        /// ShowListingTemplatesViewModel for listing templates.
        /// </summary>
        public void Initialize(BaseViewModel listingsViewModel, bool isForListingTemplates)
        {
            _listingsViewModel = listingsViewModel;
            _isForListingTemplates = isForListingTemplates;
            this.SelectedCIS = null;
            this.CloseDialog = null;
            this.AvailableCIS = DbManager.GetAllCISNamesAndValues().AsDataView();
        }

        private void Apply()
        {
            this.CloseDialog = true;
            if (_isForListingTemplates)
            {
                ShowListingTemplatesViewModel sltvm = _listingsViewModel as ShowListingTemplatesViewModel;
                if (sltvm != null)
                {
                    Task.Run(() => sltvm.ApplyCIS(this));
                }
            }
            else
            {
                ShowListingsViewModel slvm = _listingsViewModel as ShowListingsViewModel;
                if (slvm != null)
                {
                    Task.Run(() => slvm.ApplyCIS(this));
                }
            }
        }
    }
}
