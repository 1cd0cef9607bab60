/*
 * Code-behind for the shipping-profile view: it builds its XAML and, on unload, passes itself to
 * ViewHelper.UnloadViewIfRequired, ignoring the result.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{    
    public partial class AddShippingProfileView
    {
        #region Constructor
        public AddShippingProfileView()
        {           
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewHelper.UnloadViewIfRequired(this);
        }
        #endregion
    }
}
