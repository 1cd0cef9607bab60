/*
 * WPF code-behind for a product search view. A double-click on the list runs the view model's
 * UseSelectedProductCommand with no parameter, and unloading clears DataContext when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    using System.Windows.Input;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for FindProductsView.xaml
    /// </summary>
    public partial class FindProductsView : UserControl
    {
        public FindProductsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes DataContext is a FindProductsViewModel, since the cast result is used directly.
        /// </summary>
        private void ListView_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            (DataContext as FindProductsViewModel).UseSelectedProductCommand.Execute(null);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                DataContext = null;
            }
        }
    }
}
