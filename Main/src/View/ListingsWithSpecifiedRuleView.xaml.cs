/*
 * Passes the listing grid's current selection to its view model as a new collection of DataRowView
 * items on every change, and leaves unloading to the shared helper.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ListingsWithSpecifiedRuleView.xaml
    /// </summary>
    public partial class ListingsWithSpecifiedRuleView : UserControl
    {
        public ListingsWithSpecifiedRuleView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For the M functionality that will manage selected items on higher possible view
        /// </summary>
        private void DataGrid_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // A missing DataContext, or one of another type, is ignored, so the grid can exist
            // without this view model.
            if (!(this.DataContext is ListingsWithSpecifiedRuleViewModel)) { return; }

            ListingsWithSpecifiedRuleViewModel viewModel = this.DataContext as ListingsWithSpecifiedRuleViewModel;

            // A new collection is built and assigned whole each time, so the view model gets the
            // full current selection rather than only the added and removed items.
            Collection<DataRowView> selection = new Collection<DataRowView>();
            foreach (DataRowView drv in (sender as DataGrid).SelectedItems)
	        {
                selection.Add(drv);
	        }
            viewModel.SelectedListings = selection;
        }      

       

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }
    }
}
