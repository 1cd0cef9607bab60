using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Picks item specifics (name and value pairs from the stored catalogue, to which new pairs can
    /// be added) to apply to all selected listings of the grid that opened it.
    /// </summary>
    public class SelectCISViewModel : BaseViewModel
    {
        #region Fields
        private ShowListingsViewModel _showListingsViewModel;
        private DataView _availableCIS;
        private List<DataRowView> _selectedCIS;
        private string _newCISName;
        private string _newCISValue;
        private bool? _closeDialog;
        private RelayCommand _addCISCommand;
        private RelayCommand _applyCISCommand;
        #endregion

        #region Constructors
        public SelectCISViewModel()
        {
            Header = "Apply Item Specifics";
        }

        /// <summary>
        /// gridViewModel is the grid whose selected records get the item specifics.
        /// </summary>
        public SelectCISViewModel(BaseViewModel gridViewModel, bool isTemplate)
            : base(gridViewModel)
        {
            Header = "Apply Item Specifics";
            Initialize(gridViewModel, isTemplate);
        }
        #endregion

        #region Properties
        public DataView AvailableCIS
        {
            get { return _availableCIS; }
            private set { SetNotifyingProperty(() => AvailableCIS, ref _availableCIS, value); }
        }

        /// <summary>
        /// The chosen pairs (rows with CISName and CISValue), in the order chosen.
        /// </summary>
        public List<DataRowView> SelectedCIS
        {
            get { return _selectedCIS; }
            set { SetNotifyingProperty(() => SelectedCIS, ref _selectedCIS, value); }
        }

        public string NewCISName
        {
            get { return _newCISName; }
            set { SetNotifyingProperty(() => NewCISName, ref _newCISName, value); }
        }

        public string NewCISValue
        {
            get { return _newCISValue; }
            set { SetNotifyingProperty(() => NewCISValue, ref _newCISValue, value); }
        }

        /// <summary>
        /// Gets a value once the item specifics are being applied; the dialog closes on it.
        /// </summary>
        public bool? CloseDialog
        {
            get { return _closeDialog; }
            private set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }
        #endregion

        #region Commands
        public RelayCommand AddCISCommand
        {
            get
            {
                if (_addCISCommand == null)
                {
                    _addCISCommand = new RelayCommand(param => AddCIS());
                }
                return _addCISCommand;
            }
        }

        public RelayCommand ApplyCISCommand
        {
            get
            {
                if (_applyCISCommand == null)
                {
                    _applyCISCommand = new RelayCommand(param => ApplyCIS());
                }
                return _applyCISCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the stored item specifics and remembers the grid they are applied to.
        /// </summary>
        internal void Initialize(BaseViewModel gridViewModel, bool isTemplate)
        {
            _showListingsViewModel = gridViewModel as ShowListingsViewModel;
            LoadCIS();
        }

        private void LoadCIS()
        {
            DataTable dt = DbManager.GetAllCISNamesAndValues();
            AvailableCIS = dt == null ? null : dt.AsDataView();
        }

        /// <summary>
        /// Stores a new name and value pair in the catalogue.
        /// </summary>
        private void AddCIS()
        {
            if (string.IsNullOrWhiteSpace(NewCISName) || string.IsNullOrWhiteSpace(NewCISValue))
            {
                Message = new ErrorMessageType("Both the name and the value of the item specific must be entered.");
                return;
            }
            if (!DbManager.SaveCIS(NewCISName.Trim(), NewCISValue.Trim()))
            {
                Message = new ErrorMessageType("The item specific could not be saved.");
                return;
            }
            NewCISName = null;
            NewCISValue = null;
            Message = null;
            LoadCIS();
        }

        /// <summary>
        /// Applies the chosen pairs to the grid's selected listings in the background and closes
        /// the dialog.
        /// </summary>
        private void ApplyCIS()
        {
            if (SelectedCIS == null || SelectedCIS.Count == 0)
            {
                Message = new ErrorMessageType("Please select at least one item specific.");
                return;
            }
            if (_showListingsViewModel == null)
            {
                Message = new ErrorMessageType("Item specifics can be applied to listings only.");
                return;
            }
            ShowListingsViewModel showListingsViewModel = _showListingsViewModel;
            Task.Run(() => showListingsViewModel.ApplyCIS(this));
            CloseDialog = true;
        }
        #endregion
    }
}
