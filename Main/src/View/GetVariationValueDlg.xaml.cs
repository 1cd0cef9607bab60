using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Main.ViewModel;
using Main.DataObject;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetVariationValueDlg.xaml
    /// </summary>
    public partial class GetVariationValueDlg : Window
    {
        private readonly ItemSpecificsDOType isdo;

        /// <summary>
        /// Holds the values accepted so far, in entry order. Add fills it and nothing here clears
        /// it, so callers should apply it only when ShowDialog returns true.
        /// </summary>
        internal List<string> ListOfNewValuesToAdd = new List<string>();

        // *********************************************************
        #region Constructors 
        // *********************************************************
        public GetVariationValueDlg(ItemSpecificsDOType isdo)
        {
            InitializeComponent();

            this.isdo                            = isdo;
            // The counter starts at 0 and tracks ListOfNewValuesToAdd.Count after each accepted
            // value.
            this.txtNewValuesAddedSoFar.Text = "0";
        }
        #endregion

        // *********************************************************
        #region Window event handlers
        // *********************************************************
        private void Window_Initialized(object sender, EventArgs e)
        {
            this.ValueToAdd.Focus();
            // 50 matches MaxLength on ValueToAdd in the XAML, so the count runs from 50 down to 0.
            this.txtCharsRemaining.Text = (50 - this.ValueToAdd.Text.Length).ToString();
        }

        private void AddValue_Click(object sender, RoutedEventArgs e)
        {
            string value = this.ValueToAdd.Text.Trim();

            // Don't allow a null, empty, or whitespace string to get entered.
            if (String.IsNullOrWhiteSpace(value) == true)
            {
                MessageBox.Show("Value must be entered", "Error", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            // Check to see if this value is already a valid value for this name/value pair. If so the
            // user better not add this value again.
            bool isDupe = false;
            // ValuesAvailable must enumerate DataRowView items that have a "Value" column. When
            // that column holds strings, the match is exact and case-sensitive.
            foreach (DataRowView drv in this.isdo.ValuesAvailable)
            {
                if (drv["Value"].Equals(value) == true)
                {
                    isDupe = true;
                    break;
                }
            }

            // Check to see if this value is already in our list of new values to add. If so the
            // user better not add this value again.
            if (isDupe == false)
            {
                // List.Contains uses the same ordinal, case-sensitive string comparison.
                if (this.ListOfNewValuesToAdd.Contains(value) == true)
                {
                    isDupe = true;
                }
            }

            if (isDupe == true)
            {
                MessageBox.Show("Value already exists.", "Error", MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

            // Keep track of values that need to be added when the window closes.
            this.ListOfNewValuesToAdd.Add(value);
            // Clearing the box below raises TextChanged, which resets the remaining count to 50.
            this.txtNewValuesAddedSoFar.Text = this.ListOfNewValuesToAdd.Count.ToString();

            // Clear out dialog box.
            this.ValueToAdd.Text = String.Empty;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Close keeps the collected values and returns true, even when none were added.
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Esc also lands here through IsCancel. The list is left as filled, so only the false
            // result marks it as discarded.
            DialogResult = false;
        }

        private void ValueToAdd_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.txtCharsRemaining.Text = (50 - this.ValueToAdd.Text.Length).ToString();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                this.UnregisterName("ValueToAdd");
                this.UnregisterName("txtCharsRemaining");
                this.UnregisterName("txtNewValuesAddedSoFar");

                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
