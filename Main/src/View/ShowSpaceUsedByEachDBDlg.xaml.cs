/*
 * Dialog window for ShowSpaceUsedByEachDBViewModel: the constructor blanks the view model's
 * ViewTitle and binds it as DataContext, and on Unloaded the event is marked handled when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ShowSpaceUsedByEachDBDlg.xaml
    /// </summary>
    public partial class ShowSpaceUsedByEachDBDlg : Window
    {
        public ShowSpaceUsedByEachDBDlg(ShowSpaceUsedByEachDBViewModel ssubedb)
        {
            InitializeComponent();
            ssubedb.ViewTitle = string.Empty;
            this.DataContext = ssubedb;
        }
        private void ShowSpaceUsedByEachDBView_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
