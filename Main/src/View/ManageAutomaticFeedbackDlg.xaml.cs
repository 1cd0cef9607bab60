/*
 * Modal window for automatic feedback settings. The constructor blanks the given view model's
 * ViewTitle and makes that view model the DataContext, and unloading is left to the shared helper.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageAutomaticFeedbackDlg.xaml
    /// </summary>
    public partial class ManageAutomaticFeedbackDlg : Window
    {
        public ManageAutomaticFeedbackDlg(ManageAutomaticFeedbackViewModel mafvm)
        {
            InitializeComponent();

            mafvm.ViewTitle = string.Empty;
            DataContext = mafvm;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }


    }
}
