/*
 * Hosts a category-suggestion view model for the given site code and closes itself once that view
 * model reports AllDone. The close is driven by a DataContextChanged handler on a content control
 * rather than by a button. The result is true only when a category was selected. Afterwards
 * SelectedCategoryID reads the "CategoryID" field of the selection, or returns null when nothing
 * was chosen.
 */
using System;
using System.Windows;
using eBayAPIManager.ebaySvc;
using Main.ViewModel;

namespace Main.View
{
    public partial class GetSuggestedCategoriesDlg : Window
    {
        public GetSuggestedCategoriesDlg(SiteCodeType siteCode)
        {
            InitializeComponent();
            // Each dialog gets its own view model, which is handed siteCode unchanged.
            DataContext = new GetSuggestedCategoriesViewModel(siteCode);
        }

        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Close this dialog when the AllDone flag gets set to true on this object's viewmodel.
            if ((DataContext as GetSuggestedCategoriesViewModel).AllDone == true)
            {
                // AllDone with no selection is reported as false, so the caller can tell a cancel
                // apart from a choice.
                if ((DataContext as GetSuggestedCategoriesViewModel).SelectedCategory == null)
                {
                    DialogResult = false;
                }
                else
                {
                    DialogResult = true;
                }

                this.Close();
            }
        }

        public string SelectedCategoryID()
        {
            if ((DataContext as GetSuggestedCategoriesViewModel).SelectedCategory == null)
            {
                return null;
            }

            // Convert.ToString turns the field into text, so a numeric ID of 12345 becomes
            // "12345".
            return Convert.ToString((DataContext as GetSuggestedCategoriesViewModel).SelectedCategory["CategoryID"]);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
    }
}
