using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// The mode the description editors open in; views read it when they are built.
        /// </summary>
        public DescriptionEditorModesEnum DescriptionEditorMode { get; set; }

        /// <summary>
        /// Opens the shipping service pickers of the invoice screen on their own, for the US site.
        /// </summary>
        private void TestSelectDomesticShippingServices()
        {
            SelectDomesticShippingServicesViewModel viewModel = new SelectDomesticShippingServicesViewModel(this);
            viewModel.Initialize(SiteCodeType.US);
            AddViewModel(viewModel);
        }

        private void TestSelectIntlShippingServices()
        {
            SelectIntlShippingServicesViewModel viewModel = new SelectIntlShippingServicesViewModel(this);
            viewModel.Initialize(SiteCodeType.US);
            AddViewModel(viewModel);
        }
    }
}
