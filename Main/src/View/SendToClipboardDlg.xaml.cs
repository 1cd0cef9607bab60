/*
 * Dialog that creates its own SendToClipboardViewModel and exposes that model's AsXML and
 * WithHeader choices to the caller. The send button sets DialogResult true and Cancel sets it
 * false, and both close the modal window.
 */
using System.Windows;

using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SendToClipboardDlg.xaml
    /// </summary>
    public partial class SendToClipboardDlg : Window
    {
        SendToClipboardViewModel vm = null;
        public SendToClipboardDlg()
        {
            this.InitializeComponent();

            vm = new SendToClipboardViewModel();
            this.DataContext = vm;
        }

        /// <summary>
        /// Both getters read the view model directly, so they depend on vm still being set. A true
        /// result from ViewHelper on unload sets vm to null.
        /// </summary>
        public bool AsXML { get { return vm.AsXML; } }
        public bool WithHeader { get { return vm.WithHeader; } }

        private void SendToClipboardButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                vm = null;
                e.Handled = true;
            }
        }
    }
}
