/*
 * A modal prompt for how many copies to make. It validates the text box and, only for a positive
 * integer, closes with true, leaving the number in duplicationCount for the caller. Any invalid
 * input shows a message and keeps the dialog open.
 */
namespace Main.View
{
    using System;
    using System.Windows;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for GetDuplicateListingDlg.xaml
    /// </summary>
    public partial class GetDuplicateListingDlg
    {
        /// <summary>
        /// Meaningful only after the dialog returns true. A zero or negative entry is stored before
        /// being rejected, and a failed parse leaves the previous value.
        /// </summary>
        internal int duplicationCount;

        public GetDuplicateListingDlg()
        {
            this.InitializeComponent();

            // The default of 1 means pressing Duplicate straight away accepts one copy.
            this.txtDuplicationCount.Text = "1";
        }

        private void btnDuplicateClicked(object sender,RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtDuplicationCount.Text))
            {
                this.txtMessage.Text = "Duplication count must be entered.";
                return;
            }

            try
            {
                // Convert.ToInt32 throws for text such as "abc" and for values beyond the Int32
                // range such as "3000000000". Both cases land in the catch below.
                this.duplicationCount = Convert.ToInt32(this.txtDuplicationCount.Text);
                if (this.duplicationCount <= 0)
                {
                    this.txtMessage.Text = "Duplication count must be at least 1.";
                    return;
                }
            }
            catch (Exception)
            {
                this.txtMessage.Text = "Duplication count must be numeric.";
                return;
            }

            this.DialogResult = true;
        }

        private void btnCancelClicked(object sender,RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("txtDuplicationCount");
                this.UnregisterName("txtMessage");
                e.Handled = true;
            }
        }
    }
}
