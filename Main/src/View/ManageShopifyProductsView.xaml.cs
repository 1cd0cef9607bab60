using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// The Shopify Products screen (ManageShopifyProductsViewModel): the products kept in the database.
    /// </summary>
    public partial class ManageShopifyProductsView : UserControl
    {
        public ManageShopifyProductsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marks the event handled only when the helper reports that it unloaded this view, as the
        /// other screens do.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
