/*
 * Code-behind for a list view whose rows are DataRowView items. Each selection change copies the
 * selected rows into the SelectCISViewModel taken from DataContext. Two click handlers open fixed
 * help resources with the system's default handler, and unloading is handed to ViewHelper.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using Main.ViewModel;
using System.Windows.Documents;
using System.Deployment.Application;
using System.Data;
using Syncfusion.UI.Xaml.Grid;
using Common;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectCISView.xaml
    /// </summary>
    public partial class SelectCISView : UserControl
    {
        public SelectCISView()
        {
            InitializeComponent();
        }

        
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as SelectCISViewModel;
            if (vm == null)
            {
                return;
            }
            var lv = sender as ListView;
            // A null SelectedItems clears SelectedCIS, while an empty selection gives an empty
            // list.
            if (lv.SelectedItems == null)
            {
                vm.SelectedCIS = null;
                return;
            }
            // A new list is built on every change, so SelectedCIS does not hold the ListView's own
            // collection. An item that is not a DataRowView becomes a null entry.
            List<DataRowView> selectedCIS = new List<DataRowView>();
            foreach (var item in lv.SelectedItems)
            {
                selectedCIS.Add(item as DataRowView);
            }
            vm.SelectedCIS = selectedCIS;
        }

        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a web address opens it in the default browser, here a user-guide
            // page on editing item specifics for many listings at once.
            System.Diagnostics.Process.Start("https://www.listingtool.example/userguide/html/how_can_i_edit_item_specifics_for_multiple_listings_.htm");
        }


        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when UnloadViewIfRequired returns true.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        private void Show_HowToBulkEditItemSpecifics(object sender, RoutedEventArgs e)
        {
            // This opens a fixed how-to video on bulk editing item specifics in the same way.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=KTQRUFeR7I4");
        }
    }
}
