/*
 * Fills in the return policy parts of the shared seller profile manager: the table and database
 * calls that supply the profiles and their active listing counts, the listing column linking a
 * listing to a profile, message wording, and how a profile is copied. From construction until
 * Cleanup it listens on the event bus for return policy profile changes. It passes the added and
 * updated IDs to the base class, so the list is reread and the new or changed profile is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The return policy profiles of one site and seller account (see ManageSellerProfilesViewModel).
    /// </summary>
    public class ManageReturnPolicyProfilesViewModel : ManageSellerProfilesViewModel
    {
        public ManageReturnPolicyProfilesViewModel(BaseViewModel owner = null)
            : base(owner, "Manage Return Policy Profiles")
        {
            // Subscribing here means the event bus keeps this instance referenced until Cleanup
            // runs.
            EventBus<ReturnPolicyProfilesChangedEventObj>.Instance.MessageHandler += new EventHandler<EventBusEventArgs<ReturnPolicyProfilesChangedEventObj>>(OnReturnPolicyProfilesChangedEvent);
        }

        public DataRowView SelectedReturnPolicyProfile
        {
            get { return SelectedProfile; }
        }

        public override void Cleanup()
        {
            // A new delegate for the same instance and method compares equal to the subscribed
            // one, so this removes the handler added in the constructor.
            EventBus<ReturnPolicyProfilesChangedEventObj>.Instance.MessageHandler -= new EventHandler<EventBusEventArgs<ReturnPolicyProfilesChangedEventObj>>(OnReturnPolicyProfilesChangedEvent);
        }

        void OnReturnPolicyProfilesChangedEvent(object sender, EventBusEventArgs<ReturnPolicyProfilesChangedEventObj> e)
        {
            ReturnPolicyProfilesChangedEventObj changedEventObj = e.Message;
            OnProfilesChanged(changedEventObj.ProfileIDsAdded, changedEventObj.ProfileIDsUpdated);
        }

        protected override DataTable GetProfiles(SiteCodeType siteCode, string ebayUserID)
        {
            return DbManager.GetAllReturnPolicyProfiles(siteCode, ebayUserID, false, false, null, null);
        }

        protected override Dictionary<long, long> GetCountOfActiveListingForEachProfile()
        {
            return DbManager.GetCountOfActiveListingForEachReturnProfile();
        }

        protected override DatabaseManager.TableNamesEnum ProfilesTable
        {
            get { return DatabaseManager.TableNamesEnum.eBayReturnPolicyProfiles; }
        }

        protected override string ListingProfileIDColName
        {
            get { return Helper.TableHelper.Listing.WLReturnProfileIDColName; }
        }

        protected override string ProfilesName
        {
            get { return "return policy profiles"; }
        }

        protected override string PoliciesName
        {
            get { return "return policies"; }
        }

        protected override bool SaveCopyOfProfile(DataRowView drv)
        {
            // The copy is saved by running the add view model's SaveCommand directly, without
            // adding it as a screen. Its CloseDialog flag then serves as the success result that
            // DuplicateSelectedProfiles counts.
            AddReturnPolicyProfileViewModel arp = new AddReturnPolicyProfileViewModel(this);
            arp.InitializeAsCopy(drv);
            arp.SaveCommand.Execute(null);
            return arp.CloseDialog;
        }
    }
}
