/*
 * Offers three commands, each opening one kind of seller business profile manager (payment,
 * shipping or return policy) as a child screen with this view model as its owner.
 */
namespace Main.ViewModel
{
    /// <summary>
    /// Entry to the seller's business profiles: opens the payment, shipping or return policy
    /// profiles as a screen of the main window.
    /// </summary>
    public class ManageProfilesViewModel : BaseViewModel
    {

        #region Commands

        /// <summary>
        /// Created on first read and cached. Each execution builds a new
        /// ManagePaymentProfilesViewModel, so every run opens a fresh screen instead of reusing an
        /// earlier one.
        /// </summary>
        Helper.RelayCommand _managePaymentProfilesCommand = null;
        public Helper.RelayCommand ManagePaymentProfilesCommand
        {
            get
            {
                if (_managePaymentProfilesCommand == null) _managePaymentProfilesCommand = new Helper.RelayCommand(p1 => AddViewModel(new ManagePaymentProfilesViewModel(this)), false);
                return _managePaymentProfilesCommand;
            }
        }

        Helper.RelayCommand _manageShippingProfilesCommand = null;
        public Helper.RelayCommand ManageShippingProfilesCommand
        {
            get
            {
                if (_manageShippingProfilesCommand == null) _manageShippingProfilesCommand = new Helper.RelayCommand(p1 => AddViewModel(new ManageShippingProfilesViewModel(this)), false);
                return _manageShippingProfilesCommand;
            }
        }

        Helper.RelayCommand _manageReturnProfilesCommand = null;
        public Helper.RelayCommand ManageReturnProfilesCommand
        {
            get
            {
                if (_manageReturnProfilesCommand == null) _manageReturnProfilesCommand = new Helper.RelayCommand(p1 => AddViewModel(new ManageReturnPolicyProfilesViewModel(this)), false);
                return _manageReturnProfilesCommand;
            }
        }

        #endregion

        /// <summary>
        /// Only the header is set here; no profile screen is built until one of the commands runs.
        /// </summary>
        public ManageProfilesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Manage Profiles";
        }
    }
}
