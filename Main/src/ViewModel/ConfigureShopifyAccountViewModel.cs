/*
 * Loads the Shopify account from its setting into editable properties and writes it back. The
 * constructor splits the stored text into store name, API key and password. It takes the sync
 * choice from MainWindowViewModel.IsSyncWithEbayEnabled, not from the fourth stored field.
 * SaveCommand runs Save, which checks the three text fields, joins them with the sync flag and
 * saves the setting. It then shows a message and asks the view to close.
 */
using System;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Configures the Shopify store the program works with. The account is kept in the
    /// SHOPIFY_SHOP setting as "shop||apiKey||password||syncWitheBay", the form
    /// MainWindowViewModel.CreateShopifyAPIManager and IsSyncWithEbayEnabled read.
    /// </summary>
    public class ConfigureShopifyAccountViewModel : BaseViewModel
    {
        #region fields

        private RelayCommand _saveCommand;

        private string _shopifyStoreName;
        private string _apiKey;
        private string _password;
        private bool _syncWitheBay;

        #endregion fields

        public ConfigureShopifyAccountViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Shopify Account";
            ViewTitle = "Configure Shopify Account";

            string account = DbManager.GetSettingValue(SettingNameEnum.SHOPIFY_SHOP);
            if (!String.IsNullOrWhiteSpace(account))
            {
                // Splitting on the characters of "||" splits at every single '|', and
                // RemoveEmptyEntries drops the empty piece between each pair. For example,
                // "myshop||key1||pw||True" gives four fields, and only the first three are read
                // here.
                string[] fields = account.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length > 0) _shopifyStoreName = fields[0];
                if (fields.Length > 1) _apiKey = fields[1];
                if (fields.Length > 2) _password = fields[2];
            }
            _syncWitheBay = MainWindowViewModel.IsSyncWithEbayEnabled();
        }

        #region Properties

        public string ShopifyStoreName
        {
            get { return _shopifyStoreName; }
            set { SetNotifyingProperty(() => ShopifyStoreName, ref _shopifyStoreName, value); }
        }

        public string APIKey
        {
            get { return _apiKey; }
            set { SetNotifyingProperty(() => APIKey, ref _apiKey, value); }
        }

        public string Password
        {
            get { return _password; }
            set { SetNotifyingProperty(() => Password, ref _password, value); }
        }

        public bool SyncWitheBay
        {
            get { return _syncWitheBay; }
            set { SetNotifyingProperty(() => SyncWitheBay, ref _syncWitheBay, value); }
        }

        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Built on first use and then reused, so the view binds to the same command
                    // each time.
                    _saveCommand = new RelayCommand(p => this.Save(), false);
                }
                return _saveCommand;
            }
        }

        #endregion Properties

        /// <summary>
        /// The three fields are required and may not hold '|', the setting's separator.
        /// </summary>
        private void Save()
        {
            foreach (string field in new string[] { ShopifyStoreName, APIKey, Password })
            {
                // Forbidding any '|' keeps each field whole when the constructor splits the
                // setting again. Blank or whitespace-only fields fail the same check.
                if (String.IsNullOrWhiteSpace(field) || field.Contains("|"))
                {
                    Message = new ErrorMessageType("Please enter the store name, API key and password (without '|').");
                    return;
                }
            }

            // SyncWitheBay.ToString() writes "True" or "False". The three text fields are trimmed,
            // so " myshop " is stored as "myshop".
            string account = ShopifyStoreName.Trim() + "||" + APIKey.Trim() + "||" + Password.Trim() + "||" + SyncWitheBay.ToString();
            DbManager.SaveSettings(SettingNameEnum.SHOPIFY_SHOP.ToString(), account);

            Message = new InfoMessageType("Shopify account saved.");
            OnRequestClose();
        }
    }
}
