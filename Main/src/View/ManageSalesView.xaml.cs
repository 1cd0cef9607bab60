using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// The Sales screen (ManageSalesViewModel): the sales folders beside the sales grid.
    /// </summary>
    public partial class ManageSalesView : UserControl
    {
        public ManageSalesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marks the event handled only when the helper reports that it unloaded this view, as the
        /// other screens do.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
