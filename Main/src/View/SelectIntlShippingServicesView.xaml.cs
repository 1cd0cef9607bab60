/*
 * Keeps five list boxes in step with five matching collections on the
 * SelectIntlShippingServicesViewModel, numbered 1 to 5, with identical code for each pair.
 * Selection flows from list box to view model when a list box loses focus. It flows from view
 * model to list box in the ShipToLocationsNChanged methods, which the Loaded handler also calls
 * once for all five. Every item moved either way is cast to DataRowView. Every handler reads the
 * view model from DataContext with no null check, so DataContext must be that view model whenever
 * they run.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectIntlShippingServicesView.xaml
    /// </summary>
    public partial class SelectIntlShippingServicesView : UserControl
    {
        public SelectIntlShippingServicesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the view model's first collection with the list box's current selection.
        /// Clearing first drops rows the user has deselected, so after selecting rows A and C the
        /// collection holds exactly A and C.
        /// </summary>
        private void lbShipToLocations1_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations1.Clear();
            // Each selected item is cast to DataRowView, so an item of any other type would throw
            // here.
            foreach (DataRowView drv in lbShipToLocations1.SelectedItems)
            {
                (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations1.Add(drv);
            }
        }
        /// <summary>
        /// Same as the first handler, for the second list box and ShipToLocations2.
        /// </summary>
        private void lbShipToLocations2_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations2.Clear();
            foreach (DataRowView drv in lbShipToLocations2.SelectedItems)
            {
                (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations2.Add(drv);
            }
        }
        private void lbShipToLocations3_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations3.Clear();
            foreach (DataRowView drv in lbShipToLocations3.SelectedItems)
            {
                (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations3.Add(drv);
            }
        }
        private void lbShipToLocations4_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations4.Clear();
            foreach (DataRowView drv in lbShipToLocations4.SelectedItems)
            {
                (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations4.Add(drv);
            }
        }
        private void lbShipToLocations5_LostFocus(object sender, RoutedEventArgs e)
        {
            (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations5.Clear();
            foreach (DataRowView drv in lbShipToLocations5.SelectedItems)
            {
                (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations5.Add(drv);
            }
        }

        /// <summary>
        /// Pushes the view model's first collection into the list box's selection, the reverse of
        /// the LostFocus handler. It reads neither sender nor e, which lets UserControl_Loaded call
        /// it with null and a default argument.
        /// </summary>
        private void ShipToLocations1Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing first means rows no longer in the collection stop being selected, and an
            // empty collection leaves nothing selected.
            lbShipToLocations1.SelectedItems.Clear();
            foreach (DataRowView drv in (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations1)
            {
                lbShipToLocations1.SelectedItems.Add(drv);
            }
        }
        private void ShipToLocations2Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            lbShipToLocations2.SelectedItems.Clear();
            foreach (DataRowView drv in (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations2)
            {
                lbShipToLocations2.SelectedItems.Add(drv);
            }
        }
        private void ShipToLocations3Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            lbShipToLocations3.SelectedItems.Clear();
            foreach (DataRowView drv in (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations3)
            {
                lbShipToLocations3.SelectedItems.Add(drv);
            }
        }
        private void ShipToLocations4Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            lbShipToLocations4.SelectedItems.Clear();
            foreach (DataRowView drv in (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations4)
            {
                lbShipToLocations4.SelectedItems.Add(drv);
            }
        }
        private void ShipToLocations5Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            lbShipToLocations5.SelectedItems.Clear();
            foreach (DataRowView drv in (this.DataContext as Main.ViewModel.SelectIntlShippingServicesViewModel).ShipToLocations5)
            {
                lbShipToLocations5.SelectedItems.Add(drv);
            }
        }

        /// <summary>
        /// Runs all five sync methods once the control has loaded, so each list box shows whatever
        /// its collection already holds.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ShipToLocations1Changed(null, new DependencyPropertyChangedEventArgs());
            ShipToLocations2Changed(null, new DependencyPropertyChangedEventArgs());
            ShipToLocations3Changed(null, new DependencyPropertyChangedEventArgs());
            ShipToLocations4Changed(null, new DependencyPropertyChangedEventArgs());
            ShipToLocations5Changed(null, new DependencyPropertyChangedEventArgs());
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Only when the helper returns true are the five list box names removed from this
            // control's name scope and the event marked handled; otherwise the names stay
            // registered.
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("lbShipToLocations1");
                this.UnregisterName("lbShipToLocations2");
                this.UnregisterName("lbShipToLocations3");
                this.UnregisterName("lbShipToLocations4");
                this.UnregisterName("lbShipToLocations5");
                e.Handled = true;
            }
        }
    }
}
