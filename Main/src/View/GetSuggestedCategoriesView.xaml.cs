using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class GetSuggestedCategoriesView : UserControl
    {
        public GetSuggestedCategoriesView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // This view has no named controls, so there is nothing to unregister before marking
            // the event handled.
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
    }
}
