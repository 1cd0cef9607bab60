using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for InstallSQLLocalDBView.xaml
    /// </summary>
    public partial class InstallSQLLocalDBView : UserControl
    {
        // ***********************************************************
        #region Constructor

        public InstallSQLLocalDBView()
        {
            InitializeComponent();
        }

        #endregion

        // ***********************************************************
        #region Window event handlers 

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Nothing is registered by name in this view's XAML, so no UnregisterName calls are
            // needed before marking the event handled.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
