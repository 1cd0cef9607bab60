using System;

namespace Main.ViewModel
{
    /// <summary>
    /// Connects an Etsy shop: the view shows Etsy's sign-in page in its browser, where the seller
    /// signs in to the shop.
    /// </summary>
    public class ConfigureEtsyAccountViewModel : BaseViewModel
    {
        private const string ETSY_SIGN_IN_URL = "https://www.etsy.com/signin";

        private string _etsySignInURL;

        public ConfigureEtsyAccountViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Etsy Account";
            ViewTitle = "Configure Etsy Account";
            EtsySignInURL = ETSY_SIGN_IN_URL;
        }

        /// <summary>
        /// The page the view's browser opens.
        /// </summary>
        public string EtsySignInURL
        {
            get { return _etsySignInURL; }
            set { SetNotifyingProperty(() => EtsySignInURL, ref _etsySignInURL, value); }
        }
    }
}
