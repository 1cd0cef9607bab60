/*
 * Modal window that asks for a title prefix held on the view model. OK accepts only when the
 * prefix is not blank; otherwise it sets an error message on the view model and stays open. After
 * ShowDialog, the caller reads the prefix through PrefixTitleWith.
 */
using System.Windows;
using Syncfusion.Windows.Shared;
using Main.ViewModel;
using Common;

namespace Main.View
{
    public partial class BulkChangeTitleDlg : ChromelessWindow
    {
        private BulkChangeTitleViewModel _bctvm;

        /// <summary>
        /// Returns the text as entered, untrimmed, and the caller trims it.
        /// </summary>
        internal string PrefixTitleWith { get => _bctvm.PrefixTitleWith; }

        public BulkChangeTitleDlg(BulkChangeTitleViewModel bctvm)
        {
            InitializeComponent();
            bctvm.ViewTitle = string.Empty;
            DataContext = bctvm;
            _bctvm = bctvm;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input counts as empty, so the caller never gets a blank prefix on a
            // true result.
            if (string.IsNullOrWhiteSpace(_bctvm.PrefixTitleWith))
            {
                _bctvm.Message = new ErrorMessageType("Prefix string must be entered.");
                return;
            }
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                _bctvm = null;
                e.Handled = true;
            }
        }
    }
}
