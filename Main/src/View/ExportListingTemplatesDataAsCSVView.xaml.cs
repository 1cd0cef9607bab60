/*
 * Initializes the markup and nothing more at construction. On unload it asks ViewHelper whether to
 * unload and, if so, marks the routed event handled. The class contains no other behaviour.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ExportListingTemplatesDataAsCSVView.xaml
    /// </summary>
    public partial class ExportListingTemplatesDataAsCSVView : UserControl
    {
        public ExportListingTemplatesDataAsCSVView()
        {
            this.InitializeComponent();
        }

        private void UserControl_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
