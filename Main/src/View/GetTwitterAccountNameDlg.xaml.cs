/*
 * Asks for an account name in a modal window. Save is refused while the AccountName box is empty
 * or whitespace, and a message is shown instead. A true DialogResult therefore means a name was
 * entered, which the caller reads from the AccountName box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetTwitterAccountNameDlg.xaml
    /// </summary>
    public partial class GetTwitterAccountNameDlg : Window
    {
        #region Constructor, private member fields 

        public GetTwitterAccountNameDlg()
        {
            InitializeComponent();
        }

        #endregion

        // *********************************************************************
        #region Event handlers 
        // *********************************************************************
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // A name made only of spaces is treated as missing, and the dialog stays open.
            if (String.IsNullOrWhiteSpace(this.AccountName.Text))
            {
                this.Message.Text = "An account name must be entered.";
                return;
            }

            // Close the dialog box
            DialogResult = true;
            // Close follows after DialogResult is set, and it only runs when the input is valid.
            this.Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The Message and AccountName names are removed only when the helper returns true.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                this.UnregisterName("Message");
                this.UnregisterName("AccountName");

                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
