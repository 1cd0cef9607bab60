using System;
using System.Windows;
using System.Windows.Controls;
using Main.DataObject;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetVariationNewNameDlg.xaml
    /// </summary>
    public partial class GetVariationNewNameDlg
    {
        /// <summary>
        /// Used only to check the new name against the item specifics already available.
        /// </summary>
        readonly VariationsViewModel _variationsViewModel;
        readonly ItemSpecificsDOType _isdo;

        /// <summary>
        /// Gets the CurrentName
        /// </summary>
        public string CurrentName
        {
            get
            {
                return _isdo.Name;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variationsViewModel"></param>
        /// <param name="isdo"></param>
        public GetVariationNewNameDlg(VariationsViewModel variationsViewModel, ItemSpecificsDOType isdo)
        {
            InitializeComponent();
            _variationsViewModel = variationsViewModel;
            _isdo = isdo;
            // The text box starts with the current name, so an unchanged name is what the dialog
            // shows first.
            NewName.Text = CurrentName;
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            NewName.Focus();
            // Limit of 40 comes from Lister Online website which appears to be ebay's too. Not 100% sure for the latter though
            txtCharsRemaining.Text = (40 - NewName.Text.Length).ToString();
        }

        private void Rename_Click(object sender, RoutedEventArgs e)
        {
            // Surrounding spaces are trimmed before both the empty check and the duplicate check.
            var name = NewName.Text.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("New name must be entered", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            bool found = false;
            foreach (var isdo in _variationsViewModel.GetAvailableItemSpecifics())
            {
                // The comparison is ordinal and case-sensitive, so "color" does not match an
                // existing "Color".
                if (isdo.Name.Equals(name))
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                MessageBox.Show("The new name already exists.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Setting DialogResult closes the dialog. The caller reads the accepted text from
            // NewName.
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void NewName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Limit of 40 comes from Lister Online website which appears to be ebay's too. Not 100% sure for the latter though
            txtCharsRemaining.Text = (40 - NewName.Text.Length).ToString();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // These names must match the x:Name values in the XAML, or UnregisterName throws.
                this.UnregisterName("NewName");
                this.UnregisterName("txtCharsRemaining");
                e.Handled = true;
            }
        }
    }
}
