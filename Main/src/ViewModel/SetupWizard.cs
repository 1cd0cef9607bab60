/*
 * Starts the setup flow by showing the welcome view without a close button. The constructor only
 * sets the header, so StartWizard has to be called for anything to appear.
 */
using System.Linq.Expressions;

using Common;

using Main.Helper;
using eBayAPIManager;

using System.Windows;

namespace Main.ViewModel
{
    public class SetupWizard : BaseViewModel
    {
        public SetupWizard(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Setup Wizard";
        }

        internal void StartWizard()
        {
            DisplayWelcomeView();
        }

        private void DisplayWelcomeView()
        {
            SetupWelcomeViewModel viewModel = new SetupWelcomeViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;

            BaseViewModel.AddViewModel(viewModel);
        }
  
    }

}
