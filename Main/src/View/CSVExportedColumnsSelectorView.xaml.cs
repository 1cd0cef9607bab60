/*
 * Lets the user move export columns between an available list and a selected list, and reorder the
 * selected list, by passing snapshots of each list's selected items to the view model bound as
 * DataContext. Move buttons and double-clicks on either list both go through the same two move
 * handlers. The view model does the actual moving and reordering. After a reorder, this view
 * restores the list's selection itself. Every handler does nothing unless the DataContext is a
 * CSVExportedColumnsSelectorViewModel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Main.DataObject;
using Main.ViewModel;

namespace Main.View
{
    public partial class CSVExportedColumnsSelectorView : UserControl
    {
        #region Constructors

        public CSVExportedColumnsSelectorView()
        {
            InitializeComponent();

            // Turns on detailed diagnostic tracing of item container generation for both lists.
            // The output goes to whatever PresentationTraceSources listeners are configured.
            System.Diagnostics.PresentationTraceSources.SetTraceLevel(
                AvailableColumns.ItemContainerGenerator,
                System.Diagnostics.PresentationTraceLevel.High);

            System.Diagnostics.PresentationTraceSources.SetTraceLevel(
                SelectedColumns.ItemContainerGenerator,
                System.Diagnostics.PresentationTraceLevel.High);
        }

        #endregion // Constructors

        #region Event Handlers

        private void MoveToSelectedColumnsButtonClick(object sender, RoutedEventArgs e)
        {
            // Only a Button, or one of the ListBoxes forwarded by the double-click handlers, may
            // trigger a move. Any other sender is ignored.
            if (!(sender is ListBox) && !(sender is Button)) return;
            // A double-click on the selected list must not move anything toward it, so only the
            // list named AvailableColumns is accepted here.
            if (sender is ListBox && (sender as ListBox).Name.Equals("AvailableColumns") == false) return;

            // Get references needed

            CSVExportedColumnsSelectorViewModel cvm = this.DataContext as CSVExportedColumnsSelectorViewModel;
            if (cvm == null)
            {
                return;
            }

            // SelectedItems is an untyped IList, so its items are copied into the typed list the
            // view model method takes. An empty selection passes an empty list.
            List<ViewColumnDO> selectedItems = new List<ViewColumnDO>();
            foreach (ViewColumnDO item in AvailableColumns.SelectedItems)
            {
                selectedItems.Add(item);
            }
            cvm.AddToSelectedColumns(selectedItems);

            // Marks the routed event handled. When forwarded from a double-click, this marks the
            // mouse event handled too.
            e.Handled = true;
        }

        private void MoveToAvailableColumnsButtonClick(object sender, RoutedEventArgs e)
        {
            // Mirror of the guard above: the only ListBox accepted is SelectedColumns, so
            // double-clicking the available list cannot send items back to it.
            if (!(sender is ListBox) && !(sender is Button)) return;
            if (sender is ListBox && (sender as ListBox).Name.Equals("SelectedColumns") == false) return;

            // Get references needed

            CSVExportedColumnsSelectorViewModel cvm = this.DataContext as CSVExportedColumnsSelectorViewModel;
            if (cvm == null)
            {
                return;
            }

            List<ViewColumnDO> selectedItems = new List<ViewColumnDO>();
            foreach (ViewColumnDO item in SelectedColumns.SelectedItems)
            {
                selectedItems.Add(item);
            }
            cvm.AddToAvailableColumns(selectedItems);

            e.Handled = true;
        }

        /// <summary>
        /// Moves the selected columns up one step through the view model, then reselects the same
        /// items. For example, if B and C are selected in A, B, C, D, they should still be selected
        /// after becoming B, C, A, D.
        /// </summary>
        private void MoveUpSelectedColumnsButtonClick(object sender, RoutedEventArgs e)
        {
            // Get references needed

            CSVExportedColumnsSelectorViewModel cvm = this.DataContext as CSVExportedColumnsSelectorViewModel;
            if (cvm == null)
            {
                return;
            }

            List<ViewColumnDO> selectedItems = new List<ViewColumnDO>();
            foreach (ViewColumnDO item in SelectedColumns.SelectedItems)
            {
                selectedItems.Add(item);
            }
            cvm.MoveUpSelectedColumns(selectedItems);
            // Clears and re-adds the captured items so the selection follows the moved objects,
            // not their old positions.
            SelectedColumns.SelectedItems.Clear();
            foreach (ViewColumnDO item in selectedItems)
            {
                SelectedColumns.SelectedItems.Add(item);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Same steps as moving up, but calls the view model's move-down method.
        /// </summary>
        private void MoveDownSelectedColumnsButtonClick(object sender, RoutedEventArgs e)
        {
            // Get references needed

            CSVExportedColumnsSelectorViewModel cvm = this.DataContext as CSVExportedColumnsSelectorViewModel;
            if (cvm == null)
            {
                return;
            }

            List<ViewColumnDO> selectedItems = new List<ViewColumnDO>();
            foreach (ViewColumnDO item in SelectedColumns.SelectedItems)
            {
                selectedItems.Add(item);
            }
            cvm.MoveDownSelectedColumns(selectedItems);
            SelectedColumns.SelectedItems.Clear();
            foreach (ViewColumnDO item in selectedItems)
            {
                SelectedColumns.SelectedItems.Add(item);
            }

            e.Handled = true;
        }

        /// <summary>
        /// MouseButtonEventArgs derives from RoutedEventArgs, so the double-click reuses the button
        /// handler. The list itself is passed as the sender, which lets the name check run.
        /// </summary>
        private void AvailableColumns_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MoveToSelectedColumnsButtonClick(sender, e);
        }

        private void SelectedColumns_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MoveToAvailableColumnsButtonClick(sender, e);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Names are unregistered only when the helper reports that the view is really being
            // unloaded.
            if (ViewHelper.UnloadViewIfRequired((UserControl)this))
            {
                #region Unregistration of Names

                this.UnregisterName("AvailableColumns");
                this.UnregisterName("SelectedColumns");

                #endregion // Unregistration of Names

                e.Handled = true;
            }
        }

        #endregion // Event Handlers
    }
}
