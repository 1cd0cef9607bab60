/*
 * Content view for the bulk change form. Clicking the help link opens the bulk editor user guide
 * page. On unload, the event is marked handled only when the unload helper allows it.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.DataObject;
using Main.ViewModel;

namespace Main.View
{
    public partial class BulkChangeView : UserControl
    {
        public BulkChangeView()
        {
            InitializeComponent();
        }
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            var url = "https://www.product.example/userguide/html/using_bulk_editor.htm";
            System.Diagnostics.Process.Start(url);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
