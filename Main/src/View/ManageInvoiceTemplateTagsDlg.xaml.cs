/*
 * Dialog that shows the invoice template tag manager with the view model's title blanked.
 */
using System.Windows;

using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageInvoiceTemplateTagsDlg.xaml
    /// </summary>
    public partial class ManageInvoiceTemplateTagsDlg : Window
    {
        public ManageInvoiceTemplateTagsDlg(ManageInvoiceTemplateTagsViewModel mittvm)
        {
            this.InitializeComponent();

            // Replace view title with an empty string
            mittvm.ViewTitle = string.Empty;

            // ViewTitle is changed on the caller's own view model instance, before that instance
            // becomes the DataContext.
            this.DataContext = mittvm;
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
