/*
 * Hosts the ad-template view model in a dialog window, blanking its title before binding it and
 * marking Unloaded handled when ViewHelper reports the view was unloaded.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageAdTemplatesDlg : Window
    {
        public ManageAdTemplatesDlg(ManageAdTemplatesViewModel mltvm)
        {
            InitializeComponent();
            mltvm.ViewTitle = string.Empty;
            DataContext = mltvm;
        }

        private void Window_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
