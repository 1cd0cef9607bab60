/*
 * Backs the variations editor of an eBay listing or listing template. It loads the category's item
 * specifics that can serve as variation names, merges in the values already stored for the
 * listing, and keeps a DataView grid with one row per combination of the chosen values. Specifics
 * flow from the database into _availableItemSpecifics and are shown as CISObject editors in
 * CISGrid. Each value change passes through SetValues and CreateVariationSet, which rebuild the
 * grid as a cartesian product while keeping rows that still match, and a set of per-value picture
 * panels follows the name chosen for pictures. UpdateItem then copies the grid, renamed names,
 * pending deletions and uploaded pictures into an ItemType. Initialize must run before
 * SetSiteAndCategory, and many steps are marshalled to the WPF dispatcher when an Application
 * exists and run in place otherwise.
 */
#region Using Directives

using eBayAPIManager.ebaySvc;
using Common;
using Main.DataObject;
using Main.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Main.DatabaseManager;
using System.Windows.Input;

#endregion

namespace Main.ViewModel
{
   /// <summary>
   /// The IsInUseByVariations flag of each item specific is tri-state here: true means used as a
   /// variation name, false means explicitly excluded, and null means unset. Most filters in this
   /// class treat null like true and skip only false, while the grid layout and
   /// UpdateVariationSpecificsSet take only true.
   /// </summary>
   public class VariationsViewModel : BaseViewModel
   {
      #region Fields

      private RelayCommand _clearAllVariationsCommand;

      private RelayCommand _createOrUpdateVariationsCommand;

      private RelayCommand _addVariationCommand;

      /// <summary>
      /// Temporary bool column that CreateVariationSet adds to the grid table to flag rows for
      /// removal and drops again before returning. While it exists, the table has one column more
      /// than the fixed layout, which DoesVariationRowExist allows for.
      /// </summary>
      private const string IS_DELETED = "IsDeleted";

      /// <summary>
      /// Grid column names. CreateVariationsTableStructure puts Thumbnail first, then one column
      /// per variation name, then SKU through Comments. Several loops treat the columns between
      /// Thumbnail and SKU as the variation-name columns, so this order must be kept.
      /// </summary>
      internal const string COLNM_THUMBNAIL = "Thumbnail";

      internal const string COLNM_SKU = "SKU";

      internal const string COLNM_PRICE = "Price";

      internal const string COLNM_QUANTITY = "Quantity";

      /// <summary>
      /// Read-only in the grid and read from the database only for listings, so templates always
      /// show 0 sold.
      /// </summary>
      internal const string COLNM_QUNATITY_SOLD = "QuantitySold";

      internal const string COLNM_COMMENTS = "Comments";

      internal const string COLNM_UNITCOST = "UnitCost";

      internal const string COLNM_UNITS_AVAILABLE = "UnitsAvailable";

      internal const string COLNM_EAN = "EAN";

      internal const string COLNM_ISBN = "ISBN";

      internal const string COLNM_UPC = "UPC";

      /// <summary>
      /// Price written into rows that CreateVariationSet adds for new combinations; a null value is
      /// written as 0.
      /// </summary>
      internal double? DefaultVariationPrice = 0.0;

      /// <summary>
      /// Selects template tables (ListingTemplateID) over listing tables (ListingID) when loading
      /// variations and pictures. It also skips reading QuantitySold and lifts the status-based
      /// limits on adding names and creating editors.
      /// </summary>
      private bool _isTemplate = false;

      /// <summary>
      /// Set by RenameVariation so that reassigning SelectedPictureVariationName there keeps the
      /// existing picture panels instead of rebuilding them.
      /// </summary>
      private bool _renamingVariationName = false;

      /// <summary>
      /// Editors for the item specifics that may be used as variations; ProcessRecommendations
      /// clears and refills it.
      /// </summary>
      private CISObjectCollection _CISGrid;

      private bool _areVariationsEnabled;

      private bool _isAddOrRemoveVariationNameAllowed;

      private DataView _availableVariations;

      private MyObservableCollection<string> _availablePictureVariationNames;

      private string _selectedPictureVariationName;

      private MyObservableCollection<ProductPicturesFlatViewModel> _pictureVariationValuePicturesObjColl;

      private SiteCodeType _siteCode;

      private string _categoryID;

      /// <summary>
      /// Reentrancy guard for ProcessRecommendations, true only while it rebuilds CISGrid; internal
      /// so that other classes can read it.
      /// </summary>
      internal bool InProcessingRecommendations;

      /// <summary>
      /// Every item specific known for the current site and category, including user-created ones.
      /// This is the one list that names, values and in-use flags are read from.
      /// </summary>
      internal MyObservableCollection<ItemSpecificsDOType> _availableItemSpecifics;

      /// <summary>
      /// Links each item specific instance to the editor created for it. It is cleared together
      /// with CISGrid, and child editors are looked up here when a parent value is chosen.
      /// </summary>
      internal Dictionary<ItemSpecificsDOType, CISObject> _mapOfISDOToCISObject;

      /// <summary>
      /// Picture panel for each value of the selected picture variation name, keyed by that value.
      /// It is kept in step with PictureVariationValuePicturesObjColl when values are added or
      /// removed or the name changes.
      /// </summary>
      private Dictionary<string, ProductPicturesFlatViewModel> _mapOfVariationValuePicturesByVariationvalue;

      /// <summary>
      /// Set only while FireRefreshItemSpecificsViewEvent sends its message, so calls arriving
      /// during the send return at once.
      /// </summary>
      private bool updatingItemSpecificsView;

      /// <summary>
      /// Listing or template row this editor was initialized with. Site, category, status, start
      /// time, stored selections and IDs are all read from it.
      /// </summary>
      private DataRow _drListing;

      /// <summary>
      /// The listing mode
      /// </summary>
      private ListingModesEnum _listingMode;

      /// <summary>
      /// Keys of combinations the user deleted, made of the variation values joined by "||" in
      /// column order. UpdateVariationsData turns each key that no counted row recreates into a
      /// Delete variation.
      /// </summary>
      private HashSet<string> setOfRowIDsToDelete = new HashSet<string>();

      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new of the <see cref="VariationsViewModel" /> class
      /// </summary>
      /// <param name="owner">the owner of this view</param>
      public VariationsViewModel(BaseViewModel owner) : base(owner)
      {
         // Subscribes to picture-change messages on the shared event bus so that grid thumbnails
         // follow picture edits. The bus keeps this handler until Cleanup removes it.
         Common.EventBus<Common.VariationPicturesChangedEventObj>.Instance.MessageHandler += new EventHandler<Common.EventBusEventArgs<Common.VariationPicturesChangedEventObj>>(OnVariationPicturesChangedEvent);
      }

      public override void Cleanup()
      {
         // A new delegate for the same instance method compares equal to the one added in the
         // constructor, so this removes that subscription.
         Common.EventBus<VariationPicturesChangedEventObj>.Instance.MessageHandler -= new EventHandler<EventBusEventArgs<VariationPicturesChangedEventObj>>(OnVariationPicturesChangedEvent);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets the clear all variations command.
      /// </summary>
      public RelayCommand ClearAllVariationsCommand
      {
         get
         {
            // Created on first read and reused afterwards, as are the other two commands, so
            // bindings always get the same instance.
            if (_clearAllVariationsCommand == null)
            {
               _clearAllVariationsCommand = new RelayCommand(p => this.ClearAllVariations(), false);
            }
            return _clearAllVariationsCommand;
         }
      }

      /// <summary>
      /// Gets the CreateOrUpdateVariations command.
      /// </summary>
      public RelayCommand CreateOrUpdateVariationsCommand
      {
         get
         {
            if (_createOrUpdateVariationsCommand == null)
            {
               _createOrUpdateVariationsCommand = new RelayCommand(p => this.CreateOrUpdateVariations(), false);
            }
            return _createOrUpdateVariationsCommand;
         }
      }


      /// <summary>
      /// Gets the add variation command.
      /// </summary>
      public RelayCommand AddVariationCommand
      {
         get
         {
            if (_addVariationCommand == null)
            {
               _addVariationCommand = new RelayCommand(p => this.AddVariation(), false);
            }
            return _addVariationCommand;
         }
      }

      public bool IsAnyVariationSelected
      {
         get
         {
            // True whenever AvailablePictureVariationNames has at least one entry, that is,
            // whenever any variation name is in use. No selection is checked.
            if (AvailablePictureVariationNames != null && AvailablePictureVariationNames.Count > 0)
            {
               return true;
            }
            return false;
         }
      }


      /// <summary>
      /// Gets the viewable listing details
      /// </summary>
      public CISObjectCollection CISGrid
      {
         get
         {
            return _CISGrid;
         }
         private set
         {
            SetNotifyingProperty(() => this.CISGrid, ref _CISGrid, value);
         }
      }

      /// <summary>
      /// False when the database reports that the site and category do not support variations;
      /// UpdateItem then adds nothing to the item.
      /// </summary>
      public bool AreVariationsEnabled
      {
         get
         {
            return _areVariationsEnabled;
         }
         set
         {
            SetNotifyingProperty(() => this.AreVariationsEnabled, ref _areVariationsEnabled, value);
         }
      }


      /// <summary>
      /// Property to control the AddVariationName
      /// </summary>
      public bool IsAddOrRemoveVariationNameAllowed
      {
         // Computed in SetSiteAndCategory. It is true for templates and for listings with no
         // status; for a listing with a status it is true only while the listing is Active and its
         // start time is still in the future.
         get
         {
            return _isAddOrRemoveVariationNameAllowed;
         }
         private set
         {
            SetNotifyingProperty(() => this.IsAddOrRemoveVariationNameAllowed, ref _isAddOrRemoveVariationNameAllowed, value);
         }
      }

      /// <summary>
      /// Grid of variation rows, one per combination. The whole view is replaced when the column
      /// layout changes, and it is set to null when the site or category is reset.
      /// </summary>
      public DataView AvailableVariations
      {
         get
         {
            return _availableVariations;
         }
         private set
         {
            SetNotifyingProperty(() => this.AvailableVariations, ref _availableVariations, value);
         }
      }

      /// <summary>
      /// Variation names in use, in grid order. They are offered as choices for the picture
      /// variation and are read from each row when the item is built.
      /// </summary>
      public MyObservableCollection<string> AvailablePictureVariationNames
      {
         get
         {
            return _availablePictureVariationNames;
         }
         private set
         {
            SetNotifyingProperty(() => this.AvailablePictureVariationNames, ref _availablePictureVariationNames, value);
         }
      }

      /// <summary>
      /// Variation name whose values get their own pictures. Setting it notifies the two properties
      /// derived from it and rebuilds the picture panels, unless a rename is in progress.
      /// </summary>
      public string SelectedPictureVariationName
      {
         get
         {
            return _selectedPictureVariationName;
         }
         set
         {
            SetNotifyingProperty(() => this.SelectedPictureVariationName, ref _selectedPictureVariationName, value);
            OnPropertyChanged("IsPictureVariationSelected");
            OnPropertyChanged("PictureVariationValues");
            HandlePictureVariationNameChanged();
         }
      }

      public bool IsPictureVariationSelected
      {
         get
         {
            return !String.IsNullOrWhiteSpace(SelectedPictureVariationName);
         }
      }

      public MyObservableCollection<string> PictureVariationValues
      {
         get
         {
            // Recomputed from the named specific's CurrentValues on every read. It is null when no
            // name is selected or when no item specific has that name.
            if (String.IsNullOrWhiteSpace(_selectedPictureVariationName))
            {
               return null;
            }
            ItemSpecificsDOType isdo = this.FindItemSpecificsDataObjectByName(_selectedPictureVariationName);
            if (isdo != null)
            {
               return MyObservableCollection<string>.CreateObservableCollection(isdo.CurrentValues);
            }
            return null;
         }
      }


      /// <summary>
      /// Picture panels shown for the selected picture variation, one per value, in the order they
      /// were added.
      /// </summary>
      public MyObservableCollection<ProductPicturesFlatViewModel> PictureVariationValuePicturesObjColl
      {
         get
         {
            return _pictureVariationValuePicturesObjColl;
         }
         private set
         {
            SetNotifyingProperty(() => this.PictureVariationValuePicturesObjColl, ref _pictureVariationValuePicturesObjColl, value);
         }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Resets every collection for a new listing or template row and, when a row is given, loads
      /// its site and category through SetSiteAndCategory. With a null row the editor stays empty.
      /// The finally block asks WPF to requery command availability whether loading returned early,
      /// finished or threw.
      /// </summary>
      public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
      {
         _listingMode = listingMode;
         _isTemplate = isTemplate;
         _drListing = drListing;

         try
         {
            // Set all of the datasources for the ItemSpecifics tab
            _availableItemSpecifics = MyObservableCollection<ItemSpecificsDOType>.CreateObservableCollection();
            _mapOfISDOToCISObject = new Dictionary<ItemSpecificsDOType, CISObject>();
         _mapOfVariationValuePicturesByVariationvalue = new Dictionary<string, ProductPicturesFlatViewModel>();
         this.AvailablePictureVariationNames = MyObservableCollection<string>.CreateObservableCollection();
         this.PictureVariationValuePicturesObjColl = MyObservableCollection<ProductPicturesFlatViewModel>.CreateObservableCollection();
         this.CISGrid = new CISObjectCollection();
            // Stays null until MergeExistingVariations or CreateVariationSet builds a table.
            this.AvailableVariations = null;

            if (drListing == null)
            {
               return;
            }

            // Enum.Parse throws when Site is null or is not a SiteCodeType name.
            this._siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as string);
            this._categoryID = drListing["PrimaryCategoryID"] as string;
            this.SetSiteAndCategory(this._siteCode, this._categoryID);
         }
         finally
         {
            CommandManager.InvalidateRequerySuggested();
         }
      }

      /// <summary>
      /// OnSiteAndCategoryChanged
      /// </summary>
      /// <param name="siteCode"></param>
      /// <param name="categoryID"></param>
      public virtual void SetSiteAndCategory(SiteCodeType siteCode, string categoryID)
      {
         // Returns without doing anything until Initialize has created the collections.
         if (_availableItemSpecifics == null)
         {
            return;
         }

         // Rebuilds everything for a new site or category. In-use specifics that hold values are
         // set aside, all lists are cleared, and the category's specifics and their allowed values
         // are loaded. The kept specifics are then merged back, the listing's stored variations
         // and picture choice are reapplied, and the editors and picture panels are rebuilt last.
         this._siteCode = siteCode;
         this._categoryID = categoryID;

         // Only specifics with at least one value and an in-use flag of true survive a category
         // change. Unset, excluded or empty ones are dropped.
         List<ItemSpecificsDOType> savedItemSpecifics = new List<ItemSpecificsDOType>();
         foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
         {
            if (isdo.CurrentValues.Count == 0)
            {
               continue;
            }
            if (isdo.IsInUseByVariations == true)
            {
               savedItemSpecifics.Add(isdo);
            }
         }
         _availableItemSpecifics.Clear();
         _mapOfISDOToCISObject.Clear();
         _mapOfVariationValuePicturesByVariationvalue.Clear();

         AvailablePictureVariationNames.Clear();
         PictureVariationValuePicturesObjColl.Clear();

         CISGrid.Clear();
         AvailableVariations = null;

         // One connection serves the lookups below; MergePreviouslySaved and
         // MergeExistingVariations pass null to DbManager instead of this connection.
         using (DbConnection dbConnection = DbManager.GetConnection(true))
         {
            this.AreVariationsEnabled = DbManager.IsVariationsEnabled(siteCode, categoryID, dbConnection, null);
            // Returning here leaves the collections cleared and AvailableVariations null, so
            // UpdateItem adds nothing.
            if (!this.AreVariationsEnabled)
            {
               this.Message = new Common.InfoMessageType("The selected category does not support Variations");
               return;
            }

            this.IsAddOrRemoveVariationNameAllowed = true; // default

            MySqlResponseType mySqlResponseType;
            DataTable dataTable = DbManager.GetCategorySpecificsNames(out mySqlResponseType, siteCode, categoryID, dbConnection, null);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
               List<ItemSpecificsDOType> list = DbManager.CreateDOsAsList<ItemSpecificsDOType>(dataTable);

               foreach (ItemSpecificsDOType isdo in list)
               {
                  // Parent and child links between specifics are parsed from the stored name
                  // lists; ProcessItemSpecifics and EnableChildrenControls rely on them.
                  isdo.ExtractSetOfChildren(isdo.ChildrenNames);
                  isdo.ExtractSetOfParents(isdo.ParentNames);
                  isdo.ValuesAvailable = DbManager.GetCategorySpecificsValues(out mySqlResponseType,
                                                                                   siteCode, categoryID,
                                                                                   isdo.Name,
                                                                                   dbConnection,
                                                                                   null).AsDataView();
                  _availableItemSpecifics.Add(isdo);
               }
            }

            // Runs after the category's own specifics are loaded, so saved values join a specific
            // of the same name instead of creating a second one.
            MergePreviouslySaved(savedItemSpecifics);

            if (_drListing != null)
            {
               // Set before the stored variations are merged, so the setter first builds panels
               // from the values present at this point; ProcessVariationPictures rebuilds them at
               // the end.
               SelectedPictureVariationName = _drListing["PictureVariationSpecificName"] as string;
               MergeExistingVariations(_drListing);

               // Example: a listing with status Active and a StartTime one hour ahead in UTC gets
               // true. The same listing after its start, or a listing with any other status, gets
               // false. A template, or a listing with an empty status, keeps true.
               bool isAddOrRemoveVariationNameAllowed = true;
               if (!_isTemplate && _drListing != null)
               {
                  string listingStatus = Convert.ToString(_drListing["ListingStatus"]);
                  if (!String.IsNullOrWhiteSpace(listingStatus))
                  {
                     isAddOrRemoveVariationNameAllowed = false;
                     if (listingStatus.Equals(ListingStatusCodeType.Active.ToString()))
                     {
                        DateTime dtStartTime = Convert.ToDateTime(_drListing["StartTime"]);
                        if (DateTime.UtcNow < dtStartTime)
                        {
                           isAddOrRemoveVariationNameAllowed = true;
                        }
                     }
                  }
               }
               this.IsAddOrRemoveVariationNameAllowed = isAddOrRemoveVariationNameAllowed;
            }

            // Runs after the merges so that the editors are built from the final in-use flags and
            // values.
            ProcessRecommendations(dbConnection, null);

            if (_drListing != null)
            {
               this.ProcessVariationPictures(_drListing, dbConnection, null);
            }
         }
      }

      /// <summary>
      /// Returns null when the value has no picture panel.
      /// </summary>
      internal ProductPicturesViewModel GetProductPicturesViewModel(string pictureVariationValue)
      {
         ProductPicturesFlatViewModel ppvm = null;
         _mapOfVariationValuePicturesByVariationvalue.TryGetValue(pictureVariationValue, out ppvm);
         return ppvm;
      }

      /// <summary>
      /// Rebuilds the picture panels from the stored picture rows. Each row's value gets one 48×48
      /// panel, created the first time the value is seen, and the row's picture is set on it, so
      /// several rows with the same value end up in one panel. Values of the selected picture
      /// variation that have no stored pictures then get empty panels, placed after the loaded
      /// ones.
      /// </summary>
      private void ProcessVariationPictures(DataRow drListing, DbConnection dbConnection, DbTransaction dbTransaction)
      {
         this.PictureVariationValuePicturesObjColl.Clear();
         _mapOfVariationValuePicturesByVariationvalue.Clear();
         DataTable dtVariationPicture = null;
         if (!this._isTemplate)
         {
            // The cast expects ListingID to hold a long; template rows use ListingTemplateID
            // instead.
            dtVariationPicture = DbManager.GetListingVariationPictures((long)drListing["ListingID"], dbConnection, dbTransaction);
         }
         else
         {
            dtVariationPicture = DbManager.GetListingTemplateVariationPictures((long)drListing["ListingTemplateID"], dbConnection, dbTransaction);
         }

         foreach (DataRow dr in dtVariationPicture.Rows)
         {
            string variationSpecificValue = dr["VariationSpecificValue"] as string;
            long pictureID = (long)dr["PictureID"];
            ProductPicturesFlatViewModel ppvm = null;
            if (!this._mapOfVariationValuePicturesByVariationvalue.TryGetValue(variationSpecificValue, out ppvm))
            {
               ppvm = new ProductPicturesFlatViewModel(this);
               // Titles read as "name: value", for example "Color: Red".
               ppvm.ViewTitle = this._selectedPictureVariationName + ": " + variationSpecificValue;
               ppvm.PictureHeight = 48;
               ppvm.PictureWidth = 48;
               ppvm.IsDisplayCloseButtonVisible = false;
               ppvm.AreViewInstructionsVisible = false;

               this._mapOfVariationValuePicturesByVariationvalue.Add(variationSpecificValue, ppvm);
               this.PictureVariationValuePicturesObjColl.Add(ppvm);
            }
            ppvm.SetPictureByID(pictureID, -1);
         }

         ItemSpecificsDOType isdo = this.FindItemSpecificsDataObjectByName(this.SelectedPictureVariationName);
         if (isdo != null)
         {
            foreach (string s in isdo.CurrentValues)
            {
               if (!this._mapOfVariationValuePicturesByVariationvalue.ContainsKey(s))
               {
                  ProductPicturesFlatViewModel ppvm = new ProductPicturesFlatViewModel(this);
                  ppvm.ViewTitle = this._selectedPictureVariationName + ": " + s;
                  ppvm.PictureHeight = 48;
                  ppvm.PictureWidth = 48;
                  ppvm.IsDisplayCloseButtonVisible = false;
                  ppvm.AreViewInstructionsVisible = false;

                  this._mapOfVariationValuePicturesByVariationvalue.Add(s, ppvm);
                  this.PictureVariationValuePicturesObjColl.Add(ppvm);
               }

            }
         }
      }

      /// <summary>
      /// Sends the whole list of item specifics to subscribers of the refresh event. The flag is
      /// set only around SendMessage, so calls that arrive while the message is being sent return
      /// at once.
      /// </summary>
      private void FireRefreshItemSpecificsViewEvent()
      {
         if (this.updatingItemSpecificsView == true)
         {
            return;
         }

         this.updatingItemSpecificsView = true;

         LogManagerType.LogDebug(LogManager, "Invoked FireRefreshItemSpecificsViewEvent(), _inItemSpecificsRenderingMode: false");

         RefreshItemSpecificsViewEventObj<ItemSpecificsDOType> obj = new RefreshItemSpecificsViewEventObj<ItemSpecificsDOType>(this._availableItemSpecifics.AsList());
         EventBus<RefreshItemSpecificsViewEventObj<ItemSpecificsDOType>>.Instance.SendMessage(this, obj);

         this.updatingItemSpecificsView = false;
      }

      /// <summary>
      /// Discards every picture panel and builds a fresh, empty one for each value of the newly
      /// selected name, so pictures chosen under the previous name are not carried over. A blank
      /// name leaves no panels.
      /// </summary>
      private void HandlePictureVariationNameChanged()
      {
         // RenameVariation sets this flag so that renaming keeps the existing panels.
         if (_renamingVariationName)
         {
            return;
         }

         PictureVariationValuePicturesObjColl.Clear();
         _mapOfVariationValuePicturesByVariationvalue.Clear();

         if (String.IsNullOrWhiteSpace(SelectedPictureVariationName))
         {
            return;
         }

         if (PictureVariationValues != null)
         {
            foreach (string s in PictureVariationValues)
            {
               ProductPicturesFlatViewModel ppvm = new ProductPicturesFlatViewModel(this);
               ppvm.ViewTitle = SelectedPictureVariationName + ": " + s;
               ppvm.PictureHeight = 48;
               ppvm.PictureWidth = 48;
               ppvm.IsDisplayCloseButtonVisible = false;
               ppvm.AreViewInstructionsVisible = false;

               _mapOfVariationValuePicturesByVariationvalue.Add(s, ppvm);
               PictureVariationValuePicturesObjColl.Add(ppvm);

            }
         }
      }

      /// <summary>
      /// Updates the panels in place when the selected name's values change: missing values get new
      /// panels, panels whose value is gone are removed, and existing panels keep their pictures.
      /// With no selection or no values, all panels are cleared. Example: panels for Red and Blue
      /// with values now Red and Green leave Red untouched, add Green and remove Blue.
      /// </summary>
      private void HandlePictureVariationValuesChanged()
      {
         if (String.IsNullOrWhiteSpace(SelectedPictureVariationName)
            || PictureVariationValues.Count == 0)
         {
            PictureVariationValuePicturesObjColl.Clear();
            _mapOfVariationValuePicturesByVariationvalue.Clear();
         }
         else
         {
            foreach (string s in PictureVariationValues)
            {
               if (_mapOfVariationValuePicturesByVariationvalue.ContainsKey(s))
               {
                  continue;
               }
               ProductPicturesFlatViewModel ppvm = new ProductPicturesFlatViewModel(this);
               ppvm.ViewTitle = SelectedPictureVariationName + ": " + s;
               ppvm.PictureHeight = 48;
               ppvm.PictureWidth = 48;
               ppvm.IsDisplayCloseButtonVisible = false;
               ppvm.AreViewInstructionsVisible = false;

               _mapOfVariationValuePicturesByVariationvalue.Add(s, ppvm);
               PictureVariationValuePicturesObjColl.Add(ppvm);
            }

            // Stale keys are collected first because removing entries while enumerating the
            // dictionary's Keys would throw.
            List<string> valuesToBeDeleted = new List<string>();
            foreach (string s in _mapOfVariationValuePicturesByVariationvalue.Keys)
            {
               bool found = false;
               foreach (string s1 in PictureVariationValues)
               {
                  if (s.Equals(s1))
                  {
                     found = true;
                     break;
                  }
               }
               if (!found)
               {
                  valuesToBeDeleted.Add(s);
               }
            }

            foreach (string s in valuesToBeDeleted)
            {
               ProductPicturesFlatViewModel ppvm = _mapOfVariationValuePicturesByVariationvalue[s];
               PictureVariationValuePicturesObjColl.Remove(ppvm);
               _mapOfVariationValuePicturesByVariationvalue.Remove(s);
            }
         }
      }

      /// <summary>
      /// Carries the values chosen under the previous category into the newly loaded specifics, one
      /// saved specific at a time.
      /// </summary>
      private void MergePreviouslySaved(List<ItemSpecificsDOType> savedItemSpecifics)
      {
         foreach (ItemSpecificsDOType savedisdo in savedItemSpecifics)
         {
            this.MergePreviouslySaved(savedisdo);
         }
      }

      /// <summary>
      /// Finds the specific by name in the new category or, when it is missing there, adds a
      /// user-created free-text one whose allowed values are read from the database. It then copies
      /// the in-use flag and appends each saved value not already present, keeping the saved order.
      /// Example: existing values [Red] and saved values [Blue, Red] give [Red, Blue].
      /// </summary>
      private void MergePreviouslySaved(ItemSpecificsDOType savedisdo)
      {
         ItemSpecificsDOType isdo = this.FindItemSpecificsDataObjectByName(savedisdo.Name);
         if (isdo == null)
         {
            isdo = new ItemSpecificsDOType();
            isdo.SiteID = this._siteCode;
            isdo.CategoryID = this._categoryID;
            isdo.Name = savedisdo.Name;
            isdo.MinValues = 1;
            isdo.MaxValues = 0;
            isdo.SelectionMode = SelectionModeCodeType.FreeText.ToString();
            isdo.IsUserCreated = true;

            MySqlResponseType mySqlResponseType;
            isdo.ValuesAvailable = DbManager.GetCategorySpecificsValues(out mySqlResponseType, this._siteCode, this._categoryID, isdo.Name, null, null).AsDataView();
            _availableItemSpecifics.Add(isdo);
         }
         isdo.IsInUseByVariations = savedisdo.IsInUseByVariations;
         foreach (string s in savedisdo.CurrentValues)
         {
            bool found = false;
            foreach (string s1 in isdo.CurrentValues)
            {
               if (s1.Equals(s))
               {
                  found = true;
                  break;
               }
            }
            if (!found)
            {
               isdo.CurrentValues.Add(s);
            }
         }
      }

      /// <summary>
      /// Reads the child specific's values allowed for one parent name and value;
      /// PopulateWithApplicableChildValues binds the result.
      /// </summary>
      private DataTable GetChildCISValues(SiteCodeType siteCode, string categoryID, string parentName, string parentValue)
      {
         return DbManager.GetChildCISValues(siteCode, categoryID, parentName, parentValue, null, null);
      }

      /// <summary>
      /// Loads the stored variation rows of the listing or template and rebuilds the grid from
      /// them. The names come from the first row only. Each name gets a specific, created as
      /// user-created free text when the category lacks it; its values are reset and refilled from
      /// the stored selections. The table layout is built, every stored row is copied in, and
      /// CreateVariationSet(true) removes loaded rows that match no current combination.
      /// </summary>
      private void MergeExistingVariations(DataRow drListing)
      {
         DataTable dtVariations = null;
         // These variations can be either for Listing Or ListingTemplate
         if (!this._isTemplate)
         {
            dtVariations = DbManager.GetListingVariations((long)drListing["ListingID"], null, null);
         }
         else
         {
            dtVariations = DbManager.GetListingTemplateVariations((long)drListing["ListingTemplateID"], null, null);
         }
         // With no stored rows the grid is left as it is, which is null after a reset.
         if (dtVariations == null
            || dtVariations.Rows.Count == 0)
         {
            return;
         }

         this.AvailablePictureVariationNames = MyObservableCollection<string>.CreateObservableCollection(ExtractVariationNamesInUse(dtVariations.Rows[0]));
         foreach (string s in this.AvailablePictureVariationNames)
         {
            ItemSpecificsDOType isdo = this.FindItemSpecificsDataObjectByName(s);
            if (isdo == null)
            {
               isdo = new ItemSpecificsDOType(_siteCode, _categoryID);
               this._availableItemSpecifics.Add(isdo);
               isdo.Name = s;
               isdo.MinValues = 1;
               isdo.MaxValues = 0;
               isdo.SelectionMode = SelectionModeCodeType.FreeText.ToString();
               isdo.VariationSpecifics = VariationSpecificsRuleCodeType.Enabled.ToString();
               isdo.IsUserCreated = true;
               // In SQL a comparison with NULL matches no row, so this yields an empty table with
               // the schema of category values, ready to receive user-created values.
               string whereClause = "SiteID = NULL";
               DataTable dt = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, whereClause, null, null);
               isdo.ValuesAvailable = dt.AsDataView();
            }
            // Values are cleared here and then rebuilt from SelectedValuesForEachVariationName
            // first and from the rows after that, so their order follows the stored selections.
            isdo.CurrentValues = MyObservableCollection<string>.CreateObservableCollection();
            isdo.IsInUseByVariations = true;

         }

         // Set currently selected values
         this.SetCurrentlySelectedValues(drListing);

         // When a WPF Application exists, grid work is run on its dispatcher at Send priority.
         // Without one, the same code runs on the calling thread and a debug line is logged. Every
         // XOnUIThread pair in this class follows this pattern.
         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.AvailableVariations = CreateVariationsTableStructure().AsDataView();
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "MergeExistingVariations() -> System.Windows.Application.Current is null");
            this.AvailableVariations = CreateVariationsTableStructure().AsDataView();
         }
         foreach (DataRow dr in dtVariations.Rows)
         {
            this.BuildVariationsRow(dr);
         }

         // With true, combinations that have no loaded row are added already flagged and are
         // removed in the same pass. So only loaded rows that match a current combination are
         // kept, and loaded rows whose values fall outside the current values are removed as well.
         this.CreateVariationSet(true);
      }

      /// <summary>
      /// Parses SelectedValuesForEachVariationName, which holds one line per name in the form
      /// "Name?|?value1;|;value2". For example, "Color?|?Red;|;Blue" adds Red and Blue to Color.
      /// Lines that do not split into exactly a name part and a values part are skipped, as are
      /// names with no specific, and values are appended without checking for duplicates.
      /// </summary>
      private void SetCurrentlySelectedValues(DataRow drListing)
      {
         if (drListing == null)
         {
            return;
         }
         string selectedValuesForEachVariationName = drListing["SelectedValuesForEachVariationName"] as string;

         if (String.IsNullOrWhiteSpace(selectedValuesForEachVariationName))
         {
            return;
         }

         string[] setOfVariationNamesValues = selectedValuesForEachVariationName.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
         foreach (string varNameValues in setOfVariationNamesValues)
         {
            string[] nameAndValues = varNameValues.Split(new string[] { "?|?" }, StringSplitOptions.RemoveEmptyEntries);
            if (nameAndValues != null
               && nameAndValues.Length == 2)
            {
               string name = nameAndValues[0];
               string[] values = nameAndValues[1].Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);
               ItemSpecificsDOType isdo = FindItemSpecificsDataObjectByName(name);
               if (isdo != null)
               {
                  foreach (string value in values)
                  {
                     isdo.CurrentValues.Add(value);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Copies one stored variation row into the grid, on the dispatcher thread when one exists.
      /// </summary>
      private void BuildVariationsRow(DataRow drListingVariation)
      {
         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.BuildVariationsRowOnUIThread(drListingVariation);
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "BuildVariationsRow() -> System.Windows.Application.Current is null");
            this.BuildVariationsRowOnUIThread(drListingVariation);
         }
      }

      /// <summary>
      /// Adds one grid row from a stored variation. Its VariationSpecifics pairs fill the name
      /// columns; each value is added to the specific's CurrentValues if new, and to its
      /// ValuesAvailable if no row there holds it. The stored prices, quantities and codes fill the
      /// other columns, and a stored row with no parsable pairs is skipped.
      /// </summary>
      private void BuildVariationsRowOnUIThread(DataRow drListingVariation)
      {
         Dictionary<string, string> dictionaryOfNamesAndValues = ExtractVariationNamesAndValues(drListingVariation);
         if (dictionaryOfNamesAndValues.Count == 0)
         {
            return;
         }

         DataRowView drvNew = AvailableVariations.AddNew();
         foreach (string varName in dictionaryOfNamesAndValues.Keys)
         {
            string varValue = dictionaryOfNamesAndValues[varName];
            drvNew[varName] = varValue;

            // Expects a specific for every name in the row; MergeExistingVariations created one
            // for each name of the first row.
            ItemSpecificsDOType isdo = FindItemSpecificsDataObjectByName(varName);


            if (!isdo.CurrentValues.Contains(varValue))
            {
               isdo.CurrentValues.Add(varValue);
               if (isdo.IsUserCreated)
               {
                  DataRowView drvNewValuesAvailable = isdo.ValuesAvailable.AddNew();
                  drvNewValuesAvailable["SiteID"] = isdo.SiteID.ToString();
                  drvNewValuesAvailable["CategoryID"] = isdo.CategoryID;
                  drvNewValuesAvailable["Name"] = varName;
                  drvNewValuesAvailable["Value"] = varValue;
                  drvNewValuesAvailable["IsUserCreated"] = true;
                  drvNewValuesAvailable.EndEdit();
               }
            }

            // Checked separately from CurrentValues, so a value that is already selected but
            // missing from the allowed list is still added there.
            bool newValueFoundInIsdoValuesAvailable = false;
            foreach (DataRowView drvIsdo in isdo.ValuesAvailable)
            {
               if ((drvIsdo["Value"] as string) == varValue)
               {
                  newValueFoundInIsdoValuesAvailable = true;
                  break;
               }
            }

            if (!newValueFoundInIsdoValuesAvailable)
            {
               DataRowView drvNewValuesAvailable = isdo.ValuesAvailable.AddNew();
               drvNewValuesAvailable["SiteID"] = isdo.SiteID.ToString();
               drvNewValuesAvailable["CategoryID"] = isdo.CategoryID;
               drvNewValuesAvailable["Name"] = varName;
               drvNewValuesAvailable["Value"] = varValue;
               drvNewValuesAvailable["IsUserCreated"] = true;

               drvNewValuesAvailable.EndEdit();
            }
         }

         int quantity = 0;
         int quantitySold = 0;
         if (drListingVariation[COLNM_QUANTITY] != DBNull.Value)
         {
            quantity = Convert.ToInt32(drListingVariation[COLNM_QUANTITY]);
         }
         if (!_isTemplate)
         {// Quantity column is hidden when IsTemplate
            if (drListingVariation[COLNM_QUNATITY_SOLD] != DBNull.Value)
            {
               quantitySold = Convert.ToInt32(drListingVariation[COLNM_QUNATITY_SOLD]);
            }
         }
         drvNew[COLNM_SKU] = drListingVariation[COLNM_SKU] as string;
         // A missing or non-decimal StartPrice becomes DBNull rather than 0.
         drvNew[COLNM_PRICE] = (drListingVariation["StartPrice"] as decimal?) == null ? DBNull.Value : (object)(drListingVariation["StartPrice"] as decimal?).Value;
         // The grid shows the quantity that remains: 10 stored with 3 sold shows 7, and
         // QuantitySold shows 3. For templates the sold count stays 0, so the full stored quantity
         // shows.
         drvNew[COLNM_QUANTITY] = quantity - quantitySold;
         drvNew[COLNM_QUNATITY_SOLD] = quantitySold;
         drvNew[COLNM_UNITCOST] = (drListingVariation[COLNM_UNITCOST] as decimal?) == null ? DBNull.Value : (object)(drListingVariation[COLNM_UNITCOST] as decimal?).Value;
         drvNew[COLNM_UNITS_AVAILABLE] = (drListingVariation[COLNM_UNITS_AVAILABLE] as int?) == null ? DBNull.Value : (object)(drListingVariation[COLNM_UNITS_AVAILABLE] as int?).Value;
         drvNew[COLNM_EAN] = drListingVariation[COLNM_EAN] as string;
         drvNew[COLNM_ISBN] = drListingVariation[COLNM_ISBN] as string;
         drvNew[COLNM_UPC] = drListingVariation[COLNM_UPC] as string;
         drvNew.EndEdit();
      }

      /// <summary>
      /// Builds an empty grid table: Thumbnail, one read-only text column per in-use name in
      /// _availableItemSpecifics order, then SKU, Price, Quantity, QuantitySold, UnitCost,
      /// UnitsAvailable, EAN, ISBN, UPC and Comments. That is 11 columns besides the names, a count
      /// that ExtractVariationNamesInUseFromVariationsTable and DoesVariationRowExist subtract.
      /// With no in-use names the table has no columns at all.
      /// </summary>
      private DataTable CreateVariationsTableStructure()
      {
         List<string> names = new List<string>();
         foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
         {
            if (isdo.IsInUseByVariations == true)
            {
               names.Add(isdo.Name);
            }
         }
         DataTable dtReturn = new DataTable();
         if (names.Count == 0)
         {
            return dtReturn;
         }

         DataColumn dcThumbnail = new DataColumn(COLNM_THUMBNAIL, typeof(string));
         dtReturn.Columns.Add(dcThumbnail);
         foreach (string name in names)
         {
            DataColumn dcVariation = new DataColumn(name, typeof(string));
            dcVariation.ReadOnly = true;
            dtReturn.Columns.Add(dcVariation);
         }
         DataColumn dcSKU = new DataColumn(COLNM_SKU, typeof(string));
         dtReturn.Columns.Add(dcSKU);
         DataColumn dcPrice = new DataColumn(COLNM_PRICE, typeof(decimal));
         dtReturn.Columns.Add(dcPrice);
         DataColumn dcQuantity = new DataColumn(COLNM_QUANTITY, typeof(int));
         dtReturn.Columns.Add(dcQuantity);
         DataColumn dcQuantitySold = new DataColumn(COLNM_QUNATITY_SOLD, typeof(int));
         dcQuantitySold.ReadOnly = true;
         dtReturn.Columns.Add(dcQuantitySold);
         DataColumn dcUnitCost = new DataColumn(COLNM_UNITCOST, typeof(decimal));
         dtReturn.Columns.Add(dcUnitCost);
         DataColumn dcUnitsAvailable = new DataColumn(COLNM_UNITS_AVAILABLE, typeof(int));
         dtReturn.Columns.Add(dcUnitsAvailable);
         DataColumn dcEAN = new DataColumn(COLNM_EAN, typeof(string));
         dtReturn.Columns.Add(dcEAN);
         DataColumn dcISBN = new DataColumn(COLNM_ISBN, typeof(string));
         dtReturn.Columns.Add(dcISBN);
         DataColumn dcUPC = new DataColumn(COLNM_UPC, typeof(string));
         dtReturn.Columns.Add(dcUPC);
         DataColumn dcComments = new DataColumn(COLNM_COMMENTS, typeof(string));
         dcComments.ReadOnly = true;
         dtReturn.Columns.Add(dcComments);

         return dtReturn;
      }

      /// <summary>
      /// Splits VariationSpecifics such as "Color=Red||Size=M" into {Color: Red, Size: M}. A pair
      /// that does not split on "=" into exactly two non-empty parts is dropped, and a name that
      /// appears twice makes Dictionary.Add throw.
      /// </summary>
      private Dictionary<string, string> ExtractVariationNamesAndValues(DataRow drListingVariation)
      {
         string variationSpecifics = drListingVariation["VariationSpecifics"] as string;
         string[] setOfNameValues = variationSpecifics.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

         Dictionary<string, string> returnDictionaryOfNamesAndValues = new Dictionary<string, string>();
         foreach (string s in setOfNameValues)
         {
            string[] parts = s.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts != null
               && parts.Length == 2)
            {
               returnDictionaryOfNamesAndValues.Add(parts[0], parts[1]);
            }
         }
         return returnDictionaryOfNamesAndValues;
      }

      /// <summary>
      /// Makes the grid hold exactly one row per combination of the in-use values. If the grid's
      /// name columns no longer match the in-use names as a set, or nothing is in use, the picture
      /// names are resynced and an empty table with the new layout replaces the grid. The product
      /// of the values is then formed in column order. Every row is flagged, rows that match a
      /// combination are unflagged, missing combinations are added, and flagged rows are deleted.
      /// </summary>
      private void CreateVariationSet(bool markAsDeleted = false)
      {
         // Find the difference between available and current and reset
         List<string> currentNames = this.ExtractVariationNamesInUseFromVariationsTable();
         List<string> previousNames = new List<string>();
         foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
         {
            if (isdo.IsInUseByVariations == true)
            {
               previousNames.Add(isdo.Name);
            }
         }

         // The layout is kept only when both lists have the same count and every grid name is in
         // use; their order is not compared. Example: grid [Color, Size] with [Size, Color] in use
         // keeps the table, but [Color] against [Color, Size] rebuilds it and drops all rows.
         bool logicError = true;
         if ((currentNames.Count == previousNames.Count))
         {
            logicError = false;
            foreach (string currentName in currentNames)
            {
               bool foundMatch = false;
               foreach (string previousName in previousNames)
               {
                  if (currentName.Equals(previousName))
                  {
                     foundMatch = true;
                     break;
                  }
               }
               if (!foundMatch)
               {
                  logicError = true;
                  break;
               }
            }
         }

         if (logicError
            || previousNames.Count == 0)
         {
            foreach (string previousName in previousNames)
            {
               if (!this.AvailablePictureVariationNames.Contains(previousName))
               {
                  this.AvailablePictureVariationNames.Add(previousName);
               }
            }
            foreach (string itemInUse in this.AvailablePictureVariationNames.ToList())
            {
               if (!previousNames.Contains(itemInUse))
               {
                  this.AvailablePictureVariationNames.Remove(itemInUse);
               }
            }

            if (Application.Current != null)
            {
               Application.Current.Dispatcher.Invoke(new Action(() =>
               {
                  this.AvailableVariations = CreateVariationsTableStructure().AsDataView();
               }), System.Windows.Threading.DispatcherPriority.Send);
            }
            else
            {
               LogManagerType.LogDebug(LogManager, "CreateVariationSet() (1) -> System.Windows.Application.Current is null");
               this.AvailableVariations = CreateVariationsTableStructure().AsDataView();
            }
         }


         // Process values
         List<string> emptyList = null;
         // Walks the name columns from the one after Thumbnail up to SKU, each one multiplying the
         // combinations. Color [Red, Blue] followed by Size [S, M] gives Red;|;S, Red;|;M,
         // Blue;|;S and Blue;|;M. A name with no values makes the product empty, so every row ends
         // up deleted.
         foreach (DataColumn dataColumn in AvailableVariations.Table.Columns)
         {
            string columnName = dataColumn.ColumnName;
            if (columnName.Equals(VariationsViewModel.COLNM_THUMBNAIL))
            {
               continue;
            }
            if (columnName.Equals(VariationsViewModel.COLNM_SKU))
            {
               break;
            }
            ItemSpecificsDOType isdo = this.FindItemSpecificsDataObjectByName(columnName);
            if (emptyList == null)
            {
               emptyList = isdo.CurrentValues.AsList();
            }
            else
            {
               emptyList = this.MultiplyListValues(emptyList, isdo.CurrentValues.AsList());
            }
         }
         // With no name columns, emptyList stays null and the rows are left alone.
         if (emptyList != null)
         {
            this.AddDeletedColumnAndMarkAllRowsAsDeleted();
            foreach (string s in emptyList)
            {
               string[] variationValues = s.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);
               // The key joins the values with "||", giving for example Red||S, the same form
               // DoesVariationRowExist builds from a row.
               string rowID = this.GenerateRowID(variationValues);
               DataRowView drv = this.DoesVariationRowExist(rowID);
               if (drv != null)
               {
                  drv[IS_DELETED] = false;
               }
               else
               {
                  if (Application.Current != null)
                  {
                     Application.Current.Dispatcher.Invoke(new Action(() =>
                     {
                        this.AddVariationRow(variationValues, markAsDeleted);
                     }), System.Windows.Threading.DispatcherPriority.Send);
                  }
                  else
                  {
                     LogManagerType.LogDebug(LogManager, "CreateVariationSet() (2) -> System.Windows.Application.Current is null");
                     this.AddVariationRow(variationValues, markAsDeleted);
                  }
               }
            }
            this.RemoveDeletedColumnAndDeleteRows();
         }


         // Raise PropertyChanged
         OnPropertyChanged("AvailablePictureVariationNames");
         OnPropertyChanged("AvailableVariations");
         OnPropertyChanged("IsAnyVariationSelected");
      }

      /// <summary>
      /// Fills the name columns from index 1 (index 0 is Thumbnail) in the order of
      /// variationValues, which CreateVariationSet built from the same column order. A new row
      /// starts with no SKU, the default price, zero quantities and the given deleted flag, plus a
      /// note in Comments when it is flagged.
      /// </summary>
      private void AddVariationRow(string[] variationValues, bool markAsDeleted = false)
      {
         int startColIndex = 1;// For Listing Thumnail
         StringBuilder rowID = new StringBuilder();
         DataRowView drNewVariation = null;
         drNewVariation = this.AvailableVariations.AddNew();
         foreach (string variationValue in variationValues)
         {
            string columnName = drNewVariation.Row.Table.Columns[startColIndex].ColumnName;
            if (startColIndex > 1)
            {
               rowID.Append("||");
            }
            rowID.Append(variationValue);
            drNewVariation[startColIndex++] = variationValue;
         }
         drNewVariation[COLNM_SKU] = null;
         drNewVariation[COLNM_PRICE] = DefaultVariationPrice == null ? 0 : DefaultVariationPrice.Value;
         drNewVariation[COLNM_QUANTITY] = 0;
         drNewVariation[COLNM_QUNATITY_SOLD] = 0;
         drNewVariation[IS_DELETED] = markAsDeleted;
         if (markAsDeleted)
         {
            drNewVariation[COLNM_COMMENTS] = "You currently do not sell this combination";
         }
         drNewVariation.EndEdit();
      }

      /// <summary>
      /// Reads the name columns from the layout. With two names the table has 13 columns, 13 − 11 =
      /// 2, so columns 1 and 2 are returned. This holds only while the temporary IsDeleted column
      /// is absent, and an empty table gives an empty list.
      /// </summary>
      private List<string> ExtractVariationNamesInUseFromVariationsTable()
      {
         List<string> currentNames = new List<string>();
         if (AvailableVariations != null
            && AvailableVariations.Table.Columns.Count > 0)
         {
            int max = AvailableVariations.Table.Columns.Count - 11;// 10 std cols plus the thumbnail
            for (int i = 0; i < max; i++)
            {
               currentNames.Add(AvailableVariations.Table.Columns[i + 1].ColumnName);
            }
         }
         return currentNames;
      }

      private void RemoveDeletedColumnAndDeleteRows()
      {
         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.RemoveDeletedColumnAndDeleteRowsOnUIThread();
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "RemoveDeletedColumnAndDeleteRows() -> System.Windows.Application.Current is null");
            this.RemoveDeletedColumnAndDeleteRowsOnUIThread();
         }
      }

      /// <summary>
      /// Deletes every row flagged in IsDeleted and then drops that column, restoring the fixed
      /// layout. Rows are gathered before any is deleted so that the view is not changed while it
      /// is being enumerated.
      /// </summary>
      private void RemoveDeletedColumnAndDeleteRowsOnUIThread()
      {
         List<DataRowView> drvsToDelete = new List<DataRowView>();
         foreach (DataRowView drv in AvailableVariations)
         {
            if (drv[IS_DELETED] != DBNull.Value
               && (drv[IS_DELETED] as Nullable<Boolean>).Value)
            {
               drvsToDelete.Add(drv);
            }
         }
         foreach (DataRowView drvCurrent in drvsToDelete)
         {
            // Deleting the collected row view directly crashes the grid, so the row is deleted by its index
            int index = ((IList)AvailableVariations).IndexOf(drvCurrent);
            // A row no longer found in the view is skipped.
            if (index < 0)
            {
               continue;
            }
            AvailableVariations[index].Delete();
         }
         AvailableVariations.Table.Columns.Remove(AvailableVariations.Table.Columns[IS_DELETED]);
      }

      private void AddDeletedColumnAndMarkAllRowsAsDeleted()
      {
         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.AddDeletedColumnAndMarkAllRowsAsDeletedOnUIThread();
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "AddDeletedColumnAndMarkAllRowsAsDeleted() -> System.Windows.Application.Current is null");
            this.AddDeletedColumnAndMarkAllRowsAsDeletedOnUIThread();
         }
      }

      /// <summary>
      /// Starts a reconciliation pass by flagging every existing row; CreateVariationSet clears the
      /// flag on the rows it keeps.
      /// </summary>
      private void AddDeletedColumnAndMarkAllRowsAsDeletedOnUIThread()
      {
         DataColumn dcIsDeleted = new DataColumn(IS_DELETED, typeof(bool));
         AvailableVariations.Table.Columns.Add(dcIsDeleted);
         foreach (DataRowView drv in AvailableVariations)
         {
            drv[IS_DELETED] = true;
         }
      }


      /// <summary>
      /// Finds the row whose name-column values, joined with "||", equal rowID, and returns null
      /// when the grid is empty or nothing matches. This holds only while IsDeleted exists: with
      /// two names the table has 14 columns, and 14 − 12 = 2 name columns are read.
      /// </summary>
      private DataRowView DoesVariationRowExist(string rowID)
      {
         if (AvailableVariations == null
            || AvailableVariations.Count == 0)
         {
            return null;
         }
         DataRowView drvFound = null;
         foreach (DataRowView drv in AvailableVariations)
         {
            string rowName = string.Empty;
            int max = AvailableVariations.Table.Columns.Count - 12;
            for (int i = 0; i < max; i++)
            {
               if (i > 0)
               {
                  rowName += "||";
               }
               rowName += drv[(i + 1)] as string;// 0 = Thumbnail
            }
            if (rowName.Equals(rowID))
            {
               drvFound = drv;
               break;
            }
         }
         return drvFound;
      }

      /// <summary>
      /// Joins the values with "||": [Red, S] gives "Red||S", a single value gives itself, and an
      /// empty array gives an empty string.
      /// </summary>
      private string GenerateRowID(string[] variationValues)
      {
         bool firstTime = true;
         string rowID = string.Empty;
         foreach (string variationValue in variationValues)
         {
            if (firstTime)
            {
               firstTime = false;
            }
            else
            {
               rowID += "||";
            }
            rowID += variationValue;
         }
         return rowID;
      }

      /// <summary>
      /// Returns every pairing of list1 with list2 joined by ";|;", with list1 as the outer loop:
      /// [Red, Blue] × [S] gives Red;|;S and Blue;|;S. The result has as many entries as the two
      /// counts multiplied, so an empty list on either side gives an empty result.
      /// </summary>
      private List<string> MultiplyListValues(List<string> list1, List<string> list2)
      {
         List<string> sumList = new List<string>();
         foreach (string s1 in list1)
         {
            foreach (string s2 in list2)
            {
               StringBuilder sb = new StringBuilder();
               sb.Append(s1);
               sb.Append(";|;");
               sb.Append(s2);
               sumList.Add(sb.ToString());
            }
         }
         return sumList;
      }


      /// <summary>
      /// Clears every in-use specific first, so CreateVariationSet then sees no names in use and
      /// replaces the grid with an empty table.
      /// </summary>
      private void ClearAllVariations()
      {
         this.ClearAllValues();
         this.CreateVariationSet();
      }

      /// <summary>
      /// Reconciles the grid with the current values without changing them.
      /// </summary>
      private void CreateOrUpdateVariations()
      {
         this.CreateVariationSet();
      }

      private void AddVariation()
      {
      }

      /// <summary>
      /// Resets all variation choices. On the dispatcher, in-use specifics become unset with no
      /// values. Then the picture names and the selected name are cleared, which empties the
      /// picture panels, the editors are rebuilt and the item specifics view is told to refresh.
      /// </summary>
      private void ClearAllValues()
      {
         LogManagerType.LogDebug(LogManager, "Invoked ClearAllValues(), _inItemSpecificsRenderingMode: false");

         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.ClearAllValuesOnUIThread();
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "ClearAllValues() -> System.Windows.Application.Current is null");
            this.ClearAllValuesOnUIThread();
         }

         this.AvailablePictureVariationNames.Clear();
         this.SelectedPictureVariationName = string.Empty;


         this.ProcessRecommendations(null, null);
         this.FireRefreshItemSpecificsViewEvent();
      }

      private void ClearAllValuesOnUIThread()
      {
         foreach (ItemSpecificsDOType isdo in this._availableItemSpecifics)
         {
            // Excluded (false) specifics keep their flag and values; only in-use ones are reset.
            if (!isdo.IsInUseByVariations.HasValue)
            {
               continue;
            }
            if (isdo.IsInUseByVariations.Value)
            {
               isdo.IsInUseByVariations = null;
               isdo.CurrentValues.Clear();
            }
         }
      }

      /// <summary>
      /// Finds the given specific by reference and sends it down the same path as an empty
      /// selection, so SetValues marks it unset and the grid and panels follow.
      /// </summary>
      internal void ClearItemSpecific(ItemSpecificsDOType isdoToClear)
      {
         foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
         {
            if (isdo != isdoToClear)
            {
               continue;
            }
            // Reset the ICollection but don't directly delete the ICollection
            // The listview is already bound to the this ICollection so
            // replacing it with another collection will kill the data binding
            // but we want to retain the ability of the users to followup on the delete
            // with an undo i.e. the previously selected values are temporarily remembered
            this.SetValuesUsedForItemSpecific(isdo, new List<DataRowView>(), string.Empty);
            break;
         }
      }

      /// <summary>
      /// Applies a new value list to a specific and spreads the change. Non-empty values set the
      /// flag to true, while an empty list turns any set flag, true or false, into null. The
      /// picture names follow: a newly used name is added and selected if it is the only one, a
      /// listed name still in use refreshes the panels when it is the picture name, and a name no
      /// longer used is removed. The grid is reconciled last, and the item specifics view refreshes
      /// only when the flag changed.
      /// </summary>
      private void SetValues(ItemSpecificsDOType isdo, List<string> values)
      {
         LogManagerType.LogDebug(LogManager, "Invoked SetValues(), isdo.Name: " + isdo.Name + ", _inItemSpecificsRenderingMode: false");

         isdo.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(values);

         bool raisePropertyChanged = false;

         if (isdo.CurrentValues != null
            && isdo.CurrentValues.Count > 0)
         {
            if (isdo.IsInUseByVariations != true)
            {
               isdo.IsInUseByVariations = true;
               raisePropertyChanged = true;
            }
         }
         else
         {
            if (isdo.IsInUseByVariations.HasValue)
            {
               isdo.IsInUseByVariations = null;
               this.RemoveValue(isdo);
               raisePropertyChanged = true;
            }
         }

         bool found = false;
         foreach (string s in this.AvailablePictureVariationNames)
         {
            if (s.Equals(isdo.Name))
            {
               found = true;
               break;
            }
         }
         if (!found)
         {
            if (isdo.IsInUseByVariations == true)
            {
               this.AvailablePictureVariationNames.Add(isdo.Name);
               if (this.AvailablePictureVariationNames.Count == 1)
               {
                  this.SelectedPictureVariationName = isdo.Name;
               }
            }
         }
         else
         {
            if (isdo.IsInUseByVariations == true)
            {
               if (isdo.Name.Equals(this._selectedPictureVariationName))
               {
                  this.HandlePictureVariationValuesChanged();
               }
            }
            else
            {
               this.AvailablePictureVariationNames.Remove(isdo.Name);
               if (isdo.Name.Equals(this._selectedPictureVariationName))
               {
                  // Assigned to the field directly, so the setter's notifications and panel reset
                  // do not run here.
                  this._selectedPictureVariationName = string.Empty;
               }
            }
         }
         this.CreateVariationSet();
         if (raisePropertyChanged)
         {
            this.FireRefreshItemSpecificsViewEvent();
         }
      }

      private void RemoveValue(ItemSpecificsDOType isdo)
      {
      }

      /// <summary>
      /// Copies the editor into item: Variations.VariationSpecificsSet, the variation rows with
      /// renames and deletions, and, unless NoPicturesRequired, the picture sets. A row with no
      /// SKU, no positive quantity and no positive price counts as blank and is ignored.
      /// errorMessage stays null unless a picture upload fails.
      /// </summary>
      internal void UpdateItem(ItemType item, ListingModesEnum listingMode, out AbstractMessageType errorMessage, bool NoPicturesRequired = false)
      {
         errorMessage = null;
         if (!AreVariationsEnabled
            || AvailableVariations == null)
         {
            return;
         }

         // Collects "Name_Value" for every counted row, for example "Color_Red", so that panels
         // whose value no counted row uses can be dropped below.
         HashSet<string> varNameValues = new HashSet<string>();
         bool isSelectedPictureVariationNameFound = false;
         foreach (DataRowView drv in AvailableVariations)
         {
            string sku = drv[COLNM_SKU] as string;
            int? quantity = drv[COLNM_QUANTITY] as int?;
            decimal? price = drv[COLNM_PRICE] as decimal?;
            if (String.IsNullOrWhiteSpace(sku))
            {
               if (!quantity.HasValue
                  || quantity.Value <= 0)
               {
                  if (!price.HasValue
                     || price.Value <= 0.0M)
                  {
                     continue;
                  }
               }
            }
            foreach (string s in AvailablePictureVariationNames)
            {
               if (!isSelectedPictureVariationNameFound
                  && !string.IsNullOrWhiteSpace(this.SelectedPictureVariationName))
               {
                  if (SelectedPictureVariationName.Equals(s))
                  {
                     isSelectedPictureVariationNameFound = true;
                  }
               }
               string value = drv[s] as string;
               varNameValues.Add(s + "_" + value);
            }
         }
         // If the picture name is not one of the names in use, or no row counts at all, the
         // selection is cleared, which also clears the panels. Otherwise panels for values that no
         // counted row uses are removed from the map.
         if (!isSelectedPictureVariationNameFound
            && !string.IsNullOrWhiteSpace(this.SelectedPictureVariationName))
         {
            this.SelectedPictureVariationName = null;
         }
         else
         {
            HashSet<string> pictureValuesToDelete = new HashSet<string>();
            foreach (string value in this._mapOfVariationValuePicturesByVariationvalue.Keys)
            {
               if (!varNameValues.Contains(this.SelectedPictureVariationName + "_" + value))
               {
                  pictureValuesToDelete.Add(value);
               }
            }
            // Only the map loses these entries, so UpdateVariationPictures and SetThumbnailColumn
            // no longer find their values.
            foreach (string value in pictureValuesToDelete)
            {
               this._mapOfVariationValuePicturesByVariationvalue.Remove(value);
            }
         }

         this.UpdateVariationSpecificsSet(item);
         this.UpdateVariationsData(item);

         if (!NoPicturesRequired)
         {
            this.UpdateVariationPictures(item, out errorMessage);
         }
      }

      /// <summary>
      /// Lists each in-use specific with its values in CurrentValues order. Specifics with no
      /// values, or whose only value is blank, are left out, and Variations is created only when at
      /// least one list exists.
      /// </summary>
      private void UpdateVariationSpecificsSet(ItemType item)
      {
         List<NameValueListType> listNameValueListTypes = new List<NameValueListType>();
         foreach (ItemSpecificsDOType isdo in this._availableItemSpecifics)
         {
            if (!isdo.IsInUseByVariations.HasValue)
            {
               continue;
            }
            if (!isdo.IsInUseByVariations.Value)
            {
               continue;
            }
            if (isdo.CurrentValues == null
               || isdo.CurrentValues.Count == 0)
            {
               continue;
            }
            NameValueListType nvlt = new NameValueListType();
            nvlt.Name = isdo.Name;
            nvlt.Value = isdo.CurrentValues.ToArray();
            if (nvlt.Value.Length == 1)
            {
               if (String.IsNullOrWhiteSpace(nvlt.Value[0]))
               {
                  continue;
               }
            }
            listNameValueListTypes.Add(nvlt);
         }
         if (listNameValueListTypes.Count > 0)
         {
            if (item.Variations == null)
            {
               item.Variations = new VariationsType();
            }
            item.Variations.VariationSpecificsSet = listNameValueListTypes.ToArray();
         }
      }

      /// <summary>
      /// Fills Variations with a ModifyNameList for renamed specifics, one VariationType per
      /// counted row, and one Delete variation for each key in setOfRowIDsToDelete that no counted
      /// row recreates.
      /// </summary>
      private void UpdateVariationsData(ItemType item)
      {
         if (item.Variations == null)
         {
            item.Variations = new VariationsType();
         }
         List<ModifyNameType> modifyNameTypes = new List<ModifyNameType>();
         foreach (ItemSpecificsDOType isdo in this._availableItemSpecifics)
         {
            if (!string.IsNullOrWhiteSpace(isdo.OldName))
            {
               ModifyNameType mnt = new ModifyNameType();
               mnt.Name = isdo.OldName;
               mnt.NewName = isdo.Name;
               modifyNameTypes.Add(mnt);
            }
         }
         if (modifyNameTypes.Count > 0)
         {
            item.Variations.ModifyNameList = modifyNameTypes.ToArray();
         }

         List<VariationType> vts = new List<VariationType>();
         HashSet<string> setOfRowIDs = new HashSet<string>();
         foreach (DataRowView drv in AvailableVariations)
         {
            string sku = drv[COLNM_SKU] as string;
            int? quantity = drv[COLNM_QUANTITY] as int?;
            decimal? price = drv[COLNM_PRICE] as decimal?;
            if (String.IsNullOrWhiteSpace(sku))
            {
               if (!quantity.HasValue
                  || quantity.Value <= 0)
               {
                  if (!price.HasValue
                     || price.Value <= 0.0M)
                  {
                     continue;
                  }
               }
            }
            VariationType vt = new VariationType();
            // The quantity sent is the grid's Quantity column as shown; empty cells send 0 for
            // both quantity and price.
            vt.Quantity = (drv[COLNM_QUANTITY] as int?) == null ? 0 : (drv[COLNM_QUANTITY] as int?).Value;
            vt.QuantitySpecified = true;
            vt.SKU = (drv[COLNM_SKU] as string);
            vt.StartPrice = new AmountType();
            vt.StartPrice.Value = (drv[COLNM_PRICE] as decimal?) == null ? 0.0D : (double)(drv[COLNM_PRICE] as decimal?).Value;

            vt.StartPrice.currencyID = item.Currency;
            // Only set UnitCost when a unit cost is given
            if (drv[COLNM_UNITCOST] != DBNull.Value)
            {
               vt.UnitCost = new AmountType();
               vt.UnitCost.Value = Convert.ToDouble(drv[COLNM_UNITCOST]);
               vt.UnitCost.currencyID = item.Currency;
            }

            if (drv[COLNM_UNITS_AVAILABLE] != DBNull.Value)
            {
               vt.UnitsAvailable = Convert.ToInt32(drv[COLNM_UNITS_AVAILABLE]);
               vt.UnitsAvailableSpecified = true;
            }

            string ean = (drv[COLNM_EAN] as string);
            string isbn = (drv[COLNM_ISBN] as string);
            string upc = (drv[COLNM_UPC] as string);

            vt.VariationProductListingDetails = new VariationProductListingDetailsType();
            vt.VariationProductListingDetails.EAN = ean;
            vt.VariationProductListingDetails.ISBN = isbn;
            vt.VariationProductListingDetails.UPC = upc;

            List<NameValueListType> listVarNameVarValues = new List<NameValueListType>();
            List<string> setOfRowIDVariationValues = new List<string>();
            // The specifics sent come from the names in AvailablePictureVariationNames, while the
            // row key below comes from the grid's name columns.
            foreach (string s in AvailablePictureVariationNames)
            {
               NameValueListType nvlt = new NameValueListType();
               nvlt.Name = s;
               nvlt.Value = new string[] { drv[s] as string };
               listVarNameVarValues.Add(nvlt);
            }
            foreach (DataColumn dc in AvailableVariations.Table.Columns)
            {
               if (dc.ColumnName.Equals(VariationsViewModel.COLNM_THUMBNAIL))
               {
                  continue;
               }
               if (dc.ColumnName.Equals(VariationsViewModel.COLNM_SKU))
               {
                  break;
               }
               setOfRowIDVariationValues.Add(Convert.ToString(drv[dc.ColumnName]));
            }
            // Uses the same "||" key form that DeleteVariationRow records, so a deleted
            // combination the user adds again is recognised and not deleted.
            string variationRowID = GenerateRowID(setOfRowIDVariationValues.ToArray());
            setOfRowIDs.Add(variationRowID);

            vt.VariationSpecifics = listVarNameVarValues.ToArray();
            vts.Add(vt);
         }
         foreach (string rowID in this.setOfRowIDsToDelete)
         {
            if (setOfRowIDs.Contains(rowID))
            {
               // We are creating this combination again so discard it from the setOfRowIDsToDelete
               continue;
            }
            VariationType vt = new VariationType();
            vt.Delete = true;
            List<NameValueListType> listVarNameVarValues = new List<NameValueListType>();
            // The key is split back into values and paired with the grid's name columns in order,
            // stopping at SKU or when the values run out. Example: "Red||S" with columns Color and
            // Size gives Color=Red and Size=S.
            string[] variationValues = rowID.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            int index = 0;
            for (int i = 0; i < this.AvailableVariations.Table.Columns.Count; i++)
            {
               if (AvailableVariations.Table.Columns[i].ColumnName.Equals(VariationsViewModel.COLNM_THUMBNAIL))
               {
                  continue;
               }
               if (AvailableVariations.Table.Columns[i].ColumnName.Equals(VariationsViewModel.COLNM_SKU))
               {
                  break;
               }

               if (index >= variationValues.Length)
               {
                  break;
               }
               NameValueListType nvlt = new NameValueListType();
               nvlt.Name = AvailableVariations.Table.Columns[i].ColumnName;
               nvlt.Value = new string[] { variationValues[index] };
               listVarNameVarValues.Add(nvlt);
               index++;
            }

            vt.VariationSpecifics = listVarNameVarValues.ToArray();
            vts.Add(vt);
         }
         item.Variations.Variation = vts.ToArray();
      }

      /// <summary>
      /// Uploads the pictures for each value of the selected picture variation, in CurrentValues
      /// order, and records one picture set per value that has pictures. The first value with a
      /// failed upload stops the loop and returns with errorMessage set and no picture sets
      /// attached. When no value has pictures, Variations.Pictures is set to null.
      /// </summary>
      private void UpdateVariationPictures(ItemType item, out AbstractMessageType errorMessage)
      {
         errorMessage = null;
         if (this._mapOfVariationValuePicturesByVariationvalue.Count == 0)
         {
            return;
         }
         // Reads the default seller account and, when one exists, creates an API manager from its
         // token and user ID.
         DataTable dataTable = DbManager.GetDefaultSellerAccount(null, null);
         string UserId = null;
         string UserAuthToken = null;
         eBayAPIManager.eBayAPIManagerType ebayAPIManagerType = ApiManager;
         if (dataTable != null && dataTable.Rows.Count > 0)
         {
            UserId = (dataTable.Rows[0]["UserID"] as string);
            UserAuthToken = (dataTable.Rows[0]["eBayAuthToken"] as string);
            ebayAPIManagerType = ApiManager.CreateInstanceWithAuthToken(UserAuthToken, UserId);
         }


         if (item.Variations == null)
         {
            item.Variations = new VariationsType();
         }
         if (item.Variations.Pictures == null)
         {
            // Only the first picture slot is used, and it is replaced on every call.
            item.Variations.Pictures = new PicturesType[1];
         }

         item.Variations.Pictures[0] = new PicturesType();
         item.Variations.Pictures[0].VariationSpecificName = this.SelectedPictureVariationName;

         ItemSpecificsDOType isdo = this.FindItemSpecificsDataObjectByName(this.SelectedPictureVariationName);

         List<VariationSpecificPictureSetType> variationSpecificPictureSetTypes = new List<VariationSpecificPictureSetType>();
         Dictionary<string, string> alreadyUploadedGlobalDictionary = new Dictionary<string, string>();
         // When the owner is a CreateListingViewModel, its product pictures are indexed by local
         // path to uploaded path, skipping deleted rows and paths already seen.
         if (this.Owner is CreateListingViewModel)
         {
            CreateListingViewModel chvm = this.Owner as CreateListingViewModel;
            DataTable inHouseImages = chvm.ProductEditorViewModelObj.ProductPicturesViewModelObj.GetPictures();

            if (inHouseImages != null
               && inHouseImages.Rows.Count > 0)
            {
               foreach (DataRow dr in inHouseImages.Rows)
               {
                  if (dr.RowState == DataRowState.Deleted)
                  {
                     continue;
                  }
                  if (!alreadyUploadedGlobalDictionary.ContainsKey(dr["LocalPath"] as string))
                  {
                     alreadyUploadedGlobalDictionary.Add(dr["LocalPath"] as string, dr["UploadedPath"] as string);
                  }
               }
            }
         }
         foreach (string variationSpecificValue in isdo.CurrentValues)
         {
            if (errorMessage != null)
            {
               break;
            }
            ProductPicturesFlatViewModel ppvmd = null;
            if (!this._mapOfVariationValuePicturesByVariationvalue.TryGetValue(variationSpecificValue, out ppvmd))
            {
               continue;
            }

            DataTable dtPictures = ppvmd.GetPictures();
            if (dtPictures == null
               || dtPictures.Rows.Count == 0)
            {
               continue;
            }
            List<string> setOfUploadedPaths = new List<string>();
            Dictionary<long, string> dictionaryOfPictureIDAndErrors = null;
            dictionaryOfPictureIDAndErrors = BLManager.UploadPictures(dtPictures, this.Owner, false);
            if (dictionaryOfPictureIDAndErrors != null
               && dictionaryOfPictureIDAndErrors.Count > 0)
            {
               // The message gives the number of pictures whose upload failed.
               errorMessage = new ErrorMessageType(String.Format("{0} pictures could not be uploadd. Please retry the operation again.", dictionaryOfPictureIDAndErrors.Count));
            }
            else
            {
               foreach (DataRow dr in dtPictures.Rows)
               {
                  setOfUploadedPaths.Add(dr["UploadedPath"] as string);
               }
            }

            if (errorMessage != null)
            {
               break;
            }
            VariationSpecificPictureSetType vsst = new VariationSpecificPictureSetType();
            vsst.VariationSpecificValue = variationSpecificValue;
            vsst.PictureURL = setOfUploadedPaths.ToArray();
            variationSpecificPictureSetTypes.Add(vsst);
         }
         if (errorMessage != null)
         {
            return;
         }
         if (variationSpecificPictureSetTypes.Count > 0)
         {
            item.Variations.Pictures[0].VariationSpecificPictureSet = variationSpecificPictureSetTypes.ToArray();
         }
         else
         {
            item.Variations.Pictures = null;
         }
      }

      /// <summary>
      /// Rebuilds CISGrid and the editor map from _availableItemSpecifics on the dispatcher. The
      /// flag makes any call made during the rebuild return at once.
      /// </summary>
      private void ProcessRecommendations(DbConnection dbConnection, DbTransaction dbTransaction)
      {
         if (this.InProcessingRecommendations == true)
         {
            return;
         }

         LogManagerType.LogDebug(LogManager, "Invoked ProcessRecommendations(), _inItemSpecificsRenderingMode: false");

         this.InProcessingRecommendations = true;

         CISGrid.Clear();
         _mapOfISDOToCISObject.Clear();

         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.ProcessRecommendationsOnUIThread(dbConnection, dbTransaction);
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "ProcessRecommendations() -> System.Windows.Application.Current is null");
            this.ProcessRecommendationsOnUIThread(dbConnection, dbTransaction);
         }

         this.InProcessingRecommendations = false;
      }

      /// <summary>
      /// Starts from every specific that is not explicitly excluded; children are skipped here and
      /// added under their parents.
      /// </summary>
      private void ProcessRecommendationsOnUIThread(DbConnection dbConnection, DbTransaction dbTransaction)
      {
         // Process all the remaining ITEMSPECIFICS
         foreach (ItemSpecificsDOType isdo in _availableItemSpecifics)
         {
            if (isdo.IsInUseByVariations.HasValue
               && !(isdo.IsInUseByVariations.Value))
            {
               continue;
            }
            this.ProcessItemSpecifics(CISGrid, isdo, true, dbConnection, dbTransaction);
         }
      }

      /// <summary>
      /// Adds an editor for one specific and then recurses into its children with ignoreIfChild
      /// false, so they follow their parent in the grid. A specific is skipped if it is a child and
      /// ignoreIfChild is true, is excluded, has a VariationSpecifics rule that is set and not
      /// Enabled, has no allowed values, or already has an editor by name. A non-template listing
      /// with a status also skips specifics with no values, unless it is Active and not yet
      /// started.
      /// </summary>
      private void ProcessItemSpecifics(CISObjectCollection CISGrid, ItemSpecificsDOType isdo, bool ignoreIfChild, DbConnection dbConnection, DbTransaction dbTransaction)
      {
         LogManagerType.LogDebug(LogManager, "Invoked ProcessItemSpecifics(), _inItemSpecificsRenderingMode: false, isdo.Name: " + isdo.Name);

         if (ignoreIfChild
            && isdo.Parents.Count > 0)
         {
            return;
         }

         if (isdo.IsInUseByVariations.HasValue
            && (!isdo.IsInUseByVariations.Value))
         {
            return;
         }

         if (!String.IsNullOrWhiteSpace(isdo.VariationSpecifics)
            && isdo.VariationSpecifics != VariationSpecificsRuleCodeType.Enabled.ToString())
         {
            return;
         }

         if (isdo.ValuesAvailable == null)
         {
            return;
         }

         // Example: on an ended listing a specific without values gets no editor, so no new
         // variation name can be started there; specifics that already hold values still get one.
         bool createCISObject = true;
         if (!this._isTemplate
              && this._drListing != null
                 && isdo.CurrentValues != null
                    && isdo.CurrentValues.Count == 0)
         {
            string listingStatus = Convert.ToString(this._drListing["ListingStatus"]);
            if (!String.IsNullOrWhiteSpace(listingStatus))
            {
               createCISObject = false;
               if (listingStatus.Equals(ListingStatusCodeType.Active.ToString()))
               {
                  DateTime dtStartTime = Convert.ToDateTime(this._drListing["StartTime"]);
                  if (DateTime.UtcNow < dtStartTime)
                  {
                     createCISObject = true;
                  }
               }
            }
         }
         if (!createCISObject)
         {
            return;
         }
         LogManagerType.LogDebug(LogManager, "ProcessItemSpecifics() creating CISObject..., _inItemSpecificsRenderingMode: false, isdo.Name: " + isdo.Name);

         // Duplicates are detected by name rather than by instance.
         bool found = false;
         foreach (ItemSpecificsDOType isdo1 in this._mapOfISDOToCISObject.Keys)
         {
            if (isdo1.Name.Equals(isdo.Name))
            {
               found = true;
               break;
            }
         }
         if (found)
         {
            return;
         }

         CISObject cISObject = new CISObject(isdo, this as VariationsViewModel);

         CISGrid.Add(cISObject);
         this._mapOfISDOToCISObject.Add(isdo, cISObject);

         // Renaming existing values is not allowed when revising a listing
         if (!this._isTemplate && this._listingMode == Main.Helper.ListingModesEnum.Revise)
         {
            (cISObject.EditControlObj as CISListBox).AllowRenameValueVisibility = Visibility.Collapsed.ToString();
         }

         if (isdo.Children != null)
         {
            foreach (string childName in isdo.Children)
            {
               ItemSpecificsDOType isdoChild = this.FindItemSpecificsDataObjectByName(childName);
               this.ProcessItemSpecifics(CISGrid, isdoChild, false, dbConnection, dbTransaction);
            }
         }
      }

      /// <summary>
      /// Turns a list selection plus typed text into the specific's values: the typed text first,
      /// then each selected row's Value once, in selection order. Example: text "Teal" with Red and
      /// Teal selected gives [Teal, Red]. After SetValues, each selected row enables and fills the
      /// specific's children, the picture panels refresh if this is the picture name, and the
      /// editors are rebuilt.
      /// </summary>
      private void SetValuesUsedForItemSpecific(ItemSpecificsDOType isdo, IList selectedItems, string userEnteredText)
      {
         LogManagerType.LogDebug(LogManager, "Invoked SetValuesUsedForItemSpecific(), isdo.Name: " + isdo.Name + ", userEnteredText: " + userEnteredText + ", _inItemSpecificsRenderingMode: false");

         List<string> mergeAvailableValues = new List<string>();
         if (!String.IsNullOrWhiteSpace(userEnteredText))
         {
            mergeAvailableValues.Add(userEnteredText);
         }
         if (selectedItems != null
            && selectedItems.Count > 0)
         {
            foreach (DataRowView drv in selectedItems)
            {
               if (drv != null)
               {
                  string eachDrvValue = drv["Value"] as string;
                  if (!mergeAvailableValues.Contains(eachDrvValue))
                  {
                     mergeAvailableValues.Add(drv["Value"] as string);
                  }
               }
            }
         }

         this.SetValues(isdo, mergeAvailableValues);

         if (selectedItems != null)
         {
            foreach (DataRowView drv in selectedItems)
            {
               if (drv != null)
               {
                  DataRow drItemSpecValue = drv.Row;
                  if (isdo.Children.Count > 0)
                  {
                     this.EnableChildrenControls(isdo, drItemSpecValue);
                  }
               }
            }
         }

         if (!string.IsNullOrWhiteSpace(this.SelectedPictureVariationName)
            && this.SelectedPictureVariationName.Equals(isdo.Name))
         {
            this.HandlePictureVariationValuesChanged();
         }

         OnPropertyChanged("CISGrid");
         this.ProcessRecommendations(null, null);
      }

      internal void OnListBoxSelectionChanged(ItemSpecificsDOType isdo, IList selectedItems)
      {
         LogManagerType.LogDebug(LogManager, "Invoked OnListBoxSelectionChanged(), isdo.Name: " + isdo.Name + ", _inItemSpecificsRenderingMode: false");

         this.SetValuesUsedForItemSpecific(isdo, selectedItems, null);
      }

      /// <summary>
      /// Enables each child's editor and fills it with the values allowed for the chosen parent
      /// value. Every child needs an editor in _mapOfISDOToCISObject, which ProcessItemSpecifics
      /// creates as it recurses; otherwise the indexer throws KeyNotFoundException.
      /// </summary>
      private void EnableChildrenControls(ItemSpecificsDOType parentItemSpecificsDO, DataRow drParentItemSpecificsValue)
      {
         foreach (string childName in parentItemSpecificsDO.Children)
         {
            ItemSpecificsDOType childIsdo = FindItemSpecificsDataObjectByName(childName);
            CISObject childCISObject = _mapOfISDOToCISObject[childIsdo];
            CISEditControl childCntrl = childCISObject.EditControlObj as CISEditControl;
            childCntrl.IsEnabled = true;
            PopulateWithApplicableChildValues(childIsdo, parentItemSpecificsDO, drParentItemSpecificsValue);
         }
      }

      /// <summary>
      /// Binds the child's combo box or list box to the values allowed for the parent's Name and
      /// Value, displaying the Value column; other control types are left unchanged.
      /// </summary>
      private void PopulateWithApplicableChildValues(ItemSpecificsDOType childItemSpecificsDO, ItemSpecificsDOType parentItemSpecificsDO, DataRow drParentItemSpecificsValue)
      {
         DataTable dtRecommendationTable = this.GetChildCISValues(childItemSpecificsDO.SiteID, childItemSpecificsDO.CategoryID, drParentItemSpecificsValue["Name"] as string, drParentItemSpecificsValue["Value"] as string);
         CISObject childCISObject = _mapOfISDOToCISObject[childItemSpecificsDO];
         CISEditControl childCntrl = childCISObject.EditControlObj as CISEditControl;
         if (childCntrl is CISComboBox)
         {
            CISComboBox childCISComboBox = childCntrl as CISComboBox;
            childCISComboBox.ItemsSource = dtRecommendationTable.AsDataView();
            childCISComboBox.DisplayMemberPath = "Value";
         }
         else if (childCntrl is CISListBox)
         {
            CISListBox childCISListBox = childCntrl as CISListBox;
            childCISListBox.ItemsSource = dtRecommendationTable.AsDataView();
            childCISListBox.DisplayMemberPath = "Value";
         }
      }

      /// <summary>
      /// Applies in-use flags coming from the item specifics side, matched by name; specifics
      /// unknown here are ignored. With onlyForThoseInUse, only an explicit false is copied, so a
      /// specific taken there is excluded here. Otherwise a flag is copied only when the local one
      /// is not true, so nothing in use here is switched off. The editors are rebuilt when anything
      /// changed.
      /// </summary>
      internal void UpdateItemSpecificsInUseByItemSpecifics(List<ItemSpecificsDOType> itemSpecificsISDOs, bool onlyForThoseInUse)
      {
         LogManagerType.LogDebug(LogManager, "Invoked UpdateItemSpecificsInUseByItemSpecifics(), _inItemSpecificsRenderingMode: false");

         bool raisePropertyChanged = false;
         foreach (ItemSpecificsDOType isdo in itemSpecificsISDOs)
         {
            ItemSpecificsDOType isdoFound = this.FindItemSpecificsDataObjectByName(isdo.Name);
            if (isdoFound != null)// There is no Variations.VariationsSpecificsSet available in the listing so isdoFound will be null
            {
               if (onlyForThoseInUse)
               {
                  if (isdo.IsInUseByVariations != null
                     && !isdo.IsInUseByVariations.Value)
                  {
                     if (isdoFound.IsInUseByVariations != isdo.IsInUseByVariations)
                     {
                        isdoFound.IsInUseByVariations = isdo.IsInUseByVariations;
                        raisePropertyChanged = true;
                     }
                  }
               }
               else
               {
                  if (isdoFound.IsInUseByVariations != true
                     && isdoFound.IsInUseByVariations != isdo.IsInUseByVariations)
                  {
                     isdoFound.IsInUseByVariations = isdo.IsInUseByVariations;
                     raisePropertyChanged = true;
                  }
               }
            }
         }
         if (raisePropertyChanged)
         {
            this.ProcessRecommendations(null, null);
         }
      }

      /// <summary>
      /// Searches by name, case-sensitively and in list order, on the dispatcher thread;
      /// Dispatcher.Invoke runs the delegate directly when already on that thread. It returns the
      /// first match or null.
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
            LogManagerType.LogDebug(LogManager, "FindItemSpecificsDataObjectByName() -> System.Windows.Application.Current is null");
            returnisdo = this.FindItemSpecificsDataObjectByNameOnUIThread(itemSpecificName);
         }
         return returnisdo;
      }

      private ItemSpecificsDOType FindItemSpecificsDataObjectByNameOnUIThread(string itemSpecificName)
      {
         ItemSpecificsDOType isdo = null;
         foreach (ItemSpecificsDOType isdoTemp in this._availableItemSpecifics)
         {
            if (isdoTemp.Name.Equals(itemSpecificName))
            {
               isdo = isdoTemp;
               break;
            }
         }
         return isdo;
      }


      /// <summary>
      /// Returns the name part of each "Name=Value" pair in order, so "Color=Red||Size=M" gives
      /// [Color, Size].
      /// </summary>
      protected List<string> ExtractVariationNamesInUse(DataRow drListingVariation)
      {
         string variationSpecifics = drListingVariation["VariationSpecifics"] as string;
         string[] namesAndValues = variationSpecifics.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

         List<string> setOfNames = new List<string>();
         foreach (string nameAndValue in namesAndValues)
         {
            string[] parts = nameAndValue.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
            setOfNames.Add(parts[0]);
         }
         return setOfNames;
      }

      #endregion

      /// <summary>
      /// Returns the live collection itself, so changes made by callers are seen here.
      /// </summary>
      internal MyObservableCollection<ItemSpecificsDOType> GetAvailableItemSpecifics()
      {
         return _availableItemSpecifics;
      }

      /// <summary>
      /// Marks the specific in use and adds the value to its allowed values (on the dispatcher) and
      /// to CurrentValues. It then reconciles the grid, which also adds the name to the picture
      /// names when the layout changes, and refreshes the panels if this is the picture name. The
      /// value is added even if it is already present.
      /// </summary>
      internal void AddVariationValue(ItemSpecificsDOType isdo, String valueToAdd)
      {
         LogManagerType.LogDebug(LogManager, "Invoked AddVariationValue(), isdo.Name: " + isdo.Name + ", valueToAdd: " + valueToAdd + ", _inItemSpecificsRenderingMode: false");

         isdo.IsInUseByVariations = true;
         if (Application.Current != null)
         {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
               this.AddVariationValueOnUIThread(isdo, valueToAdd);
            }), System.Windows.Threading.DispatcherPriority.Send);
         }
         else
         {
            LogManagerType.LogDebug(LogManager, "AddVariationValue() -> System.Windows.Application.Current is null");
            this.AddVariationValueOnUIThread(isdo, valueToAdd);
         }
         isdo.CurrentValues.Add(valueToAdd);
         CreateVariationSet();

         if (this.SelectedPictureVariationName == isdo.Name)
         {
            this.HandlePictureVariationValuesChanged();
         }
      }

      /// <summary>
      /// Adds a user-created row to ValuesAvailable so the value can be picked again in the editor.
      /// </summary>
      private void AddVariationValueOnUIThread(ItemSpecificsDOType isdo, String valueToAdd)
      {
         DataRowView drvNewValuesAvailable = null;
         drvNewValuesAvailable = isdo.ValuesAvailable.AddNew();
         drvNewValuesAvailable["SiteID"] = isdo.SiteID.ToString();
         drvNewValuesAvailable["CategoryID"] = isdo.CategoryID;
         drvNewValuesAvailable["Name"] = isdo.Name;
         drvNewValuesAvailable["Value"] = valueToAdd;
         drvNewValuesAvailable["IsUserCreated"] = true;

         drvNewValuesAvailable.EndEdit();
      }

      /// <summary>
      /// Creates a user-created free-text name that is in use but has no values. Its allowed-values
      /// view starts empty and it gets an editor, but the grid is not reconciled until values are
      /// added.
      /// </summary>
      internal void AddVariationName(String variationNameToAdd)
      {
         ItemSpecificsDOType isdo = new ItemSpecificsDOType();
         isdo.SiteID = this._siteCode;
         isdo.CategoryID = this._categoryID;
         isdo.Name = variationNameToAdd;
         isdo.MinValues = 0;
         isdo.MaxValues = 0;
         isdo.SelectionMode = SelectionModeCodeType.FreeText.ToString();
         isdo.ValueType = ValueTypeCodeType.Text.ToString();

         isdo.IsUserCreated = true;
         isdo.IsInUseByVariations = true;
         // _isUserCreated is valid only when SiteID is null, SiteID is null makes the GetCategorySpecificsValues to not fetch anything
         string whereClause = "SiteID = NULL";
         DataTable dt = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, whereClause, null, null);
         isdo.ValuesAvailable = dt.AsDataView();

         this._availableItemSpecifics.Add(isdo);

         ProcessItemSpecifics(CISGrid, isdo, true, null, null);
      }

      /// <summary>
      /// Renames a variation name everywhere it is shown: the grid column, the picture-name list,
      /// the selected picture name and panel titles, and the editor's label. _renamingVariationName
      /// stays true for the whole method, so reselecting the renamed picture name keeps the panels.
      /// </summary>
      internal void RenameVariation(ItemSpecificsDOType isdo, String newName)
      {
         if (isdo == null)
         {
            return;
         }
         this._renamingVariationName = true;
         try
         {
            string previousSelectedVariationName = this.SelectedPictureVariationName;
            // The steps below find the old name through isdo.previousName after this call.
            isdo.Rename(newName);

            foreach (DataColumn dc in this.AvailableVariations.Table.Columns)
            {
               if (dc.ColumnName.Equals(isdo.previousName))
               {
                  dc.ColumnName = newName;
                  break;
               }
            }

            // A new view over the same table is assigned so that bindings see the renamed column;
            // the rows are kept.
            this.AvailableVariations = this.AvailableVariations.Table.AsDataView();

            for (int i = 0; i < this.AvailablePictureVariationNames.Count; i++)
            {
               string s = this.AvailablePictureVariationNames[i];
               if (s.Equals(isdo.previousName))
               {
                  // Replaced in place so that the list keeps its order.
                  this.AvailablePictureVariationNames[i] = newName;
                  break;
               }
            }
            if (!String.IsNullOrWhiteSpace(previousSelectedVariationName))
            {
               if (previousSelectedVariationName.Equals(isdo.previousName))
               {
                  this.SelectedPictureVariationName = newName;
                  foreach (string s in isdo.CurrentValues)
                  {
                     if (this._mapOfVariationValuePicturesByVariationvalue.ContainsKey(s))
                     {
                        ProductPicturesFlatViewModel ppvm = this._mapOfVariationValuePicturesByVariationvalue[s];
                        ppvm.ViewTitle = newName + ": " + s;
                     }
                  }
               }
            }
            CISLabel cOILabel = new CISLabel();
            foreach (CISObject cISObject in this.CISGrid)
            {
               // Labels may carry a " (*)" suffix; the replacement label shows only the new name,
               // without the suffix.
               if (cISObject.LabelObj.Content.Equals(isdo.previousName)
                  || cISObject.LabelObj.Content.Equals(isdo.previousName + " (*)"))
               {
                  cOILabel.Content = newName;
                  cOILabel.Foreground = cISObject.LabelObj.Foreground;
                  cOILabel.Margin = cISObject.LabelObj.Margin;
                  cOILabel.MaxValues = cISObject.LabelObj.MaxValues;
                  cOILabel.MinValues = cISObject.LabelObj.MinValues;
                  cOILabel.Tag = cISObject.Tag;
                  cISObject.LabelObj = cOILabel;
                  break;
               }
            }
         }
         finally
         {
            this._renamingVariationName = false;
         }
      }

      /// <summary>
      /// Applies the old-to-new value renames in isdo.mapOfNewValueByOldValue to the allowed
      /// values, CurrentValues, picture panels, the editor's list and the grid cells. Example:
      /// {Red: Crimson} turns Red into Crimson in each of these and re-keys Red's panel as Crimson,
      /// keeping its pictures. In the allowed values and CurrentValues only the first match
      /// changes, while every grid cell holding the old value changes.
      /// </summary>
      internal void EditVariationValues(ItemSpecificsDOType isdo)
      {
         foreach (string s in isdo.mapOfNewValueByOldValue.Keys)
         {
            foreach (DataRowView drv in isdo.ValuesAvailable)
            {
               if ((drv["Value"] as string).Equals(s))
               {
                  drv["Value"] = isdo.mapOfNewValueByOldValue[s];
                  break;
               }
            }
            for (int i = 0; i < isdo.CurrentValues.Count; i++)
            {
               string val = isdo.CurrentValues[i];
               if (val.Equals(s))
               {
                  isdo.CurrentValues[i] = isdo.mapOfNewValueByOldValue[s];
                  break;
               }
            }
            if (this._mapOfVariationValuePicturesByVariationvalue.ContainsKey(s))
            {
               ProductPicturesFlatViewModel ppvm = this._mapOfVariationValuePicturesByVariationvalue[s];
               ppvm.ViewTitle = this._selectedPictureVariationName + ": " + isdo.mapOfNewValueByOldValue[s];

               // Added under the new key before the old key is removed; if the new value is
               // already a key, Add throws before anything is removed.
               this._mapOfVariationValuePicturesByVariationvalue.Add(isdo.mapOfNewValueByOldValue[s], ppvm);
               this._mapOfVariationValuePicturesByVariationvalue.Remove(s);
            }
         }
         foreach (CISObject cISObject in this.CISGrid)
         {
            if (cISObject.LabelObj.Content.Equals(isdo.Name)
               || cISObject.LabelObj.Content.Equals(isdo.Name + " (*)"))
            {
               CISListBox cOIListBox = cISObject.EditControlObj as CISListBox;
               cOIListBox.ItemsSource = isdo.ValuesAvailable;
               break;
            }
         }

         // ReadOnly must be set to false otherwise editing the grid loses editing back to original value
         // without this because we're not editing the TextBlock directly
         bool orignialReadOnly = this.AvailableVariations.Table.Columns[isdo.Name].ReadOnly;
         this.AvailableVariations.Table.Columns[isdo.Name].ReadOnly = false;
         foreach (DataRowView drv in AvailableVariations)
         {
            string variationValue = drv[isdo.Name] as string;
            if (isdo.mapOfNewValueByOldValue.ContainsKey(variationValue))
            {
               drv[isdo.Name] = isdo.mapOfNewValueByOldValue[variationValue];
            }
         }
         this.AvailableVariations.Table.Columns[isdo.Name].ReadOnly = orignialReadOnly;
      }


      /// <summary>
      /// Records the row's combination key, such as "Red||S", for deletion on the next UpdateItem;
      /// the row itself is not removed here.
      /// </summary>
      internal void DeleteVariationRow(DataRowView drv)
      {
         // Find the columns which need to be considered
         List<string> list = new List<string>();
         for (int i = 0; i < drv.Row.Table.Columns.Count; i++)
         {
            if (drv.Row.Table.Columns[i].ColumnName.Equals(VariationsViewModel.COLNM_THUMBNAIL))
            {
               continue;
            }
            if (drv.Row.Table.Columns[i].ColumnName.Equals(VariationsViewModel.COLNM_SKU))
            {
               break;
            }
            list.Add(Convert.ToString(drv[i]));
         }
         string rowAsString = GenerateRowID(list.ToArray());
         if (!this.setOfRowIDsToDelete.Contains(rowAsString))
         {
            this.setOfRowIDsToDelete.Add(rowAsString);
         }
      }

      /// <summary>
      /// Moves the current selections one up in the list, as well as the collection from which the current selections are being made.
      /// </summary>
      /// <param name="isdo"></param>
      internal void MoveSelectedValueUp(ItemSpecificsDOType isdo, string selectedValue)
      {
         List<String> reorderedValues = new List<String>(isdo.CurrentValues);
         int indexOfSelectedValue = reorderedValues.IndexOf(selectedValue);

         // The first value, or a value not in the list, leaves the order unchanged.
         if (indexOfSelectedValue <= 0)
         {
            return;
         }

         reorderedValues.Remove(selectedValue);
         // Example: [a, b, c] moving c removes it to give [a, b] and inserts it at index 1, giving
         // [a, c, b]; a new collection then replaces CurrentValues.
         reorderedValues.Insert(indexOfSelectedValue - 1, selectedValue);
         isdo.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(reorderedValues);
      }

      /// <summary>
      /// Moves the current selections one down in the list, as well as the collection from which the current selections are being made.
      /// </summary>
      internal void MoveSelectedValueDown(ItemSpecificsDOType isdo, string selectedValue)
      {
         List<String> reorderedValues = new List<String>(isdo.CurrentValues);
         int indexOfSelectedValue = reorderedValues.IndexOf(selectedValue);

         // The last value, or a value not in the list, stays where it is.
         if (indexOfSelectedValue < 0 || indexOfSelectedValue >= reorderedValues.Count - 1)
         {
            return;
         }

         reorderedValues.Remove(selectedValue);

         // After the removal the list is one shorter. Moving b in [a, b, c] leaves [a, c], whose
         // last index equals b's old index 1, so b is appended and the result is [a, c, b]. Moving
         // a inserts it at index 1, giving [b, a, c].
         if (indexOfSelectedValue >= reorderedValues.Count - 1)
         {
            reorderedValues.Add(selectedValue);
         }
         else
         {
            reorderedValues.Insert(indexOfSelectedValue + 1, selectedValue);
         }

         isdo.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(reorderedValues);
      }

      /// <summary>
      /// Aligns a generated DataGrid with the table. An empty grid or an empty table clears the
      /// grid's columns. Otherwise template columns are removed until the column counts match,
      /// column 0 becomes the thumbnail image column, and the thumbnails are filled in.
      /// </summary>
      internal void CreateThumbnailColumn(DataGrid dataGrid)
      {
         if (dataGrid == null || dataGrid.Columns == null || dataGrid.Columns.Count == 0)
         {
            if (dataGrid != null && dataGrid.Columns != null)
            {
               dataGrid.Columns.Clear();
            }
            return;
         }

         if (this.AvailableVariations.Table.Columns.Count == 0)
         {
            dataGrid.Columns.Clear();
            return;
         }
         while (dataGrid.Columns.Count > this.AvailableVariations.Table.Columns.Count)
         {
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
               if (dataGrid.Columns[i] is DataGridTemplateColumn)
               {
                  dataGrid.Columns.RemoveAt(i);
                  break;
               }
            }
         }
         if (!(dataGrid.Columns[0] is DataGridTemplateColumn))
         {
            DataGridTemplateColumn thumbnailColumn = BLManager.CreateThumbnailImageColumn(VariationsViewModel.COLNM_THUMBNAIL);
            dataGrid.Columns[0] = thumbnailColumn;
         }
         SetThumbnailColumn();
      }

      /// <summary>
      /// For each row, takes the value in the selected picture name's column and, when that value's
      /// panel has pictures, writes the first picture source into Thumbnail. Rows without pictures
      /// keep their current thumbnail, and the work runs on the dispatcher.
      /// </summary>
      private void SetThumbnailColumn()
      {
         if (this.AvailableVariations == null)
         {
            return;
         }


         Application.Current.Dispatcher.Invoke(new Action(() =>
         {
            foreach (DataRowView drv in this.AvailableVariations)
            {
               foreach (DataColumn dc in drv.Row.Table.Columns)
               {
                  if (dc.ColumnName.Equals(COLNM_THUMBNAIL))
                  {
                     continue;
                  }
                  if (dc.ColumnName.Equals(COLNM_SKU))
                  {
                     break;
                  }
                  if (dc.ColumnName.Equals(this.SelectedPictureVariationName))
                  {
                     string variationValue = Convert.ToString(drv[dc.ColumnName]);
                     ProductPicturesFlatViewModel ppvm;
                     if (this._mapOfVariationValuePicturesByVariationvalue.TryGetValue(variationValue, out ppvm))
                     {
                        if (ppvm.PictureSource != null
                           && ppvm.PictureSource.Count > 0)
                        {
                           string uploadedPath = ppvm.PictureSource[0];
                           drv[COLNM_THUMBNAIL] = uploadedPath;
                        }
                     }
                  }
               }
            }
         }), System.Windows.Threading.DispatcherPriority.Send);
      }

      /// <summary>
      /// Refreshes the thumbnails for every picture-change message, whatever its sender.
      /// </summary>
      private void OnVariationPicturesChangedEvent(object sender, Common.EventBusEventArgs<Common.VariationPicturesChangedEventObj> e)
      {
         this.SetThumbnailColumn();
      }
   }
}
