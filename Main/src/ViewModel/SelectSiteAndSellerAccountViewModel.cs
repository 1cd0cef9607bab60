/*
 * Lets the user pick the eBay seller account and the eBay site for a listing. Accounts come from
 * the database as a DataView, and sites come as parsed SiteCodeType values. Choices go through the
 * SelectedeBayAccount and SelectedSite setters, which post SellerChanged and SiteChanged messages
 * on the event bus for other view models. Initialize prepares the view for a new or existing
 * listing; while it restores an existing listing those messages are held back and both selectors
 * may be locked. The account and site lists reload on bus messages from child view models or
 * through the refresh commands, and the account reloads and site-change handler try to keep the
 * earlier choice.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data;

using Common;

using Main.Helper;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public class SelectSiteAndSellerAccountViewModel : BaseViewModel
    {

        private RelayCommand _refresheBayAccountsCommand;
        public RelayCommand RefresheBayAccountsCommand
        {
            get
            {
                if (_refresheBayAccountsCommand == null)
                {
                    // Created lazily on first get, so every binding shares one command; it reloads
                    // accounts and then reselects the current user ID.
                    _refresheBayAccountsCommand = new RelayCommand(p => RefresheBayAccounts(), false);
                }

                return _refresheBayAccountsCommand;
            }
        }

        private RelayCommand _refreshSitesCommand;
        public RelayCommand RefreshSitesCommand
        {
            get
            {
                if (_refreshSitesCommand == null)
                {
                    // Only reloads the site list; SelectedSite is left unchanged even if the new
                    // list no longer contains it.
                    _refreshSitesCommand = new RelayCommand(p => RefreshSites(), false);
                }

                return _refreshSitesCommand;
            }
        }

        private DataView _availableeBayAccounts;
        public DataView AvailableeBayAccounts
        {
            get
            {
                return _availableeBayAccounts;
            }

            private set
            {
                if (_availableeBayAccounts != value)
                {
                    // The check compares references, so each new DataView read from the database
                    // raises a change notification.
                    SetNotifyingProperty<DataView>(() => this.AvailableeBayAccounts, ref _availableeBayAccounts, value);
                }
            }
        }

        private DataRowView _selectedeBayAccount;
        public DataRowView SelectedeBayAccount
        {
            get
            {
                return _selectedeBayAccount;
            }

            set
            {
                if (_selectedeBayAccount != value)
                {
                    // Notifies first and then sends SellerChanged, so listeners that read
                    // eBayUserID see the new row; FireSellerChangedEvent skips the send while
                    // Initialize restores an existing listing.
                    SetNotifyingProperty<DataRowView>(() => this.SelectedeBayAccount, ref _selectedeBayAccount, value);
                    FireSellerChangedEvent();
                }
            }
        }

        public string eBayUserID
        {
            get
            {
                if (this.SelectedeBayAccount == null)
                {
                    return String.Empty;
                }
                else
                {
                    // Reads the UserID column of the selected account row; the "as String" cast
                    // gives null rather than throwing if the column holds something other than a
                    // string.
                    return  this.SelectedeBayAccount["UserID"] as String;
                }
            }

            // Matches ignoring case, so setting "ABC" selects a row whose UserID is "abc". When no
            // row matches, including for null or empty input, the first account is chosen, so a
            // non-empty list always ends with a selection; with an empty list nothing changes.
            set
            {
                Boolean matchFound = false;
                foreach (DataRowView dr in this.AvailableeBayAccounts)
                {
                    if ((dr["UserID"] as String).Equals(value, StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.SelectedeBayAccount = dr;
                        matchFound = true;
                        break;
                    }
                }
                if (!matchFound && this.AvailableeBayAccounts.Count > 0)
                {
                    this.SelectedeBayAccount = this.AvailableeBayAccounts[0];
                }
            }
        }

        /// <summary>
        /// Initialize sets this false for a revise or relist of a non-template listing, so the view
        /// can lock the account choice.
        /// </summary>
        private bool _isAccountSelectable;
        public bool IsAccountSelectable
        {
            get
            {
                return _isAccountSelectable;
            }

            private set
            {
                if (_isAccountSelectable != value)
                {
                    SetNotifyingProperty<Boolean>(() => this.IsAccountSelectable, ref _isAccountSelectable, value);
                }
            }
        }

         private List<SiteCodeType> _availableSites;
         public List<SiteCodeType> AvailableSites
        {
            get
            {
                return _availableSites;
            }

            private set
            {
                // There is no equality check here, so every assignment raises a notification, even
                // when RefreshSites reloads the same list.
                SetNotifyingProperty<List<SiteCodeType>>(() => this.AvailableSites, ref _availableSites, value);
            }
        }

        /// <summary>
        /// CustomCode acts as the "no site chosen yet" value; Initialize replaces it with the first
        /// configured site for a new listing.
        /// </summary>
        private SiteCodeType _selectedSite =  SiteCodeType.CustomCode;
         public SiteCodeType SelectedSite
         {
             get
             {
                 return _selectedSite;
             }

             set
             {
                 if (_selectedSite != value)
                 {
                     SetNotifyingProperty<SiteCodeType>(() => this.SelectedSite, ref _selectedSite, value);
                     // Notifies before posting SiteChanged, which carries the new site's enum
                     // name.
                     FireSiteChangedEvent();
                 }
             }
         }

         private bool _isSiteSelectable;
         public bool IsSiteSelectable
         {
             get
             {
                 return _isSiteSelectable;
             }

             private set
             {
                 if (_isSiteSelectable != value)
                 {
                     SetNotifyingProperty<Boolean>(() => this.IsSiteSelectable, ref _isSiteSelectable, value);
                 }
             }
         }

        /// <summary>
        /// Set by Initialize; a template never has its selectors locked.
        /// </summary>
        private Boolean _isTemplate = false;
        /// <summary>
        /// The listing row passed to Initialize, or null for a new listing; together with
        /// _initializing it decides whether change messages are held back.
        /// </summary>
        private DataRow _drListing;
         /// <summary>
         /// Starts true, but messages are held back only while _drListing is also set, so before
         /// the first Initialize they are still sent.
         /// </summary>
         private Boolean _initializing = true;

        public SelectSiteAndSellerAccountViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Select Site & Seller Account";
            // The bus singleton keeps these handlers, and with them this instance, until Cleanup
            // removes them.
            EventBus<ListOfSellerAccountsChangedEventObj>.Instance.MessageHandler += OnListOfSellerAccountsChangedEvent;
            EventBus<ListOfSitesChangedEventObj>.Instance.MessageHandler += OnListOfSitesChangedEvent;
            // Sites are only loaded when at least one account exists; otherwise AvailableSites
            // stays null, and Initialize checks for that.
            this.AvailableeBayAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false, null, null).AsDataView();
            if (this.AvailableeBayAccounts == null || this.AvailableeBayAccounts.Count == 0)
            {
                this.Message = new ErrorMessageType("No ebay seller accounts have been configured. You must configure at least one eBay seller account to use.");
            }
            else
            {
                this.AvailableSites = GetSitesConfigured();
                if (this.AvailableSites == null || this.AvailableSites.Count == 0)
                {
                    this.Message = new ErrorMessageType("No ebay sites have been configured. You must configure at least one eBay site to use.");
                }
            }
        }

        public override void Cleanup()
        {
            // Unsubscribes from both buses so a discarded instance no longer reloads lists or
            // changes its selection.
            EventBus<ListOfSellerAccountsChangedEventObj>.Instance.MessageHandler -= OnListOfSellerAccountsChangedEvent;
            EventBus<ListOfSitesChangedEventObj>.Instance.MessageHandler -= OnListOfSitesChangedEvent;
        }

        private void OnListOfSellerAccountsChangedEvent(object sender, EventBusEventArgs<ListOfSellerAccountsChangedEventObj> e)
        {
            // Reacts only when the sender's Owner is this instance, that is, a view model opened
            // from here changed the accounts; other instances of this class ignore the message.
            if (ReferenceEquals((sender as BaseViewModel).Owner, this))
            {
                // Saved before the reload because the new DataView holds new row objects; setting
                // eBayUserID afterwards finds the same user in the new view, or the first account
                // if that user is gone.
                String origeBayUserID = this.eBayUserID;
                this.AvailableeBayAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false, null, null).AsDataView();
                if (this.AvailableeBayAccounts == null || this.AvailableeBayAccounts.Count == 0)
                {
                    this.Message = new ErrorMessageType("No ebay seller account has been configured. You must configure at least one eBay seller account to use.");
                }
                else
                {
                    this.eBayUserID = origeBayUserID;
                }
            }
        }

        private void OnListOfSitesChangedEvent(object sender, EventBusEventArgs<ListOfSitesChangedEventObj> e)
        {
            if (ReferenceEquals((sender as BaseViewModel).Owner, this))
            {
                // After the reload, the earlier site is kept if it is still configured.
                // Reassigning an equal value triggers no SiteChanged, while falling back to the
                // first site does trigger it.
                SiteCodeType currentSite = this.SelectedSite;
                this.AvailableSites = GetSitesConfigured();
                if (this.AvailableSites == null || this.AvailableSites.Count == 0)
                {
                    this.Message = new ErrorMessageType("No ebay site has been configured. You must configure at least one eBay site to use.");
                }
                else
                {
                    Boolean matchFound = false;
                    foreach (SiteCodeType site in this.AvailableSites)
                    {
                        if (site == currentSite)
                        {
                            matchFound = true;
                            break;
                        }
                    }

                    if (!matchFound)
                    {
                        this.SelectedSite = this.AvailableSites[0];
                    }
                    else
                    {
                        this.SelectedSite = currentSite;
                    }
                }
            }
        }

        

         public void Initialize(ListingModesEnum listingMode, Boolean isTemplate, DataRow drListing)
         {
             // Set again on every call and cleared in finally, so a parse exception below cannot
             // leave change messages held back.
             _initializing = true;
             try
             {
                 _isTemplate = isTemplate;
                 this.IsAccountSelectable = true;
                 this.IsSiteSelectable = true;
                 _drListing = drListing;

                 // For a new listing, the first account and the first site are chosen only if
                 // nothing is chosen yet, so an earlier choice survives repeated Initialize calls.
                 if (drListing == null)
                 {
                     if (this.SelectedeBayAccount == null && this.AvailableeBayAccounts.Count > 0)
                     {
                         this.SelectedeBayAccount = this.AvailableeBayAccounts[0];
                     }

                     if (this.SelectedSite == SiteCodeType.CustomCode && AvailableSites != null && AvailableSites.Count > 0)
                     {
                         SelectedSite = AvailableSites[0];
                     }
                 }
                 else
                 {
                     // Revising or relisting a stored non-template listing locks both selectors.
                     // An exception is made when its eBayItemID starts with "WL-" in any case,
                     // which the code treats as a saved selling-manager listing that can still
                     // change account and site.
                     if (!_isTemplate && (listingMode == ListingModesEnum.Revise || listingMode == ListingModesEnum.Relist))
                     {
                         Boolean isSavedSellingManagerListing = (drListing["eBayItemID"] as String).StartsWith("WL-", StringComparison.InvariantCultureIgnoreCase);
                         if (!isSavedSellingManagerListing)
                         {
                             this.IsAccountSelectable = false;
                             this.IsSiteSelectable = false;
                         }
                     }

                     // Goes through the case-insensitive eBayUserID setter with its first-account
                     // fallback; no SellerChanged is sent because _drListing is set.
                     this.eBayUserID =  Convert.ToString(drListing["eBayUserID"]);
                     // The Site column must hold a SiteCodeType name; Enum.Parse is case-sensitive
                     // here and throws on an unknown name.
                     this.SelectedSite = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as String);
                 }
             }
             finally
             {
                 _initializing = false;
             }
         }

        /// <summary>
        /// Matches the enum name exactly and case-sensitively; unlike the eBayUserID setter, an
        /// unknown name leaves the selection unchanged.
        /// </summary>
        internal void SetSite(String site)
         {
             foreach (SiteCodeType s in this.AvailableSites)
             {
                 if (s.ToString() == site)
                 {
                     this.SelectedSite = s;
                     break;
                 }
             }
         }

        /// <summary>
        /// Uses an exact, case-sensitive comparison with no fallback; if no row matches, the
        /// current selection stays.
        /// </summary>
        internal void SetSellerAccount(String eBayUserID)
         {
             foreach (DataRowView drv in this.AvailableeBayAccounts)
             {
                 if ((drv["UserID"] as String).Equals(eBayUserID))
                 {
                     this.SelectedeBayAccount = drv;
                     break;
                 }
             }
         }

         private void FireSellerChangedEvent()
         {
             // Messages are held back only while Initialize restores an existing listing; defaults
             // chosen for a new listing are still announced.
             if (_initializing && _drListing != null)
             {
                 return;
             }

             SellerChangedEventObj eventMessage = new SellerChangedEventObj(this.eBayUserID);
             EventBus<SellerChangedEventObj>.Instance.SendMessage(this, eventMessage);
         }

         private void FireSiteChangedEvent()
         {
             if (_initializing && _drListing != null)
             {
                 return;
             }

             SiteChangedEventObj eventMessage = new SiteChangedEventObj(this._selectedSite.ToString());
             EventBus<SiteChangedEventObj>.Instance.SendMessage(this, eventMessage);
         }

         public void RefresheBayAccounts()
         { 
             // Works like the seller-accounts bus handler but sets no message when the reloaded
             // list is empty.
             String origeBayUserID = this.eBayUserID;
             this.AvailableeBayAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false, null, null).AsDataView();
             this.eBayUserID = origeBayUserID;
         }

        public void RefreshSites()
         {
             AvailableSites = GetSitesConfigured();
         }

        public void UpdateItem(ItemType item, ListingModesEnum listingMode)
        {
            if (item == null)
            {
                throw new ArgumentNullException("Parameter ItemType is null");
            }

            // The seller is filled in only when the item has none, so an existing Seller keeps its
            // own UserID.
            if (item.Seller == null)
            {
                item.Seller = new UserType();
                item.Seller.UserID = this.eBayUserID;
            }

            item.Site = this.SelectedSite;
            // SiteSpecified must be true for the value-type Site field to be written into the
            // request by the XML serializer.
            item.SiteSpecified = true;
        }

        /// <summary>
        /// The sites configured in the database, as site codes.
        /// </summary>
        private static List<SiteCodeType> GetSitesConfigured()
        {
            // Each configured site name is parsed as a SiteCodeType; one unknown name throws and
            // the whole list fails to load.
            List<SiteCodeType> sites = new List<SiteCodeType>();
            foreach (string site in DbManager.GetSitesConfigured())
            {
                sites.Add((SiteCodeType)Enum.Parse(typeof(SiteCodeType), site));
            }
            return sites;
        }

    }


}
