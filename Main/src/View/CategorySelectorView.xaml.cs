/*
 * Code-behind for a category selector navigated by breadcrumb hyperlinks. A clicked link's Tag is
 * passed as a category id to the CategorySelectorViewModel in DataContext, which repopulates the
 * categories from it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CategorySelectorView.xaml
    /// </summary>
    public partial class CategorySelectorView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CategorySelectorView()
        {
            InitializeComponent();
        }

        private void BreadCrumb_Click(object sender, RoutedEventArgs e)
        {
            var hyperlink = sender as Hyperlink;
            if (null == hyperlink)
            {
                return;
            }

            // The Tag is expected to hold the category id as a string; a non-string Tag becomes
            // null and is still passed to PopulateCategories.
            var categoryId = hyperlink.Tag as string;
            var viewmodel = DataContext as CategorySelectorViewModel;
            if (null == viewmodel)
            {
                return;
            }

            viewmodel.PopulateCategories(categoryId);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
