using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for InstallOnSingleOrMultiComputersView.xaml
    /// </summary>
    public partial class InstallOnSingleOrMultiComputersView : UserControl
    {
        // ***********************************************************
        #region Constructor

        public InstallOnSingleOrMultiComputersView()
        {
            InitializeComponent();
        }

        #endregion

        // ***********************************************************
        #region Window event handlers 

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // There are no x:Name elements in this view, so nothing is unregistered before the
            // event is marked handled.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
