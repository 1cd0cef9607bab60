/*
 * Asks for a new variation name and accepts it only when it passes checks against the
 * VariationsViewModel set as DataContext. The trimmed name is rejected if it is empty, contains a
 * backslash, matches a reserved column name, or equals an existing item specific name. Each
 * rejection shows an error box and leaves the dialog open. A counter beside the text box shows 40
 * minus the current length.
 */
using System;
using System.Windows;
using Main.ViewModel;
using Main.DataObject;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetVariationNameDlg.xaml
    /// </summary>
    public partial class GetVariationNameDlg : Window
    {
        // ***********************************************************
        #region Constructor 

        public GetVariationNameDlg()
        {
            InitializeComponent();
        }

        #endregion

        // ***********************************************************
        #region Window event handlers 

        private void Window_Initialized(object sender, EventArgs e)
        {
            this.NameToAdd.Focus();
            // The remaining count is 40 minus the length, so 12 typed characters show "28".
            // NameToAdd_TextChanged uses the same formula, and the two must stay in step.
            this.txtCharsRemaining.Text = (40 - this.NameToAdd.Text.Length).ToString();
        }

        private void AddName_Click(object sender, RoutedEventArgs e)
        {
            // Checks run on the trimmed copy, so " Size " is validated as "Size".
            string name = this.NameToAdd.Text.Trim();
            if (String.IsNullOrWhiteSpace(name) == true)
            {
                MessageBox.Show("Name must be entered", "Error", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            // A backslash anywhere rejects the name, for example "Size\Colour".
            if (name.Contains("\\") == true)
            {
                MessageBox.Show("Name can not contain a backslash character", "Error", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            // DataContext must be a VariationsViewModel, because the duplicate check below calls
            // it directly.
            VariationsViewModel       vvm                     = this.DataContext as VariationsViewModel;

            // The name can not be one of our own custom names
            bool nameIsReserved = false;
            // This comparison is culture-aware and ignores case, so "price", "sku" or "Upc" are
            // all rejected as reserved.
            if ((string.Equals(name, "Comments", StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "EAN",      StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "ISBN",     StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "Price",    StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "Quantity", StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "QuantitySold", StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "SKU",          StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "Thumbnail",    StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "UnitCost",     StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "UnitsAvailable", StringComparison.CurrentCultureIgnoreCase) == true) ||
                (string.Equals(name, "UPC", StringComparison.CurrentCultureIgnoreCase) == true))
            {
                nameIsReserved = true;
            }

            if (nameIsReserved == true)
            {
                MessageBox.Show("Name is reserved. Please use a different name.", "Error", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            // See if name already exists.
            bool nameExists = false;
            foreach (ItemSpecificsDOType isdo in vvm.GetAvailableItemSpecifics())
            {
                // This comparison is case-sensitive, so "color" passes when "Color" already
                // exists.
                if (isdo.Name.Equals(name) == true)
                {
                    nameExists = true;
                    break;
                }
            }

            if (nameExists == true)
            {
                MessageBox.Show("Name already exists.", "Error", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            // Close the dialog box
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel returns false, so the caller can ignore whatever is in the text box.
            DialogResult = false;
        }


        private void NameToAdd_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Recomputes the counter on every edit with the same 40 limit used at initialization.
            this.txtCharsRemaining.Text = (40 - this.NameToAdd.Text.Length).ToString();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // The two control names are unregistered only when the helper returns true.
                this.UnregisterName("NameToAdd");
                this.UnregisterName("txtCharsRemaining");

                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
