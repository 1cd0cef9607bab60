/*
 * Code-behind for a results view whose only behaviour is to clear its DataContext on Unloaded when
 * ViewHelper.UnloadViewIfRequired returns true. Clearing it releases the SfDataGrid's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingSubmissionResultsView.xaml
    /// </summary>
    public partial class CreateListingSubmissionResultsView : UserControl
    {
        public CreateListingSubmissionResultsView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // When the helper returns false, the DataContext is kept and the grid's bindings stay
            // live.
            if (!ViewHelper.UnloadViewIfRequired(this))
                return;

            // release binding on SfDataGrid
            this.DataContext = null;
        }

        private void SfDataGrid_QueryRowHeight(object sender, Syncfusion.UI.Xaml.Grid.QueryRowHeightEventArgs e)
        {
            
        }
    }
}
