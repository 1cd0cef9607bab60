/*
 * Code-behind for the column-names mapper control. Its only logic runs on Unloaded, where the
 * event is marked handled whenever ViewHelper.UnloadViewIfRequired returns true, so the event
 * routes no further.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CSVExportColumnNamesMapperView.xaml
    /// </summary>
    public partial class CSVExportColumnNamesMapperView : UserControl
    {
        public CSVExportColumnNamesMapperView()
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
