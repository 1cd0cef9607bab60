/*
 * Dialog that opens the quick lister on one item picked in an owner view model: a listing when
 * built from ShowListingsViewModel, a listing template when built from
 * ShowListingTemplatesViewModel.
 */
using System;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class QuickListerDlg
    {
        BaseViewModel slvm = null;
        long objectID;
        QuickListerViewModel QuickListerViewModelObj = null;
        bool _isTemplate = false;


        /// <summary>
        /// Only the first selected row is used; its ID column is converted to long before
        /// InitializeComponent, so Window_Initialized can read it.
        /// </summary>
        public QuickListerDlg(ViewModel.ShowListingsViewModel ownerViewModel)
        {
            this.slvm = ownerViewModel;
            this._isTemplate = false;
            objectID = Convert.ToInt64(ownerViewModel.SelectedListings[0]["ListingID"]);
            InitializeComponent();
        }

        public QuickListerDlg(ViewModel.ShowListingTemplatesViewModel ownerViewModel)
        {
            this.slvm = ownerViewModel;
            this._isTemplate = true;
            objectID = Convert.ToInt64(ownerViewModel.SelectedListingTemplates[0]["ListingTemplateID"]);
            InitializeComponent();
        }

        /// <summary>
        /// The view model is built and loaded here; its product title feeds the window caption, and
        /// ViewTitle is set to null before the inner view receives it as DataContext.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            QuickListerViewModelObj = new QuickListerViewModel(this.slvm, false, this._isTemplate);
            QuickListerViewModelObj.Initialize(objectID, null);

            if (_isTemplate == false)
                this.Title = "Quick Lister base Listing - " + QuickListerViewModelObj.ProductTitle;
            else
                this.Title = "Quick Lister base Inventory Item - " + QuickListerViewModelObj.ProductTitle;

            QuickListerViewModelObj.ViewTitle = null;
            QuickListerView.DataContext = QuickListerViewModelObj;
        }
    }
}
