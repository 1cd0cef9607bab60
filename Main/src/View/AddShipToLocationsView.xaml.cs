/*
 * Keeps the list box's multi-selection and the AddShipToLocationsViewModel's
 * SelectedShipToLocations in step in both directions. When the view loads or its data context
 * changes, the view model's rows are copied into the list box. When the list box loses focus, its
 * selected rows are copied back as a new list. The view's registered names are removed on unload
 * when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{    
    public partial class AddShipToLocationsView
    {
        #region Constructor
        public AddShipToLocationsView()
        {
            InitializeComponent();
        }
        #endregion

        #region Event handler(s)
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            SetSelectedShipToLocations();
        }

        /// <summary>
        /// The selection reaches the view model only when focus leaves the list, as a new List each
        /// time. Each selected item is cast directly, so every item must be a DataRowView.
        /// </summary>
        private void lbAvailableShipToLocations_LostFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            var dgAvailableShipToLocations = sender as ListBox;
            var selectedItems = new List<DataRowView>();
            // ReSharper disable once PossibleNullReferenceException
            foreach (var item in dgAvailableShipToLocations.SelectedItems)
            {                
                selectedItems.Add((DataRowView)item);
            }
            // ReSharper disable once PossibleNullReferenceException
            (DataContext as AddShipToLocationsViewModel).SelectedShipToLocations = selectedItems;
        }
        
        #endregion  

        #region Helper(s)
        private void SetSelectedShipToLocations()
        {
            // ReSharper disable once UseNullPropagation
            if (DataContext == null) return;

            if ((DataContext as AddShipToLocationsViewModel)?.SelectedShipToLocations == null)
                return;

            // Clearing first makes the list box end with exactly the view model's rows, not a
            // union with an earlier selection.
            lbAvailableShipToLocations.SelectedItems.Clear();
            foreach (var dv in (DataContext as AddShipToLocationsViewModel).SelectedShipToLocations)
            {
                lbAvailableShipToLocations.SelectedItems.Add(dv);
            }
        }

        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetSelectedShipToLocations();
        }
        #endregion

        #region Event(s)

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this)) return;
            UnregisterName("rbSelectedLocations");
            UnregisterName("lbAvailableShipToLocations");
        }
        #endregion
    }
}
