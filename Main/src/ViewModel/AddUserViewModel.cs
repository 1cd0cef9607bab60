/*
 * Loads a user row into bindable fields or resets them for a new user, then saves them through
 * SaveCommand. SetUser must run first to edit an existing user; otherwise the defaults describe a
 * new one. SaveUser checks the name and password, looks the user up by the trimmed name, then adds
 * or updates one row of that lookup table. It writes the table back as Users and then publishes
 * UsersListChangedEventObj.
 */
using System;
using System.Data;
using Common;
using Main.DatabaseManager;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Adds a user of the program, or changes the one given: password, e-mail address, whether
    /// the user is an administrator or disabled. Saving tells the user list.
    /// </summary>
    public class AddUserViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Starts true, so a save before SetUser is called tries to insert a new user.
        /// </summary>
        private bool _isNewUser = true;
        private string _userName;
        private string _password;
        private string _emailAddress;
        private bool _isAdmin;
        private bool _isDisabled;
        private RelayCommand _saveCommand;
        #endregion

        #region Constructor
        public AddUserViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Add User";
            ViewTitle = "Add User";
        }
        #endregion

        #region Properties
        /// <summary>
        /// The user name is entered only for a new user; it is the key of a stored one.
        /// </summary>
        public bool IsNewUser
        {
            get { return _isNewUser; }
            private set { SetNotifyingProperty(() => IsNewUser, ref _isNewUser, value); }
        }

        public string UserName
        {
            get { return _userName; }
            set { SetNotifyingProperty(() => UserName, ref _userName, value); }
        }

        /// <summary>
        /// Set by the view from its password box.
        /// </summary>
        public string Password
        {
            get { return _password; }
            // No change notification is raised here, and SetUser writes the field directly, so a
            // bound password box is not refreshed from the model.
            set { _password = value; }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { SetNotifyingProperty(() => EmailAddress, ref _emailAddress, value); }
        }

        public bool IsAdmin
        {
            get { return _isAdmin; }
            set { SetNotifyingProperty(() => IsAdmin, ref _isAdmin, value); }
        }

        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { SetNotifyingProperty(() => IsDisabled, ref _isDisabled, value); }
        }

        public RelayCommand SaveCommand
        {
            // Created on first read and reused afterwards; the command parameter is ignored.
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(p => SaveUser())); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the user of the row; a null row starts a new user.
        /// </summary>
        internal void SetUser(DataRowView drvUser)
        {
            IsNewUser = drvUser == null;
            UserName = drvUser == null ? null : drvUser["UserName"] as string;
            _password = drvUser == null ? null : drvUser["Password"] as string;
            EmailAddress = drvUser == null ? null : drvUser["EmailAddress"] as string;
            // With a null row the && stops early, so the IsAdmin and IsDisabled columns are not
            // read and both flags become false.
            IsAdmin = drvUser != null && Convert.ToBoolean(drvUser["IsAdmin"]);
            IsDisabled = drvUser != null && Convert.ToBoolean(drvUser["IsDisabled"]);
            // Clears a message left from the previously loaded user.
            Message = null;
        }

        private void SaveUser()
        {
            // The widths are those of the Users table.
            if (string.IsNullOrWhiteSpace(UserName) || UserName.Trim().Length > 12)
            {
                Message = new ErrorMessageType("User name must be entered, in at most 12 characters.");
                return;
            }
            // The password is not trimmed, so spaces count toward the 20 characters and a password
            // made only of spaces is accepted.
            if (string.IsNullOrEmpty(Password) || Password.Length > 20)
            {
                Message = new ErrorMessageType("Password must be entered, in at most 20 characters.");
                return;
            }

            // The trimmed name is used both for the lookup and for the stored value, so " ann " is
            // found and saved as "ann".
            string userName = UserName.Trim();
            DataTable dtUser = DbManager.GetUserByUserName(userName);
            DataRow drUser;
            // A new user whose name already has a row is refused, and an existing user whose row
            // is gone is refused too.
            if (IsNewUser)
            {
                if (dtUser.Rows.Count > 0)
                {
                    Message = new ErrorMessageType("The user '" + userName + "' already exists.");
                    return;
                }
                // NewRow copies the column layout of the lookup result, so the new row fits what
                // SaveChanges writes back.
                drUser = dtUser.NewRow();
                drUser["UserName"] = userName;
                drUser["CreationDateTime"] = DateTime.Now;
                // The insert names every column, so the column's default of 0 is given here.
                drUser["Permissions"] = 0;
                dtUser.Rows.Add(drUser);
            }
            else
            {
                if (dtUser.Rows.Count == 0)
                {
                    Message = new ErrorMessageType("The user '" + userName + "' is not in the database.");
                    return;
                }
                drUser = dtUser.Rows[0];
            }
            drUser["Password"] = Password;
            // A blank address is stored as DBNull, not as an empty string.
            drUser["EmailAddress"] = string.IsNullOrWhiteSpace(EmailAddress) ? (object)DBNull.Value : EmailAddress.Trim();
            drUser["IsAdmin"] = IsAdmin;
            drUser["IsDisabled"] = IsDisabled;

            // On failure IsNewUser is left unchanged, so saving again repeats the same insert or
            // update.
            if (!DbManager.SaveChanges(dtUser, TableNamesEnum.Users.ToString()))
            {
                Message = new ErrorMessageType("The user could not be saved.");
                return;
            }

            // After a successful insert, a second save updates this row instead of failing as a
            // duplicate.
            IsNewUser = false;
            Message = new InfoMessageType("User '" + userName + "' saved.");
            // Sent only after a successful save, so listeners hear only of changes that were
            // stored.
            EventBus<UsersListChangedEventObj>.Instance.SendMessage(this, new UsersListChangedEventObj());
        }
        #endregion
    }
}
