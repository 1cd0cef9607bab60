/*
 * Supplies the shipping-specific pieces of the shared seller profile manager: the shipping profile
 * table, its queries for profiles and active listing counts, the listing column holding a
 * listing's shipping profile, message wording, and how a copy is made. While alive it subscribes
 * to shipping profile change events on the event bus. Each event makes the base class reread the
 * list and select the first added profile, or else the first updated one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The shipping profiles of one site and seller account (see ManageSellerProfilesViewModel).
    /// </summary>
    public class ManageShippingProfilesViewModel : ManageSellerProfilesViewModel
    {
        public ManageShippingProfilesViewModel(BaseViewModel owner = null)
            : base(owner, "Manage Shipping Profiles")
        {
            // The handler stays until Cleanup removes it, and until then the event bus keeps this
            // instance reachable.
            EventBus<ShippingProfilesChangedEventObj>.Instance.MessageHandler += new EventHandler<EventBusEventArgs<ShippingProfilesChangedEventObj>>(OnShippingProfilesChangedEvent);
        }

        public DataRowView SelectedShippingProfile
        {
            get { return SelectedProfile; }
        }

        public override void Cleanup()
        {
            // Removal works with a new delegate because delegates for the same target and method
            // are equal.
            EventBus<ShippingProfilesChangedEventObj>.Instance.MessageHandler -= new EventHandler<EventBusEventArgs<ShippingProfilesChangedEventObj>>(OnShippingProfilesChangedEvent);
        }

        void OnShippingProfilesChangedEvent(object sender, EventBusEventArgs<ShippingProfilesChangedEventObj> e)
        {
            ShippingProfilesChangedEventObj changedEventObj = e.Message;
            OnProfilesChanged(changedEventObj.ProfileIDsAdded, changedEventObj.ProfileIDsUpdated);
        }

        protected override DataTable GetProfiles(SiteCodeType siteCode, string ebayUserID)
        {
            return DbManager.GetAllShippingProfiles(siteCode, ebayUserID, null, false, false, null, null);
        }

        protected override Dictionary<long, long> GetCountOfActiveListingForEachProfile()
        {
            return DbManager.GetCountOfActiveListingForEachShippingProfile();
        }

        protected override DatabaseManager.TableNamesEnum ProfilesTable
        {
            get { return DatabaseManager.TableNamesEnum.eBayShippingProfiles; }
        }

        protected override string ListingProfileIDColName
        {
            get { return Helper.TableHelper.Listing.WLShippingProfileIDColName; }
        }

        protected override string ProfilesName
        {
            get { return "shipping profiles"; }
        }

        protected override string PoliciesName
        {
            get { return "shipping policies"; }
        }

        protected override bool SaveCopyOfProfile(DataRowView drv)
        {
            AddShippingProfileViewModel asp = new AddShippingProfileViewModel(this);
            // The copy is named "Copy of " followed by the source name, e.g. "Copy of Standard"; a
            // null ProfileName leaves just "Copy of ". Running SaveCommand here saves at once, and
            // CloseDialog reports whether it succeeded.
            asp.Initialize(drv, "Copy of " + (drv["ProfileName"] as string));
            asp.SaveCommand.Execute(null);
            return asp.CloseDialog;
        }
    }
}
