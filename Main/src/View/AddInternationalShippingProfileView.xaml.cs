using System.CodeDom.Compiler;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Main.ViewModel;



namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddInternationalShippingProfileView.xaml
    /// </summary>
    public partial class AddInternationalShippingProfileView : UserControl
    {
        public AddInternationalShippingProfileView()
        {
            InitializeComponent();
        }

        #region **--Events--**

        /// <summary>
        /// Pushes the five stored location lists into the ListViews' selections. Each helper does
        /// nothing while DataContext is null. The DataContextChanged handlers repeat the step once
        /// a view model arrives.
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SetSelectedShipToLocations1();
            SetSelectedShipToLocations2();
            SetSelectedShipToLocations3();
            SetSelectedShipToLocations4();
            SetSelectedShipToLocations5();
        }

        /// <summary>
        /// Selection is copied to the view model only when focus leaves, not on each change.
        /// LostFocus bubbles, so this also runs when an item inside the list loses focus. Clearing
        /// first drops deselected rows and avoids duplicates.
        /// </summary>
        private void LbShipToLocations1_LostFocus(object sender, RoutedEventArgs e)
        {

            (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations1.Clear();

            foreach (DataRowView rowView in lbShipToLocations1.SelectedItems)
            {
                (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations1.Add(rowView);
            }
        }
        /// <summary>
        /// Same as list 1, for ShipToLocations2.
        /// </summary>
        private void LbShipToLocations2_LostFocus(object sender, RoutedEventArgs e)
        {

            (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations2.Clear();

            foreach (DataRowView rowView in lbShipToLocations2.SelectedItems)
            {
                (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations2.Add(rowView);
            }
        }
        /// <summary>
        /// Same as list 1, for ShipToLocations3.
        /// </summary>
        private void LbShipToLocations3_LostFocus(object sender, RoutedEventArgs e)
        {

            (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations3.Clear();

            foreach (DataRowView rowView in lbShipToLocations3.SelectedItems)
            {
                (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations3.Add(rowView);
            }
        }
        /// <summary>
        /// Same as list 1, for ShipToLocations4.
        /// </summary>
        private void LbShipToLocations4_LostFocus(object sender, RoutedEventArgs e)
        {

            (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations4.Clear();

            foreach (DataRowView rowView in lbShipToLocations4.SelectedItems)
            {
                (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations4.Add(rowView);
            }
        }
        /// <summary>
        /// Same as list 1, for ShipToLocations5.
        /// </summary>
        private void LbShipToLocations5_LostFocus(object sender, RoutedEventArgs e)
        {

            (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations5.Clear();

            foreach (DataRowView rowView in lbShipToLocations5.SelectedItems)
            {
                (this.DataContext as AddInternationalShippingProfileViewModel).ShipToLocations5.Add(rowView);
            }
        }

        #region **--Helpers--**

        /// <summary>
        /// Rebuilds the ListView selection from the view model. It returns early with no data
        /// context, which is why it is also called from OnShipToLocations1Changed.
        /// </summary>
        private void SetSelectedShipToLocations1()
        {
            if (DataContext == null)
            {
                // No data context yet, cannot set selected items. This happens due to XAML ordering for some reason.
                return;
            }

            // Clears first so rows no longer in the view model's list are deselected.
            lbShipToLocations1.SelectedItems.Clear();

            foreach (DataRowView rowView in ((DataContext as AddInternationalShippingProfileViewModel).ShipToLocations1))
            {
                lbShipToLocations1.SelectedItems.Add(rowView);
            }
        }

        /// <summary>
        /// Same as list 1, for lbShipToLocations2.
        /// </summary>
        private void SetSelectedShipToLocations2()
        {
            if (DataContext == null)
            {
                // No data context yet, cannot set selected items. This happens due to XAML ordering for some reason.
                return;
            }

            lbShipToLocations2.SelectedItems.Clear();

            foreach (DataRowView rowView in ((DataContext as AddInternationalShippingProfileViewModel).ShipToLocations2))
            {
                lbShipToLocations2.SelectedItems.Add(rowView);
            }
        }

        /// <summary>
        /// Same as list 1, for lbShipToLocations3.
        /// </summary>
        private void SetSelectedShipToLocations3()
        {
            if (DataContext == null)
            {
                // No data context yet, cannot set selected items. This happens due to XAML ordering for some reason.
                return;
            }

            lbShipToLocations3.SelectedItems.Clear();

            foreach (DataRowView rowView in ((DataContext as AddInternationalShippingProfileViewModel).ShipToLocations3))
            {
                lbShipToLocations3.SelectedItems.Add(rowView);
            }
        }

        /// <summary>
        /// Same as list 1, for lbShipToLocations4.
        /// </summary>
        private void SetSelectedShipToLocations4()
        {
            if (DataContext == null)
            {
                // No data context yet, cannot set selected items. This happens due to XAML ordering for some reason.
                return;
            }

            lbShipToLocations4.SelectedItems.Clear();

            foreach (DataRowView rowView in ((DataContext as AddInternationalShippingProfileViewModel).ShipToLocations4))
            {
                lbShipToLocations4.SelectedItems.Add(rowView);
            }
        }
        /// <summary>
        /// Same as list 1, for lbShipToLocations5.
        /// </summary>
        private void SetSelectedShipToLocations5()
        {
            if (DataContext == null)
            {
                // No data context yet, cannot set selected items. This happens due to XAML ordering for some reason.
                return;
            }

            lbShipToLocations5.SelectedItems.Clear();

            foreach (DataRowView rowView in ((DataContext as AddInternationalShippingProfileViewModel).ShipToLocations5))
            {
                lbShipToLocations5.SelectedItems.Add(rowView);
            }
        }

        /// <summary>
        /// Runs when the ContentControl's DataContext changes, which is inherited from this view.
        /// This covers a view model assigned after Loaded. Senders that are not ContentControls are
        /// ignored.
        /// </summary>
        private void OnShipToLocations1Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ensure safety

            ContentControl control = sender as ContentControl;
            if (control == null)
                return;

            bool hasContent = control.HasContent;


            // Set selection

            SetSelectedShipToLocations1();

        }
        /// <summary>
        /// Same as list 1, for list 2.
        /// </summary>
        private void OnShipToLocations2Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ensure safety

            ContentControl control = sender as ContentControl;
            if (control == null)
                return;

            bool hasContent = control.HasContent;


            // Set selection

            SetSelectedShipToLocations2();

        }
        /// <summary>
        /// Same as list 1, for list 3.
        /// </summary>
        private void OnShipToLocations3Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ensure safety

            ContentControl control = sender as ContentControl;
            if (control == null)
                return;

            bool hasContent = control.HasContent;


            // Set selection

            SetSelectedShipToLocations3();

        }
        /// <summary>
        /// Same as list 1, for list 4.
        /// </summary>
        private void OnShipToLocations4Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ensure safety

            ContentControl control = sender as ContentControl;
            if (control == null)
                return;

            bool hasContent = control.HasContent;


            // Set selection

            SetSelectedShipToLocations4();

        }

        /// <summary>
        /// Same as list 1, for list 5.
        /// </summary>
        private void OnShipToLocations5Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ensure safety

            ContentControl control = sender as ContentControl;
            if (control == null)
                return;

            bool hasContent = control.HasContent;


            // Set selection

            SetSelectedShipToLocations5();

        }
        #endregion


        /// <summary>
        /// Cleanup runs only when UnloadViewIfRequired returns true, and this handler never marks
        /// the event handled.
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
                // All seven names must match the x:Name values in the XAML, or UnregisterName
                // throws.
                this.UnregisterName("rbFlat");
                this.UnregisterName("rbCalculated");
                this.UnregisterName("lbShipToLocations1");
                this.UnregisterName("lbShipToLocations2");
                this.UnregisterName("lbShipToLocations3");
                this.UnregisterName("lbShipToLocations4");
                this.UnregisterName("lbShipToLocations5");
            }

        }

        #endregion


    }
}
