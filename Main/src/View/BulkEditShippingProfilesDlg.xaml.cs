/*
 * Dialog window that binds the given bulk-edit shipping profiles view model as its data context
 * and applies the shared tooltip setting; cancelling closes it with a false dialog result.
 */
using System.Windows;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for BulkEditShippingProfilesDlg.xaml
    /// </summary>
    public partial class BulkEditShippingProfilesDlg : Syncfusion.Windows.Shared.ChromelessWindow
    {
        public BulkEditShippingProfilesDlg(BulkEditShippingProfilesViewModel bespvm)
        {
            InitializeComponent();
            DataContext = bespvm;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void CancelClicked(object sender, RoutedEventArgs e)
        {
            // A false DialogResult tells a ShowDialog caller the edit was cancelled.
            DialogResult = false;
            Close();
        }
    }
}
