using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// The Manage eBay Sales Promotions screen (ManageSalesPromotionsViewModel): the promotions list beside the form of the selected one.
    /// </summary>
    public partial class ManageSalesPromotionsView : UserControl
    {
        public ManageSalesPromotionsView()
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
