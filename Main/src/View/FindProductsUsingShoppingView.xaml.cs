/*
 * Code-behind for a product search view. A hyperlink click opens the link's NavigateUri with the
 * default handler, and double-clicking the list runs the view model's UseSelectedProductCommand
 * with a null parameter.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for FindProductsUsingShoppingView.xaml
    /// </summary>
    public partial class FindProductsUsingShoppingView : UserControl
    {
        public FindProductsUsingShoppingView()
        {
            InitializeComponent();
        }

        private void Hyperlink_Click_SeeDetails(object sender, RoutedEventArgs e)
        {
            Process.Start((sender as Hyperlink).NavigateUri.ToString());
        }

        private void ListView_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            FindProductsUsingShoppingViewModel vm = DataContext as FindProductsUsingShoppingViewModel;
            // Execute is called directly, without consulting CanExecute, on a double-click
            // anywhere in the list.
            vm.UseSelectedProductCommand.Execute(null);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when ViewHelper.UnloadViewIfRequired returns true.
            if (ViewHelper.UnloadViewIfRequired(this)) e.Handled = true;
        }
    }
}
