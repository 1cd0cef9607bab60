using System;
using System.Data;
using System.Data.Common;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    /// <summary>
    /// Lookup lists the grids and bulk screens share (ad templates, durations, store categories,
    /// themes, business profiles, consignors, storage locations, rules, visitor counters and
    /// package types), each read from the database when first used and then kept. CacheAllProfiles
    /// reads the business profiles again after they changed.
    /// </summary>
    public static class CachedDataType
    {
        private static DataView _availableAdTemplates;
        private static DataView _availableDurationsDataView;
        private static DataView _availableStoreCategories;
        private static DataView _availableThemes;
        private static DataView _availablePaymentProfiles;
        private static DataView _availableShippingProfiles;
        private static DataView _availableReturnPolicyProfiles;
        private static DataView _availableConsignors;
        private static DataView _availableConsignorPolicies;
        private static DataView _availableStorageLocations;
        private static DataView _availableRules;
        private static DataView _availableAutoListRules;
        private static DataView _availableVisitorCounters;
        private static DataView _availablePackageTypes;

        public static DataView AvailableAdTemplates
        {
            get { return _availableAdTemplates ?? (_availableAdTemplates = BaseViewModel.DbManager.GetAllAdTemplates().AsDataView()); }
        }

        /// <summary>
        /// Days_Duration is eBay's code (e.g. "Days_7", "GTC"), Duration the text shown ("7", "GTC").
        /// </summary>
        public static DataView AvailableDurationsDataView
        {
            get
            {
                if (_availableDurationsDataView == null)
                {
                    string sql = "SELECT DISTINCT Duration AS Days_Duration, REPLACE(Duration, 'Days_', '') AS Duration FROM " + TableNamesEnum.eBayListingDurations;
                    _availableDurationsDataView = BaseViewModel.DbManager.ExecuteSelectSQL(sql).AsDataView();
                }
                return _availableDurationsDataView;
            }
        }

        /// <summary>
        /// The store categories of every seller account; ID is "eBayUserID:CategoryID".
        /// </summary>
        public static DataView AvailableStoreCategories
        {
            get { return _availableStoreCategories ?? (_availableStoreCategories = BaseViewModel.DbManager.GetStoreCategories(null).AsDataView()); }
        }

        /// <summary>
        /// eBay's listing designer themes; ID is "Site:ThemeID", as listings hold it.
        /// </summary>
        public static DataView AvailableThemes
        {
            get
            {
                if (_availableThemes == null)
                {
                    string sql = "SELECT (SiteId + ':' + CONVERT(NVARCHAR(100), Id)) AS ID, Name FROM " + TableNamesEnum.eBayDescTemplates
                        + " WHERE Type = @p1 ORDER BY Name";
                    DbParameter[] parameters = BaseViewModel.DbManager.GetDbParameters(1);
                    parameters[0].Value = "Theme";
                    _availableThemes = BaseViewModel.DbManager.ExecuteSelectSQL(sql, parameters).AsDataView();
                }
                return _availableThemes;
            }
        }

        public static DataView AvailablePaymentProfiles
        {
            get { return _availablePaymentProfiles ?? (_availablePaymentProfiles = BaseViewModel.DbManager.GetAllPaymentProfiles().AsDataView()); }
        }

        public static DataView AvailableShippingProfiles
        {
            get { return _availableShippingProfiles ?? (_availableShippingProfiles = BaseViewModel.DbManager.GetAllShippingProfiles().AsDataView()); }
        }

        public static DataView AvailableReturnPolicyProfiles
        {
            get { return _availableReturnPolicyProfiles ?? (_availableReturnPolicyProfiles = BaseViewModel.DbManager.GetAllReturnPolicyProfiles().AsDataView()); }
        }

        public static DataView AvailableConsignors
        {
            get { return _availableConsignors ?? (_availableConsignors = BaseViewModel.DbManager.GetAllConsignors().AsDataView()); }
        }

        public static DataView AvailableConsignorPolicies
        {
            get { return _availableConsignorPolicies ?? (_availableConsignorPolicies = BaseViewModel.DbManager.GetAllConsignorPolicies().AsDataView()); }
        }

        public static DataView AvailableStorageLocations
        {
            get { return _availableStorageLocations ?? (_availableStorageLocations = BaseViewModel.DbManager.GetAllStorageLocations().AsDataView()); }
        }

        /// <summary>
        /// The listing automation rules, disabled ones included.
        /// </summary>
        public static DataView AvailableRules
        {
            get { return _availableRules ?? (_availableRules = BaseViewModel.DbManager.GetAllListingAutomationRules(false).AsDataView()); }
        }

        public static DataView AvailableAutoListRules
        {
            get { return _availableAutoListRules ?? (_availableAutoListRules = BaseViewModel.DbManager.GetAllAutoListRules().AsDataView()); }
        }

        /// <summary>
        /// eBay's visitor counters: Value is the HitCounterCodeType name, Name the text shown.
        /// </summary>
        public static DataView AvailableVisitorCounters
        {
            get
            {
                if (_availableVisitorCounters == null)
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Value", typeof(string));
                    dt.Columns.Add("Name", typeof(string));
                    dt.Rows.Add(eBayAPIManager.ebaySvc.HitCounterCodeType.NoHitCounter.ToString(), "None");
                    dt.Rows.Add(eBayAPIManager.ebaySvc.HitCounterCodeType.BasicStyle.ToString(), "Basic Style");
                    dt.Rows.Add(eBayAPIManager.ebaySvc.HitCounterCodeType.RetroStyle.ToString(), "Retro Style");
                    dt.Rows.Add(eBayAPIManager.ebaySvc.HitCounterCodeType.Hidden.ToString(), "Hidden");
                    _availableVisitorCounters = dt.AsDataView();
                }
                return _availableVisitorCounters;
            }
        }

        /// <summary>
        /// The shipping package codes eBay gives for any site (column ShippingPackage). The
        /// refresh stores each code last in ExtraInfo ("...;|;ShippingPackage=Letter"); DetailID
        /// is only its position.
        /// </summary>
        public static DataView AvailablePackageTypes
        {
            get
            {
                if (_availablePackageTypes == null)
                {
                    string sql = "SELECT DISTINCT SUBSTRING(ExtraInfo, CHARINDEX(@p2, ExtraInfo) + LEN(@p2), 100) AS ShippingPackage FROM " + TableNamesEnum.eBayDetails
                        + " WHERE DetailType = @p1 AND CHARINDEX(@p2, ExtraInfo) > 0 ORDER BY ShippingPackage";
                    DbParameter[] parameters = BaseViewModel.DbManager.GetDbParameters(2);
                    parameters[0].Value = eBayDetailsDetailTypeEnum.ShippingPackageDetails.ToString();
                    parameters[1].Value = ";|;ShippingPackage=";
                    _availablePackageTypes = BaseViewModel.DbManager.ExecuteSelectSQL(sql, parameters).AsDataView();
                }
                return _availablePackageTypes;
            }
        }

        /// <summary>
        /// Reads the payment, shipping and return policy profiles again.
        /// </summary>
        public static void CacheAllProfiles()
        {
            _availablePaymentProfiles = BaseViewModel.DbManager.GetAllPaymentProfiles().AsDataView();
            _availableShippingProfiles = BaseViewModel.DbManager.GetAllShippingProfiles().AsDataView();
            _availableReturnPolicyProfiles = BaseViewModel.DbManager.GetAllReturnPolicyProfiles().AsDataView();
        }
    }
}
