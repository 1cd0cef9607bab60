/*
 * Runs a PIN-based Twitter sign-in with the Tweetinvi AuthFlow API. On load it starts
 * authentication with the application credentials and opens the authorization URL it gets back. It
 * keeps the returned authentication context, which is needed later when the user submits the PIN.
 * The PIN button turns the PIN and that context into user credentials. On failure it reports an
 * error through the view model's owner and closes the view; otherwise it asks for an account name
 * if none is set and then saves the credentials.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Tweetinvi;
using Tweetinvi.Models;
using Common;
using Main.View;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for LoginToTwitterView.xaml
    /// </summary>
    public partial class LoginToTwitterView : UserControl
    {
        public LoginToTwitterView()
        {
            InitializeComponent();
        }

         /// <summary>
         /// Set in UserControl_Loaded and read by btnAuthenticatePIN_Click, so the PIN can only be
         /// checked after the view has loaded.
         /// </summary>
         private IAuthenticationContext authenticationContext;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var appCreds = new TwitterCredentials("TWITTER_CONSUMER_KEY_PLACEHOLDER", "TWITTER_CONSUMER_SECRET_PLACEHOLDER");
            authenticationContext = AuthFlow.InitAuthentication(appCreds);            
            // If authentication could not be started there is no URL to open, and the context
            // stays null.
            if (authenticationContext == null) { return; }
            Process.Start(authenticationContext.AuthorizationURL);
            return;
        }      

        private void btnAuthenticatePIN_Click(object sender, RoutedEventArgs e)
        {
            LoginToTwitterViewModel viewModel = this.DataContext as LoginToTwitterViewModel;

            // Clears any earlier message so only the result of this attempt is shown.
            if (viewModel.Owner != null) { viewModel.Owner.Message = null; }

            //quering twitter with our call
            var userCredentials = AuthFlow.CreateCredentialsFromVerifierCode(viewModel.TwitterPIN, authenticationContext);

            if (userCredentials == null)
            {
                if (viewModel.Owner != null)
                {
                    if (string.IsNullOrWhiteSpace(viewModel.AccountName))
                    {
                        viewModel.Owner.Message = new ErrorMessageType
                            ("Invalid PIN, please authenticate the account again");
                    }
                    else
                    {
                        viewModel.Owner.Message = new ErrorMessageType
                            ("Invalid PIN, please authenticate the account again");
                    }
                }
                viewModel.CloseCommand.ExecuteInCallingThread(null, true);
                return;
            }

            if (string.IsNullOrWhiteSpace(viewModel.AccountName))
            {
                // Without an account name the user is asked for one, and if that dialog is
                // cancelled the credentials are not saved.
                GetTwitterAccountNameDlg dlg = new GetTwitterAccountNameDlg();
                bool? userClickedOk = dlg.ShowDialog();
                if (userClickedOk == true)
                {
                    viewModel.AccountName = dlg.AccountName.Text;
                    viewModel.SaveTwitterCredentials(userCredentials);
                }
            }
            else
            {
                viewModel.SaveTwitterCredentials(userCredentials);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }
    }
}
