/*
 * Shows the advanced search dialog over an AdvancedSearchViewModel, closing with a true result
 * only after the view model validates the criteria, or false on cancel, with tooltips following
 * the shared BaseViewModel setting.
 */
using System.Windows;
using Common;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AdvancedSearchDlg.xaml.
    /// </summary>
    public partial class AdvancedSearchDlg
    {
        /// <summary>
        /// Create new instance.
        /// </summary>
        /// <param name="viewModel">The view model holding the search criteria.</param>
        public AdvancedSearchDlg(AdvancedSearchViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        //-----------------------------------------------------------------------
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            // Failed validation returns early, so the dialog stays open for the user to correct
            // the criteria.
            if (!(DataContext as AdvancedSearchViewModel).ValidateSearch())
            {
                return;
            }

            // A true result tells the caller of ShowDialog to run the search.
            DialogResult = true;

            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;

            Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when the helper reports that it unloaded the view.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
