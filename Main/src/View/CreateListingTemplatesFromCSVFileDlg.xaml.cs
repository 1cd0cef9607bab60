/*
 * Window that shows the CSV import for the view model passed to it, with tooltips enabled
 * according to the global setting. On close, and only if the view model's Owner is a
 * ManageListingTemplatesViewModel, it refreshes that owner's template list and folder counts in
 * the background, then calls the shared unload helper.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Common;
using Syncfusion.Windows.Shared;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingTemplatesFromCSVFileDlg.xaml
    /// </summary>
    public partial class CreateListingTemplatesFromCSVFileDlg : ChromelessWindow
    {
        #region Constructors  
        public CreateListingTemplatesFromCSVFileDlg(CreateListingTemplatesFromCSVFileViewModel cltfcfvm)
        {
            InitializeComponent();
            this.DataContext = cltfcfvm;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }
        #endregion
        #region Event Handlers
        private void MetroWindow_Closed(object sender, EventArgs e)
        {
            var closeDialog = this.DataContext as CreateListingTemplatesFromCSVFileViewModel;
            BaseViewModel parentViewModel = closeDialog?.Owner;
            // A DataContext of another type gives a null Owner through `?.`, which also fails this
            // pattern, so the method returns before the unload helper runs.
            if (!(parentViewModel is ManageListingTemplatesViewModel manageListingTemplatesViewModel))
            {
                return;
            }

            // The task is not awaited, so the unload helper below runs without waiting for the
            // refresh to finish.
            Task.Run(() =>
            {
                manageListingTemplatesViewModel.ShowListingTemplatesViewModelObj.RefreshViewCommand.Execute(null);
                manageListingTemplatesViewModel.NewFoldersViewModelObj.RefreshCounts();
            });

            ViewHelper.UnloadViewIfRequired(this);
        }
        #endregion
    }
}
