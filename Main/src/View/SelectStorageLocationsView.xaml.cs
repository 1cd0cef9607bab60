using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectStorageLocationsView.xaml
    /// </summary>
    public partial class SelectStorageLocationsView : UserControl
    {
        public SelectStorageLocationsView()
        {
            InitializeComponent();

        }
        private void AddNewLocationCommand_Click(object sender, RoutedEventArgs e)
        {
            if (false == this.DataContext is Main.ViewModel.SelectStorageLocationsViewModel)
                return;
            // The dialog gets a new view model with AutoCloseOnSave set to true; the list is read
            // again afterwards, so a location added there can be chosen here.
            var addStorageLocationDlg = new AddStorageLocationDlg(new Main.ViewModel.AddStorageLocationViewModel() { AutoCloseOnSave = true });
            addStorageLocationDlg.ShowDialog();
            ((Main.ViewModel.SelectStorageLocationsViewModel)this.DataContext).RefreshStorageLocations();
        }

        /// <summary>
        /// Unloaded is never marked handled here, whatever the helper returns.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Main.ViewModel.ViewHelper.UnloadViewIfRequired(this);
        }
    }


}
