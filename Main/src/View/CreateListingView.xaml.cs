/*
 * Code-behind for the listing editor view that handles clicks outside its bindings. It lets the
 * user customize editor preferences through a modal dialog and drop or reset shipping cost
 * overrides on the CreateListingViewModel's SelectShippingProfileViewModelObj. It also opens two
 * fixed web addresses. On Unloaded, it clears the DataContext when ViewHelper.UnloadViewIfRequired
 * returns true.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingView.xaml
    /// </summary>
    public partial class CreateListingView : UserControl
    {
        public CreateListingView()
        {
            InitializeComponent();
        }

        private void CustomizeEditorClick(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the user answers Yes to the warning that the editor must be
            // reopened.
            if (MessageBox.Show("After customization, you will need to close and re-open the editor for changes to be effective.", "Confirmation ?", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                if (!(DataContext is CreateListingViewModel))
                    return;

                // A fresh ManagePreferencesViewModel backs the dialog; once the modal dialog
                // returns, its CloseCommand is run on the calling thread.
                ManagePreferencesViewModel managePreferencesViewModel = new ManagePreferencesViewModel();
                var dlg = new ManagePreferencesDlg(managePreferencesViewModel);
                dlg.ShowDialog();
                managePreferencesViewModel.CloseCommand.ExecuteInCallingThread(null, true);
            }
        }

        private void CancelOverrides_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is CreateListingViewModel vm))
                return;

            SelectShippingProfileViewModel ssv = vm.SelectShippingProfileViewModelObj;
            // The current override model is cleared before GetShippingCostOverrideViewModel is
            // called again on the same profile object.
            ssv.ShippingCostOverrideViewModelObj = null;
            ssv.GetShippingCostOverrideViewModel();
        }

        private void ResetCostsToProfileValues_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is CreateListingViewModel vm))
                return;
            // Resetting applies only when an override model exists; without one the click does
            // nothing.
            if (vm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj == null)
                return;

            vm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj.ResetCostsToProfileValues();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this))
                return;

            // release binding on SfDataGrid
            this.DataContext = null;
        }

        private void Show_HowToCreateListingWithCompatibilityInfoUsingTheEditor(object sender, RoutedEventArgs e)
        {
            // Process.Start given a web address hands it to the system's default handler.
            Process.Start("https://www.youtube.com/watch?v=0SNiNJge3ZM&t=18s");
        }

        private void Show_HowToCreateListingWithVariationsUsingTheEditor(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.youtube.com/watch?v=g3lDhMyar5Y&t=45s");
        }
    }
}
