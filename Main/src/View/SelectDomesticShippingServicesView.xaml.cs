/*
 * User control for choosing domestic shipping services; its code builds the XAML content and
 * leaves unload handling to ViewHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using Main.ViewModel;
using System.Deployment.Application;
using Syncfusion.UI.Xaml.Grid;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectDomesticShippingServicesView.xaml
    /// </summary>
    public partial class SelectDomesticShippingServicesView : UserControl
    {
        public SelectDomesticShippingServicesView()
        {
            InitializeComponent();
        }

        



        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A true result from UnloadViewIfRequired marks the Unloaded event handled, while a
            // false result leaves the event unchanged and does nothing else.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }        

       
    }
}
