/*
 * Search view that passes the data grid's current multi-row selection to its view model. Each
 * selection change copies the selected rows into a fresh list and assigns it to
 * SelectedConditions, replacing the previous one.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AdvancedSearchView.xaml
    /// </summary>
    public partial class AdvancedSearchView : UserControl
    {
        #region Construction

        public AdvancedSearchView()
        {
            InitializeComponent();
        }//ctor

        #endregion //Construction

        #region Event Handlers

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AdvancedSearchViewModel viewModel = this.DataContext as AdvancedSearchViewModel;

            // Nothing happens when the DataContext is not this view model, including while it is
            // still unset.
            if (viewModel == null)
            {
                return;
            }

            // A new list each time, so the model never shares a list with an earlier selection;
            // with nothing selected it receives an empty list, not null.
            List<System.Data.DataRowView> dataRowViews = new List<System.Data.DataRowView>();

            DataGrid availableFieldsGrd = sender as DataGrid;
            // Every selected item must be a DataRowView, because foreach casts each one.
            foreach (System.Data.DataRowView drv in availableFieldsGrd.SelectedItems)
            {
                dataRowViews.Add(drv);
            }//end foreach

            viewModel.SelectedConditions = dataRowViews;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        #endregion //Event Handlers
    }//end class AdvancedSearchView
}//end namespace Main.View
