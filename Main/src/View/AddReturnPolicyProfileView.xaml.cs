/*
 * Code-behind for a return-policy profile view. Two radio-button handlers show or hide the
 * return-details group. The Unloaded handler removes a registered name, but only when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{    
    public partial class AddReturnPolicyProfileView
    {
             
        #region Constructor
        public AddReturnPolicyProfileView()
        {            
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The group is Collapsed rather than Hidden, so it also gives up its layout space.
        /// </summary>
        private void rbReturnsNotAccepted_Checked(object sender, RoutedEventArgs e)
        {
            grpReturnDetails.Visibility = Visibility.Collapsed;
        }

        private void rbReturnsAccepted_Checked(object sender, RoutedEventArgs e)
        {
            grpReturnDetails.Visibility = Visibility.Visible;
        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                UnregisterName("IsWarrantyOffered");
        }
    }
}
