/*
 * Collapses the editor expander before running the view model's add-consignor command, and on
 * unload removes the expander's name from the namescope when ViewHelper reports unloading.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageConsignorsView : UserControl
    {
        public ManageConsignorsView()
        {
            InitializeComponent();
        }

        private void AddConsignor_Click(object sender, RoutedEventArgs e)
        {
            // The editor is closed first, then the add command runs with a null parameter.
            EditorExpander.IsExpanded = false;
            (DataContext as ManageConsignorsViewModel).AddConsignorCommand.Execute(null);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("EditorExpander");
                e.Handled = true;
            }
        }
    }
}
