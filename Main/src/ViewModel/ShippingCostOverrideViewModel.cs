/*
 * Lets a listing or listing template pick a shipping profile, then shows that profile's domestic
 * and international flat-rate services with stored cost overrides copied onto them. Initialize
 * stores the listing context in fields that every later call reuses, loads the overrides and the
 * available profiles, and selects a profile. Selecting runs DisplaySelectedProfile, which loads
 * the service rows and applies the overrides through UpdateShippingPoilcyInfoService.
 * _previousWLShippingProfileID ties the loaded overrides to one profile: when the profile changes,
 * overrides are read with id -1 instead of the item's id. SaveOverrides and CancelOverrides accept
 * or reject grid edits.
 */
using System;
using Main.DatabaseManager;
using System.Data;
using Common;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public class ShippingCostOverrideViewModel : BaseViewModel
    {
        #region Properties

        private DataView _availableShippingProfiles;
        public DataView AvailableShippingProfiles
        {
            get { return _availableShippingProfiles; }
            private set
            {
                SetNotifyingProperty(() => this.AvailableShippingProfiles, ref _availableShippingProfiles, value);
            }
        }

        /// <summary>
        /// Every assignment, even of the same row, runs DisplaySelectedProfile, which reloads the
        /// service lists.
        /// </summary>
        private DataRowView _selectedShippingProfile;
        public DataRowView SelectedShippingProfile
        {
            get { return _selectedShippingProfile; }
            private set
            {
                SetNotifyingProperty(() => this.SelectedShippingProfile, ref _selectedShippingProfile, value);
                DisplaySelectedProfile();
            }
        }

        private DataView _domesticShippingPolicyInfoService;
        public DataView DomesticShippingPolicyInfoService
        {
            get { return _domesticShippingPolicyInfoService; }
            private set
            {
                SetNotifyingProperty(() => this.DomesticShippingPolicyInfoService, ref _domesticShippingPolicyInfoService, value);
            }
        }

        private DataView _intlShippingPolicyInfoService;
        public DataView IntlShippingPolicyInfoService
        {
            get { return _intlShippingPolicyInfoService; }
            private set
            {
                SetNotifyingProperty(() => this.IntlShippingPolicyInfoService, ref _intlShippingPolicyInfoService, value);
            }
        }

        public string _domesticShippingType;
        public string DomesticShippingType
        {
            get { return _domesticShippingType; }
            private set
            {
                SetNotifyingProperty(() => this.DomesticShippingType, ref _domesticShippingType, value);
            }
        }

        public string _internationalShippingType;
        public string InternationalShippingType
        {
            get { return _internationalShippingType; }
            private set
            {
                SetNotifyingProperty(() => this.InternationalShippingType, ref _internationalShippingType, value);
            }
        }

        #endregion Properties                

        internal string _eBayUserID;
        internal SiteCodeType _siteCode;
        internal string _currency;
        private string _categoryID;
        /// <summary>
        /// Holds the WL profile id that the loaded overrides belong to, with 0 meaning none.
        /// Initialize, DisplaySelectedProfile and ResetFromDbWLProfileID compare it with or reset
        /// it to decide whether overrides are read by _id or with -1.
        /// </summary>
        private long _previousWLShippingProfileID;
        private bool _isTemplate;
        private long _id;
        private DataView _shippingCostOverride;

        /// <summary>
        /// SaveOverrides sets this to true, and a completed Initialize sets it back to false.
        /// </summary>
        internal bool isDirty = false;

        public ShippingCostOverrideViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Shipping Cost Override";
        }

        /// <summary>
        /// Stores the context, loads the overrides, fills the profile list and selects the profile
        /// with the given WL id. Overrides are read by _id unless a profile was already known and
        /// the new id differs. A first call, with a stored id of 0, reads by _id; a later call that
        /// switches from 5 to 7 reads with -1.
        /// </summary>
        internal void Initialize(string eBayUserID, SiteCodeType siteCode, string currency, string categoryID, long wlShippingProfileID, bool isTemplate, long id)
        {
            bool isProfileIDChanged = false;
            if (_previousWLShippingProfileID > 0 && _previousWLShippingProfileID != wlShippingProfileID)
            {
                isProfileIDChanged = true;
            }

            _eBayUserID = eBayUserID;
            _siteCode = siteCode;
            _currency = currency;
            _categoryID = categoryID;
            _previousWLShippingProfileID = wlShippingProfileID;
            _isTemplate = isTemplate;
            _id = id;

            DataTable dt;
            if (_isTemplate)
            {
                if (isProfileIDChanged)
                {
                    dt = DbManager.GetListingTemplateShippingCostOverride(-1);
                }
                else
                {
                    dt = DbManager.GetListingTemplateShippingCostOverride(_id);
                }
            }
            else
            {
                if (isProfileIDChanged)
                {
                    dt = DbManager.GetListingShippingCostOverride(-1);
                }
                else
                {
                    dt = DbManager.GetListingShippingCostOverride(_id);
                }
            }            
            _shippingCostOverride = dt.AsDataView();

            DataTable availableShippingProfilesTable = null;
            // On the Motors site, a category whose ShippingProfileCategoryGroup feature equals
            // MOTORS_VEHICLE uses Motors profiles. Any other category uses US profiles and
            // switches _siteCode to US, which the later service lookups in DisplaySelectedProfile
            // then use.
            if (_siteCode == SiteCodeType.eBayMotors)
            {
                string profileCategoryGroup = DbManager.GetFeatureValueAsString(_siteCode, _categoryID, "ShippingProfileCategoryGroup", null, null);
                if (!string.IsNullOrWhiteSpace(profileCategoryGroup) && profileCategoryGroup.Equals(MainNonUIConstantsType.MOTORS_VEHICLE))
                {
                    availableShippingProfilesTable = DbManager.GetAllShippingProfiles(SiteCodeType.eBayMotors, _eBayUserID, _currency, false, false);
                }
                else
                {
                    availableShippingProfilesTable = DbManager.GetAllShippingProfiles(SiteCodeType.US, _eBayUserID, _currency, false, false);
                    _siteCode = SiteCodeType.US;
                }
            }
            else
            {
                availableShippingProfilesTable = DbManager.GetAllShippingProfiles(_siteCode, _eBayUserID, _currency, false, false);
            }
            // With no profile table the method returns before selecting anything, so
            // AvailableShippingProfiles, the selection and isDirty keep their earlier values.
            if (availableShippingProfilesTable == null)
                return;
            AvailableShippingProfiles = availableShippingProfilesTable.AsDataView();

            // _previousWLShippingProfileID already equals the requested id here, so
            // DisplaySelectedProfile keeps the overrides just loaded instead of replacing them
            // with the -1 set.
            SelectShippingProfileByWLID(wlShippingProfileID);
            isDirty = false;
        }

        /// <summary>
        /// Finds the first profile row whose WLProfileID matches by scanning the list in order. A
        /// non-positive id or no match clears the selection, and either outcome runs
        /// DisplaySelectedProfile through the setter.
        /// </summary>
        internal void SelectShippingProfileByWLID(long shippingProfileID)
        {
            if (shippingProfileID <= 0)
            {
                SelectedShippingProfile = null;
                return;
            }

            bool foundIt = false;
            long currWLProfileID;
            foreach (DataRowView drv in AvailableShippingProfiles)
            {
                currWLProfileID = Convert.ToInt64(drv["WLProfileID"]);
                if (currWLProfileID == shippingProfileID)
                {
                    SelectedShippingProfile = drv;
                    foundIt = true;
                    break;
                }
            }
            if (!foundIt)
            {
                SelectedShippingProfile = null;
            }
        }

        /// <summary>
        /// Rebuilds both service lists for the current selection. With no selection it clears both
        /// lists, resets the stored profile id to 0 and loads overrides with -1. Otherwise, a
        /// profile that differs from the stored one also loads overrides with -1 before the
        /// services are read.
        /// </summary>
        private void DisplaySelectedProfile()
        {
            if (SelectedShippingProfile == null)
            {
                DomesticShippingPolicyInfoService = null;
                IntlShippingPolicyInfoService = null;

                _previousWLShippingProfileID = 0;
                // Load the current overrides table
                DataTable dt;
                if (_isTemplate)
                {
                    dt = DbManager.GetListingTemplateShippingCostOverride(-1);
                }
                else
                {
                    dt = DbManager.GetListingShippingCostOverride(-1);
                }                
                _shippingCostOverride = dt.AsDataView();
                
                return;
            }

            long wlProfileID = Convert.ToInt64(SelectedShippingProfile["WLProfileID"]);
            if (wlProfileID != _previousWLShippingProfileID)
            {
                _previousWLShippingProfileID = wlProfileID;
                
                //load the current overrides table
                DataTable dt;
                if (_isTemplate)
                {
                    dt = DbManager.GetListingTemplateShippingCostOverride(-1);
                }
                else
                {
                    dt = DbManager.GetListingShippingCostOverride(-1);
                }
                _shippingCostOverride = dt.AsDataView();
            }
            
            DomesticShippingType = Convert.ToString(SelectedShippingProfile["DomesticShippingType"]);            
            InternationalShippingType = Convert.ToString(SelectedShippingProfile["InternationalShippingType"]);

            DataTable domesticShippingPolicyInfoServiceTable = null; 
            // Only a Flat shipping type gets service rows and overrides. Any other type leaves the
            // list null, which UpdateShippingPoilcyInfoService, SaveOverrides and CancelOverrides
            // all check for.
            if (DomesticShippingType == ShippingTypeCodeType.Flat.ToString())
            {
                domesticShippingPolicyInfoServiceTable = DbManager.GetAllDomesticShippingPolicyInfoService(_eBayUserID, _siteCode, wlProfileID);
                DomesticShippingPolicyInfoService = domesticShippingPolicyInfoServiceTable.AsDataView();

                UpdateShippingPoilcyInfoService(true); 
            }
            else
            {
                DomesticShippingPolicyInfoService = null;
            }
            
            DataTable intlShippingPolicyInfoServiceTable = null;
            if (InternationalShippingType == ShippingTypeCodeType.Flat.ToString())
            {
                intlShippingPolicyInfoServiceTable = DbManager.GetAllInternationalShippingPolicyInfoService(_eBayUserID, _siteCode, wlProfileID);
                IntlShippingPolicyInfoService = intlShippingPolicyInfoServiceTable.AsDataView();

                UpdateShippingPoilcyInfoService(false); 
            }
            else
            {
                IntlShippingPolicyInfoService = null;
            }            
        }

        /// <summary>
        /// Copies override costs onto the service row whose SortOrderID equals
        /// ShippingServicePriority. Any ShippingServiceType other than "Domestic" counts as
        /// international. Service rows with no matching override keep their values. The copied
        /// values are accepted, so a later RejectChanges keeps them.
        /// </summary>
        private void UpdateShippingPoilcyInfoService(bool isDomestic)
        {            
            DataView infoService = isDomestic ? DomesticShippingPolicyInfoService : IntlShippingPolicyInfoService;
            if (infoService == null)
            {
                return;
            }
            long sortOrderID;
            if (isDomestic)
            {
                foreach (DataRowView drvOver in _shippingCostOverride)
                {
                    if (Convert.ToString(drvOver["ShippingServiceType"]) == "Domestic")
                    {
                        sortOrderID = Convert.ToInt64(drvOver["ShippingServicePriority"]);
                        foreach (DataRowView drvInfo in DomesticShippingPolicyInfoService)
                        {
                            if (Convert.ToInt64(drvInfo["SortOrderID"]) == sortOrderID)
                            {
                                // A null or non-boolean SurchargeApplicable, such as DBNull,
                                // counts as false, and the row's surcharge is then cleared to
                                // DBNull.
                                bool isSurchargeApplicable = (drvInfo["SurchargeApplicable"] as bool?) == true;
                                drvInfo["ShippingServiceCost"] = drvOver["ShippingServiceCost"];
                                drvInfo["ShippingServiceAdditionalCost"] = drvOver["ShippingServiceAdditionalCost"];
                                if (isSurchargeApplicable)
                                {
                                    drvInfo["ShippingSurcharge"] = drvOver["ShippingSurcharge"];
                                }
                                else
                                {
                                    drvInfo["ShippingSurcharge"] = System.DBNull.Value;
                                }
                                // Only the first service row with that SortOrderID is updated. For
                                // example, an override with priority 2 and cost 5.00 sets
                                // ShippingServiceCost to 5.00 on the row whose SortOrderID is 2.
                                break;
                            }
                        }
                    }
                }
                infoService.Table.AcceptChanges();
            }
            else
            {
                foreach (DataRowView drvOver in _shippingCostOverride)
                {
                    if (Convert.ToString(drvOver["ShippingServiceType"]) != "Domestic")
                    {
                        sortOrderID = Convert.ToInt64(drvOver["ShippingServicePriority"]);
                        foreach (DataRowView drvInfo in IntlShippingPolicyInfoService)
                        {
                            if (Convert.ToInt64(drvInfo["SortOrderID"]) == sortOrderID)
                            {
                                bool isSurchargeApplicable = (drvInfo["SurchargeApplicable"] as bool?) == true;
                                drvInfo["ShippingServiceCost"] = drvOver["ShippingServiceCost"];
                                drvInfo["ShippingServiceAdditionalCost"] = drvOver["ShippingServiceAdditionalCost"];
                                if (isSurchargeApplicable)
                                {
                                    drvInfo["ShippingSurcharge"] = drvOver["ShippingSurcharge"];
                                }
                                else
                                {
                                    drvInfo["ShippingSurcharge"] = System.DBNull.Value;
                                }
                                break;
                            }
                        }
                    }
                }
                infoService.Table.AcceptChanges();
            }            
        }

        /// <summary>
        /// Returns 0 when nothing is selected, the same value SelectShippingProfileByWLID treats as
        /// no profile.
        /// </summary>
        internal long GetSelectedWLProfileID()
        {
            if (SelectedShippingProfile == null)
            {
                return 0;
            }
            long wlProfileID = Convert.ToInt64(SelectedShippingProfile["WLProfileID"]);
            return wlProfileID;
        }

        /// <summary>
        /// Accepting fixes the current edits, so a later CancelOverrides cannot roll them back;
        /// isDirty then shows that the overrides were saved.
        /// </summary>
        internal void SaveOverrides()
        {
            if (DomesticShippingPolicyInfoService != null)
            {
                DomesticShippingPolicyInfoService.Table.AcceptChanges();
            }
            if (IntlShippingPolicyInfoService != null)
            {
                IntlShippingPolicyInfoService.Table.AcceptChanges();
            }
            isDirty = true;
        }

        /// <summary>
        /// RejectChanges returns each service table to its last accepted state, which includes the
        /// override values applied during display.
        /// </summary>
        internal void CancelOverrides()
        {
            if (DomesticShippingPolicyInfoService != null)
            {
                DomesticShippingPolicyInfoService.Table.RejectChanges();
            }
            if (IntlShippingPolicyInfoService != null)
            {
                IntlShippingPolicyInfoService.Table.RejectChanges();
            }
        }

        /// <summary>
        /// Setting the stored id to 0 makes Initialize treat the profile as unchanged and read
        /// overrides by _id. The overrides are then read again by _id and applied to both lists.
        /// Initialize reuses the stored context, including a _siteCode that an earlier Motors
        /// fallback may have set to US.
        /// </summary>
        internal void ResetFromDbWLProfileID(long wlProfileID)
        {
            _previousWLShippingProfileID = 0;
            Initialize(_eBayUserID, _siteCode, _currency, _categoryID, wlProfileID, _isTemplate, _id);
            DataTable dt;
            if (_isTemplate)
            {
                dt = DbManager.GetListingTemplateShippingCostOverride(_id);
            }
            else
            {
                dt = DbManager.GetListingShippingCostOverride(_id);
            }
            _shippingCostOverride = dt.AsDataView();
            UpdateShippingPoilcyInfoService(true);
            UpdateShippingPoilcyInfoService(false);
        }

        /// <summary>
        /// Deletes the stored overrides for this item or template, then reloads with the current
        /// profile id so the service lists show what the database now holds.
        /// </summary>
        internal void ResetCostsToProfileValues()
        {
            //update the DB to delete all saved overrides for this item/template, but use the default profile
            DbManager.DeleteShippingCostOverride(_isTemplate, _id);
            ResetFromDbWLProfileID(_previousWLShippingProfileID);
        }

        
    }    
}
