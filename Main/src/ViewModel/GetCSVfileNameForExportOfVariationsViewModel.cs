using System;
using System.Data;
using System.Diagnostics;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Asks for the file the listing's variations are written to, then writes them there as CSV:
    /// the variation names, SKU, price, quantities, costs and product IDs of each row, without the
    /// thumbnail. The dialog closes once the file is written or the user cancels.
    /// </summary>
    public class GetCSVfileNameForExportOfVariationsViewModel : BaseViewModel
    {
        private readonly VariationsViewModel _variationsViewModel;

        private RelayCommand _exportCommand;
        private RelayCommand _cancelCommand;
        private string _csvFilename;
        private bool? _closeDialog;

        public GetCSVfileNameForExportOfVariationsViewModel(VariationsViewModel variationsViewModel)
            : base(variationsViewModel)
        {
            this.Header = "Export Variations as CSV";
            _variationsViewModel = variationsViewModel;
            this.CanPreview = true;
        }

        #region Properties

        public RelayCommand ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                {
                    _exportCommand = new RelayCommand(p => Export(), false);
                }
                return _exportCommand;
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(p => this.CloseDialog = true, false);
                }
                return _cancelCommand;
            }
        }

        public string CSVFilename
        {
            get { return _csvFilename; }
            set { SetNotifyingProperty(() => CSVFilename, ref _csvFilename, value); }
        }

        /// <summary>
        /// Whether the written file is opened with its associated program.
        /// </summary>
        public bool CanPreview
        {
            get;
            set;
        }

        /// <summary>
        /// Null while the dialog is open; any value closes it.
        /// </summary>
        public bool? CloseDialog
        {
            get { return _closeDialog; }
            set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }

        #endregion Properties

        private void Export()
        {
            if (string.IsNullOrWhiteSpace(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("Please enter the name of the CSV file");
                return;
            }
            if (_variationsViewModel.AvailableVariations == null || _variationsViewModel.AvailableVariations.Count == 0)
            {
                this.Message = new ErrorMessageType("There are no variations to export");
                return;
            }

            DataTable dtVariations = _variationsViewModel.AvailableVariations.ToTable();
            if (dtVariations.Columns.Contains(VariationsViewModel.COLNM_THUMBNAIL))
            {
                dtVariations.Columns.Remove(VariationsViewModel.COLNM_THUMBNAIL);
            }

            try
            {
                GridUtil.ExportGridAsCSV(dtVariations, this.CSVFilename);
            }
            catch (Exception ex)
            {
                this.Message = new ErrorMessageType(ex.Message);
                return;
            }

            if (this.CanPreview)
            {
                try
                {
                    Process.Start(this.CSVFilename);
                }
                catch (Exception)
                {
                    // The file stays written when no program opens it.
                }
            }
            this.CloseDialog = true;
        }
    }
}
