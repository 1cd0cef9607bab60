/*
 * Keeps, for one listing or template, the chosen condition value, visitor counter, gallery type
 * and design theme, together with the lists each is chosen from. Initialize clears every choice.
 * Given a stored listing row, it then loads the lists for that row's site and category through
 * SetSiteAndCategory, and only after that selects the stored values, because each Select or Set
 * method can only pick from a list that is already loaded. SetSiteAndCategory can be called again
 * later to reload the lists while keeping any choice still offered. UpdateItem then copies only
 * the choices that are set onto an eBay ItemType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The listing properties that depend on the site and category: the item condition (the
    /// category's condition values), the visitor counter, the gallery type and the listing
    /// designer theme (the site's description templates).
    /// </summary>
    public class SelectCategorySpecificListingPropertiesViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Replaced on every SetSiteAndCategory call, so a selection made from the previous list
        /// has to be looked up again in the new one.
        /// </summary>
        private NameValueDOType[] _availableConditionValues;
        private NameValueDOType _selectedConditionValue;
        private NameValueDOType _selectedVisitorCounter;
        private NameValueDOType _selectedGalleryType;
        private DataView _availableDesigns;
        private DataRowView _selectedDesign;
        /// <summary>
        /// Site whose themes fill AvailableDesigns. It stays null until the first
        /// SetSiteAndCategory, so that first call always loads the themes.
        /// </summary>
        private SiteCodeType? _siteCode;
        #endregion

        public SelectCategorySpecificListingPropertiesViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Listing Properties";
            // Both lists are built from the enum names once, here, and are not rebuilt; only the
            // selections change afterwards.
            this.AvailableVisitorCounters = ToNameValues(Enum.GetNames(typeof(HitCounterCodeType)));
            this.AvailableGalleryTypes = ToNameValues(Enum.GetNames(typeof(GalleryTypeCodeType)));
        }

        #region Properties
        /// <summary>
        /// Name is the condition with its ID ("New [1000]"), Value the condition ID.
        /// </summary>
        public NameValueDOType[] AvailableConditionValues
        {
            get { return _availableConditionValues; }
            private set { SetNotifyingProperty(() => AvailableConditionValues, ref _availableConditionValues, value); }
        }

        public NameValueDOType SelectedConditionValue
        {
            get { return _selectedConditionValue; }
            set { SetNotifyingProperty(() => SelectedConditionValue, ref _selectedConditionValue, value); }
        }

        public List<NameValueDOType> AvailableVisitorCounters { get; private set; }

        public NameValueDOType SelectedVisitorCounter
        {
            get { return _selectedVisitorCounter; }
            set { SetNotifyingProperty(() => SelectedVisitorCounter, ref _selectedVisitorCounter, value); }
        }

        public List<NameValueDOType> AvailableGalleryTypes { get; private set; }

        public NameValueDOType SelectedGalleryType
        {
            get { return _selectedGalleryType; }
            set { SetNotifyingProperty(() => SelectedGalleryType, ref _selectedGalleryType, value); }
        }

        /// <summary>
        /// The site's listing designer themes (description templates).
        /// </summary>
        public DataView AvailableDesigns
        {
            get { return _availableDesigns; }
            private set { SetNotifyingProperty(() => AvailableDesigns, ref _availableDesigns, value); }
        }

        public DataRowView SelectedDesign
        {
            get { return _selectedDesign; }
            set { SetNotifyingProperty(() => SelectedDesign, ref _selectedDesign, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// With no listing row the properties stay unselected.
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            // Every choice is cleared first, even when drListing is null, so nothing from a
            // previously shown listing carries over.
            this.SelectedConditionValue = null;
            this.SelectedVisitorCounter = null;
            this.SelectedGalleryType = null;
            this.SelectedDesign = null;
            if (drListing == null)
            {
                return;
            }

            // Enum.Parse throws when the Site column holds no SiteCodeType name. The lists must be
            // loaded here before any stored value below can be selected.
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as string);
            SetSiteAndCategory(siteCode, drListing["PrimaryCategoryID"] as string);

            // A DBNull condition stays unselected. So does a stored ID the category does not
            // offer, because SelectCondition changes nothing when no entry matches.
            if (drListing["ConditionID"] != DBNull.Value)
            {
                SelectConditionValue(Convert.ToString(drListing["ConditionID"]));
            }
            SetVisitorCounter(drListing["HitCounter"] as string);
            SetGalleryType(drListing["GalleryType"] as string);
            if (drListing["ListingDesigner_ThemeID"] != DBNull.Value)
            {
                SetThemeByID(Convert.ToString(drListing["ListingDesigner_ThemeID"]));
            }
        }

        /// <summary>
        /// Reloads the category's condition values and, for another site, the site's themes; a
        /// choice still offered stays chosen.
        /// </summary>
        public void SetSiteAndCategory(SiteCodeType siteCode, string categoryID)
        {
            // The chosen ID is read before the list is replaced, because the old NameValueDOType
            // objects are not in the new list. It is then looked up again by value: ID "1000"
            // stays chosen if the new category offers it, otherwise the condition stays null.
            string conditionID = this.SelectedConditionValue == null ? null : this.SelectedConditionValue.Value;
            this.AvailableConditionValues = DbManager.GetConditionValues(siteCode, categoryID);
            this.SelectedConditionValue = null;
            if (conditionID != null)
            {
                SelectConditionValue(conditionID);
            }

            // Themes depend only on the site, so they are reloaded just when the site differs from
            // the last one. A category change on the same site keeps both the list and the chosen
            // theme.
            if (_siteCode != siteCode)
            {
                _siteCode = siteCode;
                // The theme is remembered by its ID column, because the old row views belong to
                // the DataView that is about to be replaced.
                string themeID = this.SelectedDesign == null ? null : Convert.ToString(this.SelectedDesign["ID"]);
                DataTable dtDesigns = DbManager.GetAllDescTemplates(siteCode);
                this.AvailableDesigns = dtDesigns == null ? null : dtDesigns.AsDataView();
                this.SelectedDesign = null;
                if (themeID != null)
                {
                    SetThemeByID(themeID);
                }
            }
        }

        /// <summary>
        /// Selects the condition whose name (without its ID) is conditionName. True when the
        /// selection changed.
        /// </summary>
        public bool SelectConditionValueByName(string conditionName)
        {
            // A name matches, ignoring case, either exactly or as the name followed by " [". So
            // "new" selects "New [1000]", but not a longer name that merely begins with "New".
            return SelectCondition(nv => nv.Name.Equals(conditionName, StringComparison.CurrentCultureIgnoreCase)
                || nv.Name.StartsWith(conditionName + " [", StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Selects the condition with the ID conditionID. True when the selection changed.
        /// </summary>
        public bool SelectConditionValue(string conditionID)
        {
            return SelectCondition(nv => nv.Value == conditionID);
        }

        /// <summary>
        /// Shared search behind both condition selectors. The first match becomes the selection.
        /// With no list or no match, the selection is left as it is and false is returned. The
        /// change test is by reference, so reselecting the same object returns false.
        /// </summary>
        private bool SelectCondition(Predicate<NameValueDOType> matches)
        {
            if (this.AvailableConditionValues == null)
            {
                return false;
            }
            foreach (NameValueDOType nv in this.AvailableConditionValues)
            {
                if (matches(nv))
                {
                    bool changed = !ReferenceEquals(nv, this.SelectedConditionValue);
                    this.SelectedConditionValue = nv;
                    return changed;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the counter of that name; null or blank clears it. True when the selection
        /// changed.
        /// </summary>
        public bool SetVisitorCounter(string visitorCounter)
        {
            // FindByValue returns null for blank input and for a name not in the list, so an
            // unknown stored name also clears the counter.
            NameValueDOType selected = FindByValue(this.AvailableVisitorCounters, visitorCounter);
            bool changed = !ReferenceEquals(selected, this.SelectedVisitorCounter);
            this.SelectedVisitorCounter = selected;
            return changed;
        }

        /// <summary>
        /// Selects the gallery type of that name; null or blank clears it. True when the
        /// selection changed.
        /// </summary>
        public bool SetGalleryType(string galleryType)
        {
            NameValueDOType selected = FindByValue(this.AvailableGalleryTypes, galleryType);
            bool changed = !ReferenceEquals(selected, this.SelectedGalleryType);
            this.SelectedGalleryType = selected;
            return changed;
        }

        /// <summary>
        /// Selects the theme with that ID; an ID of no theme of the site clears it.
        /// </summary>
        public void SetThemeByID(string themeID)
        {
            DataRowView selected = null;
            if (this.AvailableDesigns != null && !string.IsNullOrWhiteSpace(themeID))
            {
                foreach (DataRowView drv in this.AvailableDesigns)
                {
                    // IDs are compared as strings, so a numeric ID column still matches the string
                    // themeID.
                    if (Convert.ToString(drv["ID"]) == themeID)
                    {
                        selected = drv;
                        break;
                    }
                }
            }
            this.SelectedDesign = selected;
        }

        /// <summary>
        /// Writes only the properties that are chosen; a null choice leaves the item's existing
        /// value untouched. Each Specified flag is set because the SOAP proxy's XmlSerializer omits
        /// a value-type field whose flag is false.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum listingMode)
        {
            if (this.SelectedConditionValue != null)
            {
                item.ConditionID = Convert.ToInt32(this.SelectedConditionValue.Value);
                item.ConditionIDSpecified = true;
            }
            if (this.SelectedVisitorCounter != null)
            {
                // Value equals the enum name (see ToNameValues), so parsing it back yields the
                // matching HitCounterCodeType.
                item.HitCounter = (HitCounterCodeType)Enum.Parse(typeof(HitCounterCodeType), this.SelectedVisitorCounter.Value);
                item.HitCounterSpecified = true;
            }
            if (this.SelectedGalleryType != null)
            {
                // PictureDetails is created only when missing, so picture settings already on the
                // item are kept.
                if (item.PictureDetails == null)
                {
                    item.PictureDetails = new PictureDetailsType();
                }
                item.PictureDetails.GalleryType = (GalleryTypeCodeType)Enum.Parse(typeof(GalleryTypeCodeType), this.SelectedGalleryType.Value);
                item.PictureDetails.GalleryTypeSpecified = true;
            }
            if (this.SelectedDesign != null)
            {
                if (item.ListingDesigner == null)
                {
                    // As with PictureDetails, an existing ListingDesigner keeps its other settings
                    // and only the theme is overwritten.
                    item.ListingDesigner = new ListingDesignerType();
                }
                item.ListingDesigner.ThemeID = Convert.ToInt32(this.SelectedDesign["ID"]);
                item.ListingDesigner.ThemeIDSpecified = true;
            }
        }

        private static List<NameValueDOType> ToNameValues(string[] names)
        {
            List<NameValueDOType> list = new List<NameValueDOType>();
            foreach (string name in names)
            {
                // CustomCode is left out of both lists, so it can never be chosen or written to an
                // item.
                if (name != "CustomCode")
                {
                    list.Add(new NameValueDOType() { Name = name, Value = name });
                }
            }
            return list;
        }

        private static NameValueDOType FindByValue(List<NameValueDOType> list, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            foreach (NameValueDOType nv in list)
            {
                // The match ignores case, so a stored name in different casing still finds its
                // entry.
                if (nv.Value.Equals(value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return nv;
                }
            }
            return null;
        }
        #endregion
    }
}
