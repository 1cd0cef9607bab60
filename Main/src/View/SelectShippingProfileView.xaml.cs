/*
 * Code-behind that opens ManageProfilesDlg and ShippingCostOverrideDlg for the
 * SelectShippingProfileViewModel in DataContext. The outcome of the cost dialog decides whether
 * the view model's shipping profile and cost override change. It reports unloading to ViewHelper
 * without marking the event handled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectShippingProfileView.xaml
    /// </summary>
    public partial class SelectShippingProfileView : UserControl
    {
        public SelectShippingProfileView()
        {
            InitializeComponent();
        }

        private void ManageProfilesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (false == this.DataContext is Main.ViewModel.SelectShippingProfileViewModel)
                return;
            var manageProfilesDlg = new ManageProfilesDlg(this.DataContext as Main.ViewModel.SelectShippingProfileViewModel);
            manageProfilesDlg.ShowDialog();
        }

        private void EditShippingCosts_Click(object sender, RoutedEventArgs e)
        {
            if (false == this.DataContext is Main.ViewModel.SelectShippingProfileViewModel)
                return;
            SelectShippingProfileViewModel selectShippingProfileViewModel = this.DataContext as SelectShippingProfileViewModel;
            // The override view model comes from the profile view model. The same instance is
            // later read for the chosen profile ID and may be stored back.
            ShippingCostOverrideViewModel shippingCostOverrideViewModel = selectShippingProfileViewModel.GetShippingCostOverrideViewModel();
            var shippingCostOverrideDlg = new ShippingCostOverrideDlg(shippingCostOverrideViewModel);
            if( shippingCostOverrideDlg.ShowDialog() == true) //OK button pressed
            {
                long wlProfileID = shippingCostOverrideViewModel.GetSelectedWLProfileID();
                // The profile switches only if none is selected or its WLProfileID differs from
                // the dialog's. With profile 7 selected and 9 chosen, SetProfileByWLID(9) runs and
                // the override is stored; choosing 7 again leaves both untouched here.
                if (selectShippingProfileViewModel.SelectedShippingProfile == null || Convert.ToInt64(selectShippingProfileViewModel.SelectedShippingProfile["WLProfileID"]) != wlProfileID)
                {
                    selectShippingProfileViewModel.SetProfileByWLID(wlProfileID);
                    // The costs overridden in the dialog are those of the profile now chosen.
                    selectShippingProfileViewModel.ShippingCostOverrideViewModelObj = shippingCostOverrideViewModel;
                }
            }
            else //Cancel button pressed
            {
                // On cancel the stored override is dropped, then GetShippingCostOverrideViewModel
                // is called again with its result unused.
                selectShippingProfileViewModel.ShippingCostOverrideViewModelObj = null;
                selectShippingProfileViewModel.GetShippingCostOverrideViewModel();
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Main.ViewModel.ViewHelper.UnloadViewIfRequired(this);
        }
    }
}
