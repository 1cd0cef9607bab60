/*
 * Collects a message from the user in a modal window and exposes it through TextToTweet once the
 * window closes. The button handler will not close the window while the text is empty or
 * whitespace, and shows a prompt in the Message element instead. A caller should read TextToTweet
 * only after the dialog returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetMessageToPostOrTweetDlg.xaml
    /// </summary>
    public partial class GetMessageToPostOrTweetDlg : Window
    {
        // ***********************************************************
        #region Public properties
        // ***********************************************************
        public string TextToTweet
        {
            // Returns the raw text box contents without trimming, so leading and trailing spaces
            // reach the caller.
            get { return TweetText.Text; }
        }

        #endregion

        #region Constructor 

        public GetMessageToPostOrTweetDlg()
        {
            InitializeComponent();
        }

        #endregion

        // *********************************************************************
        #region Event handlers 
        // *********************************************************************
        private void PostOrTweetButton_Clicked(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input counts as empty, so "   " keeps the dialog open and shows the
            // prompt.
            if (String.IsNullOrWhiteSpace(this.TweetText.Text))
            {
                this.Message.Text = "Please enter some text that you want to Post / Tweet.";
                return;
            }

            // A true DialogResult is what ShowDialog returns to the caller, and it signals that
            // TextToTweet holds a usable message.
            DialogResult = true;
            this.Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The named elements are unregistered only when the helper returns true.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                this.UnregisterName("Message");
                this.UnregisterName("TweetText");

                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
