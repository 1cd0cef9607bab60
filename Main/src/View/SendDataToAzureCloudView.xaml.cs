namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Main.ViewModel;

    public partial class SendDataToAzureCloudView : UserControl
    {
        #region Constructor
        public SendDataToAzureCloudView()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handler for selection changed of the Grid displaying available table. Required as a selected item is not auomtically bound to a model proeprty.
        /// Instead , the value is updated to the model once it is recognized that the selection has changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridAvailableTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // There is no OriginalSource check here, so selection events bubbling up from inner
            // controls also resync the list.
            SendDataToAzureCloudViewModel vm = this.DataContext as SendDataToAzureCloudViewModel;
            if (vm == null)
                return;
            // The view model's collection is cleared and refilled in place rather than replaced,
            // so anything holding that instance sees the change. Items that are not
            // SelectedTableRecord are added as null.
            vm.SelectedTables.Clear();
            foreach (var item in this.dgAvailableTables.SelectedItems)
            {
                vm.SelectedTables.Add(item as SelectedTableRecord);
            }
            e.Handled = true;
        }

        #endregion
    }
}
