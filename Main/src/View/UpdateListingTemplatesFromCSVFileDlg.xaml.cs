/*
 * Window that hosts the template-update view model passed to its constructor and handles unloading
 * through ViewHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for UpdateListingTemplatesFromCSVFileDlg.xaml
    /// </summary>
    public partial class UpdateListingTemplatesFromCSVFileDlg : Window
    {
        public UpdateListingTemplatesFromCSVFileDlg(UpdateListingTemplatesFromCSVFileViewModel ultfcfvm)
        {
            InitializeComponent();
            // DataContext is set after InitializeComponent, and the bindings declared in the XAML
            // resolve against this view model.
            DataContext = ultfcfvm;
        }

        #region UnregisterName to allow reloading of view
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // When ViewHelper reports that the view should unload, the event is only marked
            // handled, because this window has no names to unregister.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
        #endregion UnregisterName to allow reloading of view
    }
}
