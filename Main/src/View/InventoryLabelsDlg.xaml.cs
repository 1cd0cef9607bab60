/*
 * Window that hosts the inventory labels view model and closes itself once that model's
 * CloseDialog flag is set, which the Cancel button in InventoryLabelsView does.
 */
using System.Windows;
using System.Windows.Controls;

using Main.ViewModel;


namespace Main.View
{
    /// <summary>
    /// Interaction logic for InventoryLabelsDlg.xaml
    /// </summary>
    public partial class InventoryLabelsDlg : Window
    {
        public InventoryLabelsDlg(InventoryLabelsViewModel ilvm)
        {
            this.InitializeComponent();
            this.DataContext = ilvm;
        }

        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Reads the window's own DataContext, not the changed content's, each time the inner
            // content control's data context changes.
            if ((this.DataContext as InventoryLabelsViewModel).CloseDialog)
            {
                this.Close();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
