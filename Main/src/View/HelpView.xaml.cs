using System;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class HelpView : UserControl
    {
        // ***********************************************************
        #region Constructor
        public HelpView()
        {
            InitializeComponent();
        }
        #endregion

        // ***********************************************************
        #region Event Handlers
        private void UserControl_DataContextChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Usually the data context of this user control is the help view model.
            HelpViewModel hvm = this.DataContext as HelpViewModel;
            // Any other data context leaves the previously shown page in place.
            if (hvm == null)
            {
                return;
            }
            
            // The path is resolved against the process working directory, not the executable's
            // folder. With CurrentDirectory "C:\App" and HelpPath "Help/a.htm", the URI is built
            // from "C:\App/Help/a.htm".
            Uri helpPath = new Uri(Environment.CurrentDirectory + '/' + hvm.HelpPath);
            
            try
            {
                this.HelpWebBrowser.Navigate(helpPath);
            }
            catch (Exception) {}    // Don't care if we fail, will see Not Found in any help file evoked.
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // This must match the x:Name value in the XAML.
                this.UnregisterName("HelpWebBrowser");

                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
