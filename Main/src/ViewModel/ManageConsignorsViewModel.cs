/*
 * Lists consignors from the database beside an embedded editor. The selected row's DataRow is
 * passed to the editor, or null when nothing is selected or the add command runs. A
 * ConsignorChangedEventObj on the event bus reloads the list, and Cleanup removes that
 * subscription.
 */
using System.Data;
using System.Windows;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ManageConsignorsViewModel : BaseViewModel
    {
        RelayCommand _addConsignorCommand;

        DataView _availableConsignors;
        DataRowView _selectedConsignor;

        public ManageConsignorsViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Manage Consignors";

            // Created before Initialize because loading the list sets SelectedConsignor to null,
            // and that setter calls the editor.
            this.ConsignorEditorViewModelObj = new ConsignorEditorViewModel(this);
            this.ConsignorEditorViewModelObj.HideCloseButton = true;
            this.ConsignorEditorViewModelObj.AreViewInstructionsVisible = false;
            this.ConsignorEditorViewModelObj.IsDisplayCloseButtonVisible = false;

            Initialize();

            // Until Cleanup runs, the event bus instance keeps this view model reachable through
            // the handler.
            EventBus<ConsignorChangedEventObj>.Instance.MessageHandler += new System.EventHandler<EventBusEventArgs<ConsignorChangedEventObj>>(OnConsignorChangedEvent);
        }

        public override void Cleanup()
        {
            // A delegate for the same method and target is equal to the one added, so the
            // constructor's handler is removed.
            EventBus<ConsignorChangedEventObj>.Instance.MessageHandler -= new System.EventHandler<EventBusEventArgs<ConsignorChangedEventObj>>(OnConsignorChangedEvent);
        }

        #region Public interface

        public RelayCommand AddConsignorCommand
        {
            get
            {
                if (_addConsignorCommand == null)
                {
                    _addConsignorCommand = new RelayCommand((p1) => AddConsignor());
                }

                return _addConsignorCommand;
            }
        }

        public ConsignorEditorViewModel ConsignorEditorViewModelObj
        {
            get;
            private set;
        }

        public DataView AvailableConsignors
        {
            get { return _availableConsignors; }
            set
            {
                if (_availableConsignors != value)
                {
                    _availableConsignors = value;
                    this.OnPropertyChanged("AvailableConsignors");
                    this.OnPropertyChanged("ConsignorsGridVisibility");

                    // Here the list change is announced before the selection is cleared; the
                    // editor is reset with null either way.
                    SelectedConsignor = null;
                }
            }
        }

        public DataRowView SelectedConsignor
        {
            get { return _selectedConsignor; }
            set
            {
                _selectedConsignor = value;
                this.OnPropertyChanged("SelectedConsignor");

                this.ConsignorEditorViewModelObj.Initialize((_selectedConsignor == null) ? null : _selectedConsignor.Row);
            }
        }

        /// <summary>
        /// Returns "Visible" only for a loaded, non-empty list; a null or empty list gives
        /// "Collapsed".
        /// </summary>
        public string ConsignorsGridVisibility
        {
            get 
            {
                if (_availableConsignors == null)
                    return Visibility.Collapsed.ToString();

                if (_availableConsignors.Count > 0)
                    return Visibility.Visible.ToString();
                else
                    return Visibility.Collapsed.ToString();
            }
        }

        public void Initialize()
        {
            this.AvailableConsignors = BaseViewModel.DbManager.GetAllConsignors().AsDataView();
        }

        #endregion

        /// <summary>
        /// Clearing the selection hands the editor a null row, the same state as after a reload.
        /// </summary>
        void AddConsignor()
        {
            this.SelectedConsignor = null;
        }

        /// <summary>
        /// Every consignor change event reloads from the database, whatever its sender.
        /// </summary>
        void OnConsignorChangedEvent(object sender, EventBusEventArgs<ConsignorChangedEventObj> arg)
        {
            Initialize();
        }
    }
}
