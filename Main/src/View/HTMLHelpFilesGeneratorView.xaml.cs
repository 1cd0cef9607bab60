using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for HTMLHelpFilesGeneratorView.xaml
    /// </summary>
    public partial class HTMLHelpFilesGeneratorView : UserControl
    {
        // ***********************************************************
        #region Constructor
        public HTMLHelpFilesGeneratorView()
        {
            InitializeComponent();
        }
        #endregion

        // ***********************************************************
        #region Event Handlers
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // This view has no named controls, so nothing is unregistered. The event is only
            // marked handled when ViewHelper.UnloadViewIfRequired returns true.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
