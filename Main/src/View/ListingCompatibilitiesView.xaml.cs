using Common;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ListingCompatibilitiesUSMotorcyclesView.xaml
    /// </summary>
    public partial class ListingCompatibilitiesUSMotorcyclesView : UserControl
    {
        public ListingCompatibilitiesUSMotorcyclesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies this list box's selection changes into the view model's SelectedYears. Removals
        /// run before additions, so a year removed and re-added in one event stays in the list. The
        /// method returns while DataContext is still null, before a view model is bound.
        /// </summary>
        void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }

            // This assumes DataContext is a ListingCompatibilitiesUSMotorcyclesViewModel once it
            // is non-null.
            MyObservableCollection<string> selectedYears = (this.DataContext as ListingCompatibilitiesUSMotorcyclesViewModel).SelectedYears;

            foreach (string item in e.RemovedItems)
            {
                selectedYears.Remove(item);
            }

            foreach (string item in e.AddedItems)
            {
                selectedYears.Add(item);
            }

            (this.DataContext as ListingCompatibilitiesUSMotorcyclesViewModel).SelectedYears = selectedYears;


        }

        /// <summary>
        /// Copies the selected rows into a new list first. That way, rows leaving the grid during
        /// the call cannot change the list being processed.
        /// </summary>
        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedRows = new List<DataRowView>();
            foreach (DataRowView row in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedRows.Add(row);
            }

             (this.DataContext as ListingCompatibilitiesUSMotorcyclesViewModel).RemoveSelectedCompatibilities(selectedRows);
        }

        /// <summary>
        /// Takes a snapshot of the removed table's selection, for the same reason as the remove
        /// button.
        /// </summary>
        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedRows = new List<DataRowView>();
            foreach (DataRowView row in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedRows.Add(row);
            }
            
            (this.DataContext as ListingCompatibilitiesUSMotorcyclesViewModel).MoveBackToCompatibilitiesInUse(selectedRows);
        }

        /// <summary>
        /// The existing comment explains why cleanup is skipped unless UnloadViewIfRequired returns
        /// true.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // When switching screens AND THIS SCREEN HAS ANY DIALOGS OPEN, since the ViewModel does not get
            // unloaded right away (because the dialog prevents it from being unloaded),
            // its possible that when switching back to this screen, \ ^
            // " "A first chance exception of type 'System.Windows.Markup.XamlParseException' occurred in PresentationFramework.dll"
            // occurs with message "Provide value on 'System.Windows.Markup.StaticResourceHolder' threw an exception.
            // Line number '20' and line position '40'."
            // TO RESOLVE THIS, only perform the below ViewModelAsDataContext unassignment and other things when the ViewModel is actually unloaded,
            // and not just when this view is unloaded.

            // Remove data context

            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // These names must match the x:Name values in the XAML. UnregisterName throws for
                // a name that is not registered in this scope.
                this.UnregisterName("lbYears");
                this.UnregisterName("SaveAsSet");
                this.UnregisterName("CompatibilitiesInUseTable");
                this.UnregisterName("CompatibilitiesRemovedTable");

                // Marking the event handled stops later handlers registered without
                // handledEventsToo from running.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when a new column is created for the associated <see cref="T:System.Windows.Controls.DataGrid"/>.
        /// For some reason, databinding to a DataView columns auto-generate does not default to the column header. So I was added this by hand.
        /// Other fields that are not adjusted this way will default to their frriendly names.
        /// </summary>
        private void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = (this.DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }

    public partial class ListingCompatibilitiesUSMotorsView : UserControl
    {
        public ListingCompatibilitiesUSMotorsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The type check ignores a null data context and a view model of any other type. Removals
        /// run before additions, as in the motorcycles view.
        /// </summary>
        void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ensure safety

            if (!(DataContext is ListingCompatibilitiesUSMotorsViewModel))
                return;


            MyObservableCollection<string> selectedYears = (this.DataContext as ListingCompatibilitiesUSMotorsViewModel)?.SelectedYears;

            // When SelectedYears is null, no items are copied.
            if (selectedYears != null)
            {
                foreach (string item in e.RemovedItems)
                {
                    (this.DataContext as ListingCompatibilitiesUSMotorsViewModel)?.SelectedYears?.Remove(item);
                }

                foreach (string item in e.AddedItems)
                {
                    (this.DataContext as ListingCompatibilitiesUSMotorsViewModel)?.SelectedYears?.Add(item);
                }
            }


            // If SelectedYears was null, null is written back to the property.
            var dataContext1 = this.DataContext as ListingCompatibilitiesUSMotorsViewModel;

            if (dataContext1 != null)
                dataContext1.SelectedYears = selectedYears;


            // SelectionChanged bubbles, so marking it handled keeps handlers further up the tree
            // from reacting to this list box's change.
            e.Handled = true;


        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Copies the selection before the call, so rows leaving the grid do not change the list
        /// being processed.
        /// </summary>
        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedRows = new List<DataRowView>();

            foreach (DataRowView row in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedRows.Add(row);
            }

            ((DataContext as ListingCompatibilitiesUSMotorsViewModel) as ListingCompatibilitiesBaseViewModel).RemoveSelectedCompatibilities(selectedRows);


            e.Handled = true;


        }

        /// <summary>
        /// Copies the removed table's selection before moving rows back.
        /// </summary>
        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedRows = new List<DataRowView>();

            foreach (DataRowView row in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedRows.Add(row);
            }

            ((DataContext as ListingCompatibilitiesUSMotorsViewModel) as ListingCompatibilitiesBaseViewModel).MoveBackToCompatibilitiesInUse(selectedRows);


            e.Handled = true;



        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Cleanup runs only when UnloadViewIfRequired returns true; see the comment below.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // When switching screens AND THIS SCREEN HAS ANY DIALOGS OPEN, since the ViewModel does not get
            // unloaded right away (because the dialog prevents it from being unloaded),
            // its possible that when switching back to this screen, \ ^
            // " "A first chance exception of type 'System.Windows.Markup.XamlParseException' occurred in PresentationFramework.dll"
            // occurs with message "Provide value on 'System.Windows.Markup.StaticResourceHolder' threw an exception.
            // Line number '20' and line position '40'."
            // TO RESOLVE THIS, only perform the below ViewModelAsDataContext unassignment and other things when the ViewModel is actually unloaded,
            // and not just when this view is unloaded.

            // Remove data context

            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // These must match the x:Name values in ListingCompatibilitiesUSMotorsView.xaml,
                // or UnregisterName throws.
                this.UnregisterName("lbYears");
                this.UnregisterName("SaveAsSet");
                this.UnregisterName("CompatibilitiesInUseTable");
                this.UnregisterName("CompatibilitiesRemovedTable");

                e.Handled = true;
            }
        }

        /// <summary>
        /// Occurs when a new column is created for the associated <see cref="T:System.Windows.Controls.DataGrid"/>.
        /// For some reason, databinding to a DataView columns auto-generate does not default to the column header. So I was added this by hand.
        /// Other fields that are not adjusted this way will default to their friendly names.
        /// </summary>
        private void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // This handler is wired to both grids in the XAML, so both get display-name headers.
            e.Column.Header = (DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }
}
