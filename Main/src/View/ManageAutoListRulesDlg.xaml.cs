/*
 * Window that shows the auto list rule manager: it binds the given view model as DataContext and,
 * on unload, lets ViewHelper decide whether the event is consumed.
 */
using System.Windows;

using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageAutoListRulesDlg.xaml
    /// </summary>
    public partial class ManageAutoListRulesDlg : Window
    {
        public ManageAutoListRulesDlg(ManageAutoListRulesViewModel malrvm)
        {
            this.InitializeComponent();
            this.DataContext = malrvm;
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
