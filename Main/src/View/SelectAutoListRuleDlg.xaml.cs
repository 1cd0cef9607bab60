/*
 * Dialog for choosing an auto-list rule. Select closes it with a true DialogResult only when a
 * rule is chosen, otherwise it shows an error and stays open. Cancel closes it with false, and the
 * caller reads the choice from the passed view model.
 */
using Common;
using Main.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for SelectAutoListRuleDlg.xaml
	/// </summary>
	public partial class SelectAutoListRuleDlg : Window
	{
		public SelectAutoListRuleDlg(SelectAutoListRuleViewModel salrvm)
        {
            InitializeComponent();
            DataContext = salrvm;
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SelectAutoListRuleViewModel;
            // With no rule chosen, an error message is set on the view model and the dialog stays
            // open.
            if (vm.SelectedAutoListRule == null)
            {
                vm.Message = new ErrorMessageType("Please select a rule");
                return;
            }

            // Setting DialogResult makes ShowDialog return true to the caller.
            DialogResult = true;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				e.Handled = true;
			}
		}
	}
}
