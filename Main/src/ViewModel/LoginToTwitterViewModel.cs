using System;
using Common;
using Tweetinvi.Models;

namespace Main.ViewModel
{
    /// <summary>
    /// Authorizes a Twitter account for the program: the view opens Twitter's authorization page,
    /// the user types the PIN shown there, and the credentials Twitter returns for it are saved
    /// under the account's name. Adding an account starts with no name; re-authorizing starts with
    /// the name of the account chosen.
    /// </summary>
    public class LoginToTwitterViewModel : BaseViewModel
    {
        private string _accountName;
        private string _twitterPIN;

        public LoginToTwitterViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Login to Twitter";
        }

        public string AccountName
        {
            get { return _accountName; }
            set { SetNotifyingProperty(() => AccountName, ref _accountName, value); }
        }

        public string TwitterPIN
        {
            get { return _twitterPIN; }
            set { SetNotifyingProperty(() => TwitterPIN, ref _twitterPIN, value); }
        }

        /// <summary>
        /// Saves the credentials under AccountName, tells the owner the outcome and closes the
        /// screen.
        /// </summary>
        internal void SaveTwitterCredentials(ITwitterCredentials twitterCredentials)
        {
            AbstractMessageType message;
            if (DbManager.SaveTwitterCredentials(AccountName, twitterCredentials))
            {
                message = new InfoMessageType("Twitter account '" + AccountName + "' has been authorized.");
            }
            else
            {
                message = new ErrorMessageType("Twitter account '" + AccountName + "' could not be saved.");
            }

            if (Owner != null)
            {
                Owner.Message = message;
            }
            else
            {
                Message = message;
            }
            OnRequestClose();
        }
    }
}
