using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class RefresheBayDetailsView : UserControl
    {
        public RefresheBayDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every Unloaded, but only marks the event handled when UnloadViewIfRequired
        /// returns true.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A false return leaves the event routing on to ancestors.
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
