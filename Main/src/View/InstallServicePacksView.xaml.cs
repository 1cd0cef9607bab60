using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for InstallServicePacksView.xaml
    /// </summary>
    public partial class InstallServicePacksView : UserControl
    {
        // ***********************************************************
        #region Constructor

        public InstallServicePacksView()
        {
            InitializeComponent();
        }

        #endregion

        // ***********************************************************
        #region Window event handlers 

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // This view declares no named controls, so the only work on unload is marking the
            // event handled once ViewHelper agrees.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
