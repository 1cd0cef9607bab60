/*
 * Shows all users from the database as a DataView sorted by user name, with an embedded
 * AddUserViewModel editor that follows the selected row. Choosing a row passes it to the editor,
 * and the add command passes null instead. The constructor subscribes to the users-list-changed
 * event on the event bus. Each event reloads the list and tries to keep the same user selected.
 * Cleanup removes that subscription.
 */
using Common;
using System;
using System.Data;

namespace Main.ViewModel
{
    public class ManageUsersViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Created on first read and reused afterwards; the command parameter is ignored.
        /// </summary>
        private Main.Helper.RelayCommand _addUserCommand = null;
        public Main.Helper.RelayCommand AddUserCommand
        {
            get
            {
                if (this._addUserCommand == null)
                {
                    this._addUserCommand = new Main.Helper.RelayCommand(param => this.AddUser());
                }

                return this._addUserCommand;
            }
        }

        public AddUserViewModel AddUserViewModelObj { get; set; }

        private DataView _availableUsersDataTable = null;
        public DataView AvailableUsersDataTable
        {
            get
            {
                return this._availableUsersDataTable;
            }
            set
            {
                this._availableUsersDataTable = value;
                this.OnPropertyChanged("AvailableUsersDataTable");
            }
        }

        private DataRowView _selectedUser = null;
        public DataRowView SelectedUser
        {
            get
            {
                return this._selectedUser;
            }
            set
            {
                // The row is passed to the editor only when the selection actually changes, so
                // assigning the same row again does not reset the editor.
                if (this._selectedUser != value)
                {
                    this._selectedUser = value;
                    this.OnPropertyChanged("SelectedUser");
                    this.AddUserViewModelObj.SetUser(this._selectedUser);
                }
            }
        }

        #endregion Properties

        #region Constructors

        public ManageUsersViewModel(BaseViewModel owner) : base(owner)
        {
            this.Header = "Manage Users";
            // The editor must exist before RefreshUsersDataTable runs, because setting
            // SelectedUser calls SetUser on it.
            this.AddUserViewModelObj = new AddUserViewModel(this);
            this.AddUserViewModelObj.IsDisplayCloseButtonVisible = false;
            this.AddUserViewModelObj.AreViewInstructionsVisible = false;

            // The event bus instance holds a reference to this handler until Cleanup removes it.
            EventBus<UsersListChangedEventObj>.Instance.MessageHandler += OnUsersListChangedEvent;

            this.RefreshUsersDataTable();
        }

        #endregion Constructors

        #region Privates

        public override void Cleanup()
        {
            EventBus<UsersListChangedEventObj>.Instance.MessageHandler -= OnUsersListChangedEvent;
        }

        private void OnUsersListChangedEvent(Object sender, EventBusEventArgs<UsersListChangedEventObj> e)
        {
            // Passes the selected row's UserName so the reload can select the same user again. It
            // passes null when nothing is selected.
            this.RefreshUsersDataTable(this.SelectedUser != null ? this.SelectedUser["UserName"] as String : null);
        }

        /// <summary>
        /// Builds a new view over a freshly loaded table each time. When the table has no rows,
        /// SelectedUser keeps its previous value.
        /// </summary>
        private void RefreshUsersDataTable(String currentUserName = null)
        {
            this.AvailableUsersDataTable = new DataView(BaseViewModel.DbManager.GetAllUsers());

            if (this.AvailableUsersDataTable.Count > 0)
            {
                // DataView.Find searches on the sort key, so the sort must be set before the
                // lookup below.
                this.AvailableUsersDataTable.Sort = "UserName";

                if (String.IsNullOrWhiteSpace(currentUserName))
                {
                    this.SelectedUser = this.AvailableUsersDataTable[0];
                }
                else
                {
                    // Find returns -1 when the name is absent, for example after that user was
                    // removed. In that case the first row in name order is selected instead.
                    Int32 index = this.AvailableUsersDataTable.Find(currentUserName);
                    if (index < 0)
                    {
                        this.SelectedUser = this.AvailableUsersDataTable[0];
                    }
                    else
                    {
                        this.SelectedUser = this.AvailableUsersDataTable[index];
                    }
                }
            }
        }

        /// <summary>
        /// SelectedUser is left unchanged, so re-selecting the same row afterwards does not reach
        /// the editor, because the setter ignores unchanged values.
        /// </summary>
        private void AddUser()
        {
            this.AddUserViewModelObj.SetUser(null);
        }

        #endregion Privates
    }
}
