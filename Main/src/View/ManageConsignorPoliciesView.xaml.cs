/*
 * Hosts the consignor policies view and marks its Unloaded event handled whenever the shared
 * unload helper returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageConsignorPoliciesView.xaml
    /// </summary>
    public partial class ManageConsignorPoliciesView : UserControl
    {
        public ManageConsignorPoliciesView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }
    }
}
