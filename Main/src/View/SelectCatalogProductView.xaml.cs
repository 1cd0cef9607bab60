/*
 * Code-behind for a catalog product picker. It opens a modal product search window, follows the
 * selected product's details link, and unregisters its scroll viewer's name when unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using Main.ViewModel;
using System.Deployment.Application;
using Syncfusion.UI.Xaml.Grid;
using Main.DataObject;
using Common;
using System.Timers;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectCatalogProductView.xaml
    /// </summary>
    public partial class SelectCatalogProductView : UserControl
    {
        public SelectCatalogProductView()
        {
            InitializeComponent();
        }

        

        private void SearcheBayCatalogCommand_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SelectCatalogProductViewModel;
            if (vm == null) {
                return;
            }

            // The search window's view model gets this picker's view model, the site from
            // GetSite() and null as its third argument. ShowDialog blocks until that window
            // closes.
            FindProductsUsingShoppingDlg dlg = new FindProductsUsingShoppingDlg(new FindProductsUsingShoppingViewModel(vm, vm.GetSite(), null));
            dlg.ShowDialog();
        }
      

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The handler returns unless ViewHelper reports the view should unload. Only then is
            // UCScrollViewer removed from the namescope, and the event is not marked handled here.
            if (!ViewHelper.UnloadViewIfRequired(this)) {
                return;
            }
            this.UnregisterName("UCScrollViewer");
        }

        
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The selected product's details address goes straight to Process.Start, which opens
            // it with the system's default handler.
            System.Diagnostics.Process.Start((DataContext as SelectCatalogProductViewModel).SelectedCatalogProductDetailsURL);
        }
    }
}
