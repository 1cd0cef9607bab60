/*
 * Preferences dialog built on Syncfusion's ChromelessWindow; it empties the view model's title
 * before binding it and marks Unloaded handled when ViewHelper reports unloading.
 */
using System.Windows;
using Syncfusion.Windows.Shared;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManagePreferencesDlg : ChromelessWindow
    {
        public ManagePreferencesDlg(ManagePreferencesViewModel mpvm)
        {
            InitializeComponent();
            mpvm.ViewTitle = string.Empty;
            this.DataContext = mpvm;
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
