/*
 * Holds the charity choice for one listing and writes it into an eBay item. Initialize reads site,
 * category, charity and donation percent from a listing row. SetSiteAndCategory loads the site's
 * charities with a "None" row first, and SelectCharity then picks the row matching the stored ID.
 * UpdateItem copies the choice onto the item's Charity.
 */
using System;
using Main.Helper;
using System.Windows;
using Main.DataObject;
using Main.DatabaseManager;
using eBayAPIManager;
using System.Data;
using System.Data.Common;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public class SelectCharityViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Charities for the current site, replaced on each successful SetSiteAndCategory call.
        /// </summary>
        private DataView _availableCharities = null;
        public DataView AvailableCharities
        {
            get
            {
                return _availableCharities;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableCharities, ref _availableCharities, value);
            }
        }

        /// <summary>
        /// The row bound to the user's choice; the "None" row has no CharityID.
        /// </summary>
        private DataRowView _selectedCharity = null;
        public DataRowView SelectedCharity
        {
            get
            {
                return _selectedCharity;
            }
            set
            {
                SetNotifyingProperty(() => SelectedCharity, ref _selectedCharity, value);
            }
        }

        /// <summary>
        /// Null until the listing row or the user supplies a value.
        /// </summary>
        private decimal? _donationPercent = null;
        public decimal? DonationPercent
        {
            get
            {
                return _donationPercent;
            }
            set
            {
                SetNotifyingProperty(() => DonationPercent, ref _donationPercent, value);
            }
        }

        private bool _isTemplate = false;
        private DataRow _drListing = null;

        private SiteCodeType? _siteCode = null;
        private string _categoryID = null;
        #endregion

        public SelectCharityViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Donate to Charity";
        }

        public override void Cleanup()
        {
        }

        public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            _isTemplate = isTemplate;
            _drListing = drListing;

            try
            {
                if (drListing == null)
                {
                    return;
                }

                // Enum.Parse throws on a null or unknown site name, and the empty finally block
                // lets that exception reach the caller.
                SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as string);

                string categoryID = drListing["PrimaryCategoryID"] as string;

                // Must run before SelectCharity, which searches the charity list this call fills.
                SetSiteAndCategory(siteCode, categoryID);

                SelectCharity(drListing["CharityID"] as string);

                // A missing percent leaves the previous value in place.
                if (drListing["DonationPercent"] != DBNull.Value)
                {
                    DonationPercent = Convert.ToDecimal(drListing["DonationPercent"]);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Both values are recorded even when loading charities then fails.
        /// </summary>
        public void SetSiteAndCategory(SiteCodeType siteCode, string categoryID)
        {
            _siteCode = siteCode;
            _categoryID = categoryID;

            try
            {
                // get available charities
                DataTable charityIDsAndNames = DbManager.GetAllCharityIDsAndNamesForSite(siteCode);

                // add an -- none -- row
                DataRow newRow = charityIDsAndNames.NewRow();

                // A DataRow stores DBNull for a null assignment, which is how UpdateItem later
                // tells the "None" row apart.
                newRow["CharityID"] = null;
                newRow["Name"] = "<-- None -->";

                charityIDsAndNames.Rows.InsertAt(newRow, 0);

                // Any failure in the lookup is swallowed, so AvailableCharities keeps its previous
                // value.
                AvailableCharities = charityIDsAndNames.AsDataView();
            }
            catch (Exception)
            {
            }
        }

        private void SelectCharity(string charityID)
        {
            if (AvailableCharities == null)
            {
                return;
            }

            foreach (DataRowView dr in AvailableCharities)
            {
                // Compares the stored cell object with the string, so a null ID matches no row,
                // not even "None", and no selection is made.
                if (dr["CharityID"].Equals(charityID) == true)
                {
                    SelectedCharity = dr;
                    break;
                }
            }
        }

        // updates the item with the selections made here
        internal void UpdateItem(ItemType item, ListingModesEnum listingMode)
        {
            // With nothing selected, or "None" selected, the item is left unchanged and any
            // Charity it already had stays.
            if (SelectedCharity != null && string.IsNullOrWhiteSpace(SelectedCharity["CharityID"] as string) == false)
            {
                if (item.Charity == null)
                {
                    item.Charity = new CharityType();
                }

                item.Charity.CharityID = SelectedCharity["CharityID"] as string;
                // A null DonationPercent converts to 0.
                item.Charity.DonationPercent = Convert.ToSingle(DonationPercent);
                item.Charity.DonationPercentSpecified = true;
            }
        }
    }
}
