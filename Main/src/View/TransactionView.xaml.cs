/*
 * UserControl code-behind that only loads its XAML and, on Unloaded, defers to
 * ViewHelper.UnloadViewIfRequired, marking the event handled when that returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;
namespace Main.View
{
    /// <summary>
    /// Interaction logic for TransactionView.xaml
    /// </summary> 
    public partial class TransactionView : UserControl
    {
        public TransactionView()
        {
            InitializeComponent();
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
