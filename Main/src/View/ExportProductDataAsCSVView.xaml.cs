/*
 * Code-behind for a user control that only loads its XAML and, on unload, asks
 * ViewHelper.UnloadViewIfRequired whether to unload; a true answer marks the Unloaded event
 * handled.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ExportProductDataAsCSVView.xaml
    /// </summary>
    public partial class ExportProductDataAsCSVView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExportProductDataAsCSVView()
        {
            InitializeComponent();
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
