/*
 * Lists consignor policies from the database next to an embedded editor. Choosing a row passes its
 * DataRow to the editor; clearing the choice passes null, and the add command does the same. A
 * ConsignorPolicyChangedEventObj published on the event bus reloads the list, and Cleanup removes
 * that subscription.
 */
using System.Data;
using System.Windows;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ManageConsignorPoliciesViewModel : BaseViewModel
    {
        RelayCommand _addConsignorPolicyCommand;

        DataView _availableConsignorPolicies;
        DataRowView _selectedConsignorPolicy;

        public ManageConsignorPoliciesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Manage Consignor Policies";

            // The editor must exist before Initialize runs, because loading the list clears the
            // selection and that setter calls the editor.
            this.ConsignorPolicyEditorViewModelObj = new ConsignorPolicyEditorViewModel(this);
            this.ConsignorPolicyEditorViewModelObj.HideCloseButton = true;
            this.ConsignorPolicyEditorViewModelObj.AreViewInstructionsVisible = false;
            this.ConsignorPolicyEditorViewModelObj.IsDisplayCloseButtonVisible = false;

            Initialize();

            // The shared EventBus instance keeps a reference to this view model through the
            // handler until Cleanup removes it.
            EventBus<ConsignorPolicyChangedEventObj>.Instance.MessageHandler += new System.EventHandler<EventBusEventArgs<ConsignorPolicyChangedEventObj>>(OnConsignorPolicyChangedEvent);
        }

        public override void Cleanup()
        {
            // A new delegate for the same method and instance is equal to the one added, so this
            // removes the subscription.
            EventBus<ConsignorPolicyChangedEventObj>.Instance.MessageHandler -= new System.EventHandler<EventBusEventArgs<ConsignorPolicyChangedEventObj>>(OnConsignorPolicyChangedEvent);
        }

        #region Public interface

        public RelayCommand AddConsignorPolicyCommand
        {
            get
            {
                if (_addConsignorPolicyCommand == null)
                {
                    _addConsignorPolicyCommand = new RelayCommand((p1) => AddConsignorPolicy());
                }

                return _addConsignorPolicyCommand;
            }
        }

        public ConsignorPolicyEditorViewModel ConsignorPolicyEditorViewModelObj
        {
            get;
            private set;
        }

        public DataView AvailableConsignorPolicies
        {
            get { return _availableConsignorPolicies; }
            set
            {
                if (_availableConsignorPolicies != value)
                {
                    _availableConsignorPolicies = value;

                    // Each new list drops the old selection, so the editor is reset with null
                    // before bindings hear of the change.
                    SelectedConsignorPolicy = null;

                    this.OnPropertyChanged("AvailableConsignorPolicies");
                    this.OnPropertyChanged("ConsignorPoliciesGridVisibility");
                }
            }
        }

        public DataRowView SelectedConsignorPolicy
        {
            get { return _selectedConsignorPolicy; }
            set
            {
                _selectedConsignorPolicy = value;
                this.OnPropertyChanged("SelectedConsignorPolicy");

                this.ConsignorPolicyEditorViewModelObj.Initialize((_selectedConsignorPolicy == null) ? null : _selectedConsignorPolicy.Row);
            }
        }

        /// <summary>
        /// Returns the Visibility name as a string: "Collapsed" for a null or empty list and
        /// "Visible" otherwise.
        /// </summary>
        public string ConsignorPoliciesGridVisibility
        {
            get
            {
                if (_availableConsignorPolicies == null)
                    return Visibility.Collapsed.ToString();

                if (_availableConsignorPolicies.Count > 0)
                    return Visibility.Visible.ToString();
                else
                    return Visibility.Collapsed.ToString();
            }
        }

        public void Initialize()
        {
            // Called from the constructor and on every policy change event.
            this.AvailableConsignorPolicies = BaseViewModel.DbManager.GetAllConsignorPolicies().AsDataView();
        }

        #endregion

        /// <summary>
        /// Clearing the selection initializes the editor with no row.
        /// </summary>
        void AddConsignorPolicy()
        {
            this.SelectedConsignorPolicy = null;
        }

        /// <summary>
        /// Any policy change reloads the whole list regardless of sender, and replacing the view
        /// clears the current selection.
        /// </summary>
        void OnConsignorPolicyChangedEvent(object sender, EventBusEventArgs<ConsignorPolicyChangedEventObj> arg)
        {
            Initialize();
        }
    }
}
