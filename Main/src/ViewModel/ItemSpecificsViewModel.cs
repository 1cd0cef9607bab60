using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The item specifics of a listing: the category's names with their available values, and the
    /// values chosen for each. A name with values is in use by the item specifics
    /// (IsInUseByVariations false); the variations editor of the same listing is told, so a name
    /// is used on one side only, and a name the variations take is left out of the item
    /// specifics sent to eBay.
    /// </summary>
    public class ItemSpecificsViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Bound to the view and read by the listing save, so it is changed on the UI thread.
        /// </summary>
        internal MyObservableCollection<ItemSpecificsDOType> _availableItemSpecifics;

        private ListingModesEnum _listingMode;
        private bool _isTemplate;
        private DataRow _drListing;
        private SiteCodeType _siteCode;
        private string _categoryID;

        #endregion

        #region Constructor

        public ItemSpecificsViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Item Specifics";
            this.ViewTitle = "Item Specifics";
            _availableItemSpecifics = MyObservableCollection<ItemSpecificsDOType>.CreateObservableCollection();
            EventBus<RefreshItemSpecificsViewEventObj<ItemSpecificsDOType>>.Instance.MessageHandler += OnRefreshItemSpecificsViewEvent;
        }

        public override void Cleanup()
        {
            EventBus<RefreshItemSpecificsViewEventObj<ItemSpecificsDOType>>.Instance.MessageHandler -= OnRefreshItemSpecificsViewEvent;
            base.Cleanup();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// A listing or template row gives the site and category and the stored values; without
        /// one the list stays empty until SetSiteAndCategory.
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            _listingMode = listingMode;
            _isTemplate = isTemplate;
            _drListing = drListing;
            _availableItemSpecifics.Clear();

            if (drListing == null)
            {
                return;
            }

            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as string);
            this.SetSiteAndCategory(siteCode, drListing["PrimaryCategoryID"] as string);
        }

        /// <summary>
        /// Reloads the category's names and values. Values already chosen are kept, under a
        /// user-created name when the new category lacks it; the stored listing's values are
        /// merged in after.
        /// </summary>
        public void SetSiteAndCategory(SiteCodeType siteCode, string categoryID)
        {
            _siteCode = siteCode;
            _categoryID = categoryID;

            List<ItemSpecificsDOType> savedItemSpecifics = new List<ItemSpecificsDOType>();
            foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
            {
                if (isdo.CurrentValues != null && isdo.CurrentValues.Count > 0)
                {
                    savedItemSpecifics.Add(isdo);
                }
            }
            _availableItemSpecifics.Clear();

            MySqlResponseType mySqlResponseType;
            DataTable dtNames = DbManager.GetCategorySpecificsNames(out mySqlResponseType, siteCode, categoryID);
            if (dtNames != null && dtNames.Rows.Count > 0)
            {
                foreach (ItemSpecificsDOType isdo in DbManager.CreateDOsAsList<ItemSpecificsDOType>(dtNames))
                {
                    isdo.ExtractSetOfChildren(isdo.ChildrenNames);
                    isdo.ExtractSetOfParents(isdo.ParentNames);
                    isdo.ValuesAvailable = DbManager.GetCategorySpecificsValues(out mySqlResponseType, siteCode, categoryID, isdo.Name).AsDataView();
                    if (isdo.CurrentValues == null)
                    {
                        isdo.CurrentValues = MyObservableCollection<string>.CreateObservableCollection();
                    }
                    _availableItemSpecifics.Add(isdo);
                }
            }

            foreach (ItemSpecificsDOType savedisdo in savedItemSpecifics)
            {
                foreach (string value in savedisdo.CurrentValues)
                {
                    AddValue(savedisdo.Name, value);
                }
            }

            MergeStoredValues();

            NotifyVariations(new List<ItemSpecificsDOType>(_availableItemSpecifics.AsList()), true);
        }

        /// <summary>
        /// The values stored with the listing or template (Name, Value rows). Rows marked
        /// IsUsedByVariations hold the variations' names, which the variations editor takes from
        /// the listing's variations, so they are left to it.
        /// </summary>
        private void MergeStoredValues()
        {
            if (_drListing == null)
            {
                return;
            }

            DataTable dtItemSpecifics;
            if (_isTemplate)
            {
                dtItemSpecifics = DbManager.GetListingTemplateItemSpecifics(Convert.ToInt64(_drListing["ListingTemplateID"]));
            }
            else
            {
                dtItemSpecifics = DbManager.GetListingItemSpecifics(Convert.ToInt64(_drListing["ListingID"]));
            }
            if (dtItemSpecifics == null)
            {
                return;
            }

            foreach (DataRow dr in dtItemSpecifics.Rows)
            {
                string name = dr["Name"] as string;
                string value = dr["Value"] as string;
                if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(value)
                    || true.Equals(dr["IsUsedByVariations"]))
                {
                    continue;
                }
                AddValue(name, value);
            }
        }

        /// <summary>
        /// Adds a value to a name, creating the name as user-created when the category has none,
        /// and the value as available when the name does not offer it. A value held already is
        /// not added again.
        /// </summary>
        private ItemSpecificsDOType AddValue(string name, string value)
        {
            ItemSpecificsDOType isdo = FindItemSpecificsDataObjectByName(name);
            if (isdo == null)
            {
                isdo = CreateUserItemSpecific(name);
            }
            if (!isdo.CurrentValues.Contains(value))
            {
                AddItemSpecificValueAvailable(isdo, name, value);
                isdo.CurrentValues.Add(value);
            }
            isdo.IsInUseByVariations = false;
            return isdo;
        }

        private ItemSpecificsDOType CreateUserItemSpecific(string name)
        {
            ItemSpecificsDOType isdo = new ItemSpecificsDOType(_siteCode, _categoryID);
            isdo.Name = name;
            isdo.MinValues = 0;
            isdo.MaxValues = 1;
            isdo.SelectionMode = SelectionModeCodeType.FreeText.ToString();
            isdo.ValueType = ValueTypeCodeType.Text.ToString();
            isdo.IsUserCreated = true;
            isdo.CurrentValues = MyObservableCollection<string>.CreateObservableCollection();
            // No category row has a NULL SiteID, so this gives the values table with no rows.
            isdo.ValuesAvailable = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, "SiteID = NULL", null, null).AsDataView();
            _availableItemSpecifics.Add(isdo);
            return isdo;
        }

        #endregion

        #region Values

        /// <summary>
        /// Exact, case-sensitive match on the name; the first hit wins. Runs on the UI thread when
        /// there is one, since the list is bound to the view.
        /// </summary>
        internal ItemSpecificsDOType FindItemSpecificsDataObjectByName(string itemSpecificName)
        {
            ItemSpecificsDOType returnisdo = null;
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    returnisdo = this.FindItemSpecificsDataObjectByNameOnUIThread(itemSpecificName);
                }), System.Windows.Threading.DispatcherPriority.Send);
            }
            else
            {
                returnisdo = this.FindItemSpecificsDataObjectByNameOnUIThread(itemSpecificName);
            }
            return returnisdo;
        }

        private ItemSpecificsDOType FindItemSpecificsDataObjectByNameOnUIThread(string itemSpecificName)
        {
            foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
            {
                if (isdo.Name.Equals(itemSpecificName))
                {
                    return isdo;
                }
            }
            return null;
        }

        /// <summary>
        /// The item specifics the view lists. The collection is made once and refilled in place.
        /// </summary>
        public MyObservableCollection<ItemSpecificsDOType> AvailableItemSpecifics
        {
            get { return _availableItemSpecifics; }
        }

        internal MyObservableCollection<ItemSpecificsDOType> GetAvailableItemSpecifics()
        {
            return _availableItemSpecifics;
        }

        /// <summary>
        /// Offers a new value for a name; a value offered already is left as it is.
        /// </summary>
        internal void AddItemSpecificValueAvailable(ItemSpecificsDOType isdo, string name, string value)
        {
            foreach (DataRowView drv in isdo.ValuesAvailable)
            {
                if (value.Equals(drv["Value"] as string))
                {
                    return;
                }
            }
            DataRowView drvNew = isdo.ValuesAvailable.AddNew();
            drvNew["SiteID"] = isdo.SiteID.ToString();
            drvNew["CategoryID"] = isdo.CategoryID;
            drvNew["Name"] = name;
            drvNew["Value"] = value;
            drvNew["IsUserCreated"] = true;
            drvNew.EndEdit();
        }

        internal void OnListBoxSelectionChanged(ItemSpecificsDOType isdo, IList selectedItems)
        {
            this.SetValuesUsedForItemSpecific(isdo, selectedItems, null);
        }

        /// <summary>
        /// The text typed in comes first, then the selected values in order, without repeats.
        /// </summary>
        internal void SetValuesUsedForItemSpecific(ItemSpecificsDOType isdo, IList selectedItems, string userEnteredText)
        {
            List<string> values = new List<string>();
            if (!string.IsNullOrWhiteSpace(userEnteredText))
            {
                values.Add(userEnteredText);
            }
            if (selectedItems != null)
            {
                foreach (DataRowView drv in selectedItems)
                {
                    string value = drv == null ? null : drv["Value"] as string;
                    if (value != null && !values.Contains(value))
                    {
                        values.Add(value);
                    }
                }
            }
            SetValues(isdo, values);
        }

        /// <summary>
        /// The available values stay, so the cleared choice can be picked again.
        /// </summary>
        internal void ClearItemSpecific(ItemSpecificsDOType isdoToClear)
        {
            SetValues(isdoToClear, new List<string>());
        }

        /// <summary>
        /// Renames values as MapOfNewValueByOldValue says, in the offered and the chosen values.
        /// </summary>
        internal void EditItemSpecificValues(ItemSpecificsDOType isdo)
        {
            foreach (string oldValue in isdo.MapOfNewValueByOldValue.Keys)
            {
                string newValue = isdo.MapOfNewValueByOldValue[oldValue];
                foreach (DataRowView drv in isdo.ValuesAvailable)
                {
                    if (oldValue.Equals(drv["Value"] as string))
                    {
                        drv["Value"] = newValue;
                        break;
                    }
                }
                for (int i = 0; i < isdo.CurrentValues.Count; i++)
                {
                    if (isdo.CurrentValues[i].Equals(oldValue))
                    {
                        isdo.CurrentValues[i] = newValue;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets a name's value as a bulk revision asks. nameChangeMode: AddOnly skips a name that
        /// already has values, ChangeOnly one that has none. valuesChangeMode: AddOrChangeAllValues
        /// makes the value the only one (skipped when it is that already), AddAfterClearing... clears
        /// first (an empty value just clears), AddWithoutClearing... adds it to the values held.
        /// skipped tells that nothing changed.
        /// </summary>
        internal void AddCustomItemSpecifics(string name, string value, CISNameChangeMode nameChangeMode,
            CISValuesChangeMode valuesChangeMode, out bool skipped)
        {
            skipped = true;
            ItemSpecificsDOType isdo = FindItemSpecificsDataObjectByName(name);
            bool hasValues = isdo != null && isdo.CurrentValues.Count > 0;
            if ((nameChangeMode == CISNameChangeMode.AddOnly && hasValues)
                || (nameChangeMode == CISNameChangeMode.ChangeOnly && !hasValues))
            {
                return;
            }
            if (isdo == null)
            {
                isdo = CreateUserItemSpecific(name);
            }

            List<string> values = new List<string>(isdo.CurrentValues);
            if (valuesChangeMode == CISValuesChangeMode.AddOrChangeAllValues)
            {
                if (values.Count == 1 && values[0].Equals(value))
                {
                    return;
                }
                values.Clear();
            }
            else if (valuesChangeMode == CISValuesChangeMode.AddAfterClearingAllExistingValues)
            {
                values.Clear();
            }
            else if (values.Contains(value))
            {
                return;
            }

            if (!string.IsNullOrEmpty(value))
            {
                AddItemSpecificValueAvailable(isdo, name, value);
                values.Add(value);
            }
            SetValues(isdo, values);
            skipped = false;
        }

        /// <summary>
        /// Any value puts the name in use by the item specifics; none makes it free again. The
        /// variations editor hears of either.
        /// </summary>
        private void SetValues(ItemSpecificsDOType isdo, List<string> values)
        {
            isdo.CurrentValues.Clear();
            foreach (string value in values)
            {
                isdo.CurrentValues.Add(value);
            }
            isdo.IsInUseByVariations = values.Count > 0 ? false : (bool?)null;
            NotifyVariations(new List<ItemSpecificsDOType> { isdo }, false);
        }

        #endregion

        #region Variations

        private void NotifyVariations(List<ItemSpecificsDOType> isdos, bool onlyForThoseInUse)
        {
            CreateListingViewModel clvm = this.Owner as CreateListingViewModel;
            if (clvm == null || clvm.VariationsViewModelObj == null)
            {
                return;
            }
            clvm.VariationsViewModelObj.UpdateItemSpecificsInUseByItemSpecifics(isdos, onlyForThoseInUse);
        }

        /// <summary>
        /// The variations editor of the same listing reports its names: one it uses is marked so
        /// here, unless the item specifics hold values for it.
        /// </summary>
        private void OnRefreshItemSpecificsViewEvent(object sender, EventBusEventArgs<RefreshItemSpecificsViewEventObj<ItemSpecificsDOType>> e)
        {
            BaseViewModel senderViewModel = sender as BaseViewModel;
            if (senderViewModel == null || this.Owner == null || senderViewModel.Owner != this.Owner)
            {
                return;
            }
            foreach (ItemSpecificsDOType variationsisdo in e.Message.AvailableItemSpecifics)
            {
                ItemSpecificsDOType isdo = FindItemSpecificsDataObjectByName(variationsisdo.Name);
                if (isdo == null || isdo.IsInUseByVariations == false)
                {
                    continue;
                }
                isdo.IsInUseByVariations = variationsisdo.IsInUseByVariations == true ? true : (bool?)null;
            }
        }

        #endregion

        #region Item

        /// <summary>
        /// Sends the names in use by the item specifics with their values. Outside Create, an
        /// empty list still goes out, so eBay drops item specifics cleared here.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum listingMode)
        {
            List<NameValueListType> nameValueLists = new List<NameValueListType>();
            foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
            {
                if (isdo.IsInUseByVariations != false || isdo.CurrentValues == null || isdo.CurrentValues.Count == 0)
                {
                    continue;
                }
                nameValueLists.Add(new NameValueListType { Name = isdo.Name, Value = new List<string>(isdo.CurrentValues).ToArray() });
            }

            if (nameValueLists.Count > 0 || listingMode != ListingModesEnum.Create)
            {
                item.ItemSpecifics = nameValueLists.ToArray();
            }
        }

        #endregion
    }
}
