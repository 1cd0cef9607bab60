/*
 * Holds a product's fields as notifying properties, filled from the stored product row by
 * Initialize, with child view models for pictures and custom field values. UpdateItem copies the
 * fields into an eBay ItemType, including package dimensions and product identifiers.
 * SaveProductData builds such an item and passes it to the listing or listing template save use
 * case, keeping the product ID that comes back. The lookup lists (ad templates, consignors,
 * consignor policies, folders) are DataViews. A selection is a row of its current view, found by
 * ID through FindRow, so replacing a view needs a reselect, as ReloadAdTemplatesAndConsignors
 * does. The constructor loads the lookups; Initialize then loads a product into them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.DataObject;
using Main.Helper;
using Main.UseCaseHandlers;
using eBayAPIManager.ebaySvc;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;

namespace Main.ViewModel
{
    /// <summary>
    /// The product part of a listing or listing template: title, description, identifiers,
    /// dimensions, retail fields, pictures and custom field values. It fills the item sent to eBay
    /// (UpdateItem) and saves the product on its own (SaveProductData).
    /// </summary>
    public class ProductEditorViewModel : BaseViewModel
    {
        #region Product details

        /// <summary>
        /// A value above 0 means the fields came from, or were saved as, a stored product.
        /// </summary>
        private long _productID = 0;
        /// <summary>
        /// 0 until the product is stored; SaveProductData and the listing submission set it.
        /// </summary>
        public long ProductID
        {
            get
            {
                return _productID;
            }
            set
            {
                SetNotifyingProperty(() => ProductID, ref _productID, value);
            }
        }

        private string _productTitle = null;
        /// <summary>
        /// Required: UpdateItem stops with an error when this is blank, and otherwise it becomes
        /// item.Title.
        /// </summary>
        public string ProductTitle
        {
            get
            {
                return _productTitle;
            }
            set
            {
                SetNotifyingProperty(() => ProductTitle, ref _productTitle, value);
            }
        }

        private string _subTitle = null;
        /// <summary>
        /// Sent only when not blank; when blank outside Create mode, it is named in deletedFields
        /// instead.
        /// </summary>
        public string SubTitle
        {
            get
            {
                return _subTitle;
            }
            set
            {
                SetNotifyingProperty(() => SubTitle, ref _subTitle, value);
            }
        }

        private string _sku = null;
        /// <summary>
        /// A blank SKU is sent as null. A save without a listing or template id finds the stored
        /// product through this value.
        /// </summary>
        public string SKU
        {
            get
            {
                return _sku;
            }
            set
            {
                SetNotifyingProperty(() => SKU, ref _sku, value);
            }
        }

        private string _description = null;
        /// <summary>
        /// The description HTML as edited; a selected ad template builds the listing's description instead.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                SetNotifyingProperty(() => Description, ref _description, value);
            }
        }

        private string _conditionDescription = null;
        /// <summary>
        /// Handled like SubTitle: sent when filled, named as deleted when blank in any mode but
        /// Create.
        /// </summary>
        public string ConditionDescription
        {
            get
            {
                return _conditionDescription;
            }
            set
            {
                SetNotifyingProperty(() => ConditionDescription, ref _conditionDescription, value);
            }
        }

        private int _lotSize = 0;
        /// <summary>
        /// Only values above 1 reach the item; 0 or 1 leave the item's LotSize unspecified.
        /// </summary>
        public int LotSize
        {
            get
            {
                return _lotSize;
            }
            set
            {
                SetNotifyingProperty(() => LotSize, ref _lotSize, value);
            }
        }

        private decimal _averageUnitCost = 0;
        /// <summary>
        /// A DBNull cost loads as 0. In this class it reaches only the listing template save, not
        /// the item.
        /// </summary>
        public decimal AverageUnitCost
        {
            get
            {
                return _averageUnitCost;
            }
            set
            {
                SetNotifyingProperty(() => AverageUnitCost, ref _averageUnitCost, value);
            }
        }

        private string _storageLocationBin = null;
        public string StorageLocationBin
        {
            get
            {
                return _storageLocationBin;
            }
            set
            {
                SetNotifyingProperty(() => StorageLocationBin, ref _storageLocationBin, value);
            }
        }

        private bool _trackInventory = false;
        /// <summary>
        /// A DBNull flag loads as false, and the same holds for IsObsolete.
        /// </summary>
        public bool TrackInventory
        {
            get
            {
                return _trackInventory;
            }
            set
            {
                SetNotifyingProperty(() => TrackInventory, ref _trackInventory, value);
            }
        }

        private bool _isObsolete = false;
        public bool IsObsolete
        {
            get
            {
                return _isObsolete;
            }
            set
            {
                SetNotifyingProperty(() => IsObsolete, ref _isObsolete, value);
            }
        }

        #endregion


        #region Identifiers

        private string _upc = null;
        /// <summary>
        /// A blank value is sent as null. The product listing details are built only when at least
        /// one identifier, or Brand, MPN or the reference ID, is filled.
        /// </summary>
        public string UPC
        {
            get
            {
                return _upc;
            }
            set
            {
                SetNotifyingProperty(() => UPC, ref _upc, value);
            }
        }

        private string _isbn = null;
        /// <summary>
        /// The 10-digit ISBN wins when both are set. With ISBN blank and ISBN_13 filled, the
        /// ISBN_13 value goes into the item's ISBN field.
        /// </summary>
        public string ISBN
        {
            get
            {
                return _isbn;
            }
            set
            {
                SetNotifyingProperty(() => ISBN, ref _isbn, value);
            }
        }

        private string _isbn13 = null;
        public string ISBN_13
        {
            get
            {
                return _isbn13;
            }
            set
            {
                SetNotifyingProperty(() => ISBN_13, ref _isbn13, value);
            }
        }

        private string _ean = null;
        public string EAN
        {
            get
            {
                return _ean;
            }
            set
            {
                SetNotifyingProperty(() => EAN, ref _ean, value);
            }
        }

        private string _brand = null;
        /// <summary>
        /// Sent only as a BrandMPN pair with MPN. A Brand alone still makes the details object be
        /// created, but it carries no BrandMPN.
        /// </summary>
        public string Brand
        {
            get
            {
                return _brand;
            }
            set
            {
                SetNotifyingProperty(() => Brand, ref _brand, value);
            }
        }

        private string _mpn = null;
        public string MPN
        {
            get
            {
                return _mpn;
            }
            set
            {
                SetNotifyingProperty(() => MPN, ref _mpn, value);
            }
        }

        private string _eBayProductReferenceID = null;
        /// <summary>
        /// Sending this also sends eBayProductDetailsURL; the URL is never sent without it.
        /// </summary>
        public string eBayProductReferenceID
        {
            get
            {
                return _eBayProductReferenceID;
            }
            set
            {
                SetNotifyingProperty(() => eBayProductReferenceID, ref _eBayProductReferenceID, value);
            }
        }

        private string _eBayProductID = null;
        /// <summary>
        /// Loaded from the product row; UpdateItem does not write it into the item.
        /// </summary>
        public string eBayProductID
        {
            get
            {
                return _eBayProductID;
            }
            set
            {
                SetNotifyingProperty(() => eBayProductID, ref _eBayProductID, value);
            }
        }

        private string _eBayProductDetailsURL = null;
        public string eBayProductDetailsURL
        {
            get
            {
                return _eBayProductDetailsURL;
            }
            set
            {
                SetNotifyingProperty(() => eBayProductDetailsURL, ref _eBayProductDetailsURL, value);
            }
        }

        #endregion


        #region Dimensions and weight

        private string _selectedMeasurementSystem = MeasurementSystemCodeType.English.ToString();
        /// <summary>
        /// English values go to the plain dimension columns, any other system to the Metric columns.
        /// </summary>
        public string SelectedMeasurementSystem
        {
            get
            {
                return _selectedMeasurementSystem;
            }
            set
            {
                SetNotifyingProperty(() => SelectedMeasurementSystem, ref _selectedMeasurementSystem, value);
            }
        }

        private decimal? _weightMajor = null;
        /// <summary>
        /// Null means not entered; a null value produces no MeasureType, so that measure is left
        /// out of the package details.
        /// </summary>
        public decimal? WeightMajor
        {
            get
            {
                return _weightMajor;
            }
            set
            {
                SetNotifyingProperty(() => WeightMajor, ref _weightMajor, value);
            }
        }

        private decimal? _weightMinor = null;
        public decimal? WeightMinor
        {
            get
            {
                return _weightMinor;
            }
            set
            {
                SetNotifyingProperty(() => WeightMinor, ref _weightMinor, value);
            }
        }

        private decimal? _packageLength = null;
        public decimal? PackageLength
        {
            get
            {
                return _packageLength;
            }
            set
            {
                SetNotifyingProperty(() => PackageLength, ref _packageLength, value);
            }
        }

        private decimal? _packageWidth = null;
        public decimal? PackageWidth
        {
            get
            {
                return _packageWidth;
            }
            set
            {
                SetNotifyingProperty(() => PackageWidth, ref _packageWidth, value);
            }
        }

        private decimal? _packageHeight = null;
        /// <summary>
        /// Sent to eBay as the package's PackageDepth.
        /// </summary>
        public decimal? PackageHeight
        {
            get
            {
                return _packageHeight;
            }
            set
            {
                SetNotifyingProperty(() => PackageHeight, ref _packageHeight, value);
            }
        }

        #endregion


        #region Retail listing fields

        private string _asin = null;
        /// <summary>
        /// Passed to the listing template save; it is not written into the eBay item.
        /// </summary>
        public string ASIN
        {
            get
            {
                return _asin;
            }
            set
            {
                SetNotifyingProperty(() => ASIN, ref _asin, value);
            }
        }

        private string _mfg = null;
        public string Mfg
        {
            get
            {
                return _mfg;
            }
            set
            {
                SetNotifyingProperty(() => Mfg, ref _mfg, value);
            }
        }

        private string _amznTitle = null;
        /// <summary>
        /// These retail fields, from AmznTitle through GenericKeywords, are loaded by Initialize;
        /// neither UpdateItem nor SaveProductData in this class writes them anywhere.
        /// </summary>
        public string AmznTitle
        {
            get
            {
                return _amznTitle;
            }
            set
            {
                SetNotifyingProperty(() => AmznTitle, ref _amznTitle, value);
            }
        }

        private string _amznDescription = null;
        public string AmznDescription
        {
            get
            {
                return _amznDescription;
            }
            set
            {
                SetNotifyingProperty(() => AmznDescription, ref _amznDescription, value);
            }
        }

        private string _bullet1 = null;
        public string Bullet1
        {
            get
            {
                return _bullet1;
            }
            set
            {
                SetNotifyingProperty(() => Bullet1, ref _bullet1, value);
            }
        }

        private string _bullet2 = null;
        public string Bullet2
        {
            get
            {
                return _bullet2;
            }
            set
            {
                SetNotifyingProperty(() => Bullet2, ref _bullet2, value);
            }
        }

        private string _bullet3 = null;
        public string Bullet3
        {
            get
            {
                return _bullet3;
            }
            set
            {
                SetNotifyingProperty(() => Bullet3, ref _bullet3, value);
            }
        }

        private string _bullet4 = null;
        public string Bullet4
        {
            get
            {
                return _bullet4;
            }
            set
            {
                SetNotifyingProperty(() => Bullet4, ref _bullet4, value);
            }
        }

        private string _bullet5 = null;
        public string Bullet5
        {
            get
            {
                return _bullet5;
            }
            set
            {
                SetNotifyingProperty(() => Bullet5, ref _bullet5, value);
            }
        }

        private string _platinum1 = null;
        public string Platinum1
        {
            get
            {
                return _platinum1;
            }
            set
            {
                SetNotifyingProperty(() => Platinum1, ref _platinum1, value);
            }
        }

        private string _platinum2 = null;
        public string Platinum2
        {
            get
            {
                return _platinum2;
            }
            set
            {
                SetNotifyingProperty(() => Platinum2, ref _platinum2, value);
            }
        }

        private string _platinum3 = null;
        public string Platinum3
        {
            get
            {
                return _platinum3;
            }
            set
            {
                SetNotifyingProperty(() => Platinum3, ref _platinum3, value);
            }
        }

        private string _platinum4 = null;
        public string Platinum4
        {
            get
            {
                return _platinum4;
            }
            set
            {
                SetNotifyingProperty(() => Platinum4, ref _platinum4, value);
            }
        }

        private string _platinum5 = null;
        public string Platinum5
        {
            get
            {
                return _platinum5;
            }
            set
            {
                SetNotifyingProperty(() => Platinum5, ref _platinum5, value);
            }
        }

        private string _keyword1 = null;
        public string Keyword1
        {
            get
            {
                return _keyword1;
            }
            set
            {
                SetNotifyingProperty(() => Keyword1, ref _keyword1, value);
            }
        }

        private string _keyword2 = null;
        public string Keyword2
        {
            get
            {
                return _keyword2;
            }
            set
            {
                SetNotifyingProperty(() => Keyword2, ref _keyword2, value);
            }
        }

        private string _keyword3 = null;
        public string Keyword3
        {
            get
            {
                return _keyword3;
            }
            set
            {
                SetNotifyingProperty(() => Keyword3, ref _keyword3, value);
            }
        }

        private string _keyword4 = null;
        public string Keyword4
        {
            get
            {
                return _keyword4;
            }
            set
            {
                SetNotifyingProperty(() => Keyword4, ref _keyword4, value);
            }
        }

        private string _keyword5 = null;
        public string Keyword5
        {
            get
            {
                return _keyword5;
            }
            set
            {
                SetNotifyingProperty(() => Keyword5, ref _keyword5, value);
            }
        }

        private string _genericKeywords = null;
        public string GenericKeywords
        {
            get
            {
                return _genericKeywords;
            }
            set
            {
                SetNotifyingProperty(() => GenericKeywords, ref _genericKeywords, value);
            }
        }

        #endregion


        #region Selections

        private DataView _availableAdTemplates = null;
        /// <summary>
        /// A selection must be a row of this view. After the view is replaced, the old row stays
        /// selected until ReloadAdTemplatesAndConsignors selects the matching row again.
        /// </summary>
        public DataView AvailableAdTemplates
        {
            get
            {
                return _availableAdTemplates;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableAdTemplates, ref _availableAdTemplates, value);
            }
        }

        private DataRowView _selectedAdTemplate = null;
        /// <summary>
        /// A non-null selection also makes UpdateItem report
        /// constructDescriptionFromListingTemplate as true, and its TemplateID goes to the template
        /// save.
        /// </summary>
        public DataRowView SelectedAdTemplate
        {
            get
            {
                return _selectedAdTemplate;
            }
            set
            {
                SetNotifyingProperty(() => SelectedAdTemplate, ref _selectedAdTemplate, value);
            }
        }

        private DataView _availableConsignors = null;
        public DataView AvailableConsignors
        {
            get
            {
                return _availableConsignors;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableConsignors, ref _availableConsignors, value);
            }
        }

        private DataRowView _selectedConsignor = null;
        /// <summary>
        /// Its ConsignorID goes to the template save as a nullable id; no selection sends null.
        /// </summary>
        public DataRowView SelectedConsignor
        {
            get
            {
                return _selectedConsignor;
            }
            set
            {
                SetNotifyingProperty(() => SelectedConsignor, ref _selectedConsignor, value);
            }
        }

        private DataView _availableConsignorPolicies = null;
        public DataView AvailableConsignorPolicies
        {
            get
            {
                return _availableConsignorPolicies;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableConsignorPolicies, ref _availableConsignorPolicies, value);
            }
        }

        private DataRowView _selectedConsignorPolicy = null;
        /// <summary>
        /// Its ConsignorPolicyID goes to the template save in the same way as the consignor.
        /// </summary>
        public DataRowView SelectedConsignorPolicy
        {
            get
            {
                return _selectedConsignorPolicy;
            }
            set
            {
                SetNotifyingProperty(() => SelectedConsignorPolicy, ref _selectedConsignorPolicy, value);
            }
        }

        private DataView _availableUserManagedFolders = null;
        /// <summary>
        /// Stays null unless the folder selector is visible; Initialize replaces it with the
        /// template folders when a template is being saved.
        /// </summary>
        public DataView AvailableUserManagedFolders
        {
            get
            {
                return _availableUserManagedFolders;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableUserManagedFolders, ref _availableUserManagedFolders, value);
            }
        }

        private DataRowView _selectedUserManagedFolder = null;
        /// <summary>
        /// GetFolderID reads this row's FolderID for the template save.
        /// </summary>
        public DataRowView SelectedUserManagedFolder
        {
            get
            {
                return _selectedUserManagedFolder;
            }
            set
            {
                SetNotifyingProperty(() => SelectedUserManagedFolder, ref _selectedUserManagedFolder, value);
            }
        }

        private bool _isSelectionOfUserManagedFolderVisible = false;
        /// <summary>
        /// The folder selector shows only where the saved listing is filed; the bulk product update leaves it hidden.
        /// </summary>
        public bool IsSelectionOfUserManagedFolderVisible
        {
            get
            {
                return _isSelectionOfUserManagedFolderVisible;
            }
            private set
            {
                SetNotifyingProperty(() => IsSelectionOfUserManagedFolderVisible, ref _isSelectionOfUserManagedFolderVisible, value);
            }
        }

        public List<string> AvailableMeasurementSystems
        {
            get
            {
                // A new list is built on every read, English first. These names are the strings
                // that SelectedMeasurementSystem is compared against.
                return new List<string> { MeasurementSystemCodeType.English.ToString(), MeasurementSystemCodeType.Metric.ToString() };
            }
        }

        /// <summary>
        /// Declared as the base picture view model, but the constructor stores a
        /// ProductPicturesFlatViewModel.
        /// </summary>
        public ProductPicturesViewModel ProductPicturesViewModelObj
        {
            get;
            private set;
        }

        public CustomFieldValuesEditorViewModel CustomFieldValuesEditorViewModelObj
        {
            get;
            private set;
        }

        /// <summary>
        /// The product is saved on its own only where the editor is not part of a listing editor,
        /// which saves it with the listing.
        /// </summary>
        public bool IsSaveProductVisible
        {
            get
            {
                // Hidden under a CreateListingViewModel owner and shown under every other owner.
                return !(this.Owner is CreateListingViewModel);
            }
        }

        private RelayCommand _saveProductCommand = null;
        public RelayCommand SaveProductCommand
        {
            get
            {
                // Created on first read and reused after that.
                if (_saveProductCommand == null)
                {
                    _saveProductCommand = new RelayCommand(param => this.SaveProduct(), false);
                }
                return _saveProductCommand;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The ad templates, consignors and consignor policies are loaded here; the user's listing
        /// folders only when the folder selector is shown.
        /// </summary>
        public ProductEditorViewModel(BaseViewModel owner, bool isSelectionOfUserManagedFolderVisible)
            : base(owner)
        {
            this.Header = "Product";
            this.ViewTitle = "Product Details";

            // The children are created before any load, so Initialize can always call into them.
            this.ProductPicturesViewModelObj = new ProductPicturesFlatViewModel(this);
            this.CustomFieldValuesEditorViewModelObj = new CustomFieldValuesEditorViewModel(this);

            // Loaded once here; later changes to these lists are picked up only through
            // ReloadAdTemplatesAndConsignors.
            this.AvailableAdTemplates = DbManager.GetAllAdTemplates().AsDataView();
            this.AvailableConsignors = DbManager.GetAllConsignors().AsDataView();
            this.AvailableConsignorPolicies = DbManager.GetAllConsignorPolicies().AsDataView();

            this.IsSelectionOfUserManagedFolderVisible = isSelectionOfUserManagedFolderVisible;
            if (isSelectionOfUserManagedFolderVisible)
            {
                // Listing folders at first; Initialize swaps in template folders when the owner's
                // mode saves a template.
                this.AvailableUserManagedFolders = DbManager.GetFoldersView(FolderTypeEnum.Listings).AsDataView();
            }
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Loads the stored product; productID 0 or less leaves a blank editor. The listing row,
        /// when given, supplies the custom field values, which are kept on the listing.
        /// </summary>
        public void Initialize(long productID, DataRow drListing)
        {
            this.Message = null;
            // Any id of 0 or less is passed to the pictures as 0.
            this.ProductPicturesViewModelObj.Initialize(productID > 0 ? productID : 0);

            // What is saved is filed: a template in a listing templates folder, a listing (also
            // one made from a template) in a listings folder, at first the stored one's folder.
            CreateListingViewModel clvm = this.Owner as CreateListingViewModel;
            // Folder preselection needs both the visible selector and a CreateListingViewModel
            // owner; otherwise the folder list and selection stay as they were.
            if (this.IsSelectionOfUserManagedFolderVisible && clvm != null)
            {
                ListingModesEnum mode = clvm._initializedUsingListingMode;
                // Only the three template modes file into template folders. Every other mode,
                // including a listing created from a template, files into listing folders.
                bool savesTemplate = mode == ListingModesEnum.CreateTemplate || mode == ListingModesEnum.ReviseTemplate || mode == ListingModesEnum.DuplicateTemplate;
                this.AvailableUserManagedFolders = DbManager.GetFoldersView(savesTemplate ? FolderTypeEnum.ListingTemplates : FolderTypeEnum.Listings).AsDataView();
                SelectStoredFolder(clvm, savesTemplate);
            }

            // The column is checked first because the row may come from a table without it. Custom
            // values are set before the product check, so they apply even to a blank editor.
            if (drListing != null && drListing.Table.Columns.Contains("CFNamesAndValues"))
            {
                this.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(drListing["CFNamesAndValues"] as string);
            }

            if (productID <= 0)
            {
                // ProductID 0 marks the editor as having no stored product behind it.
                this.ProductID = 0;
                return;
            }

            DataTable dtProduct = DbManager.GetProductByID(productID);
            // A missing product row is treated like no product.
            if (dtProduct == null || dtProduct.Rows.Count == 0)
            {
                this.ProductID = 0;
                return;
            }
            DataRow dr = dtProduct.Rows[0];

            this.ProductID = productID;
            this.ProductTitle = dr["Title"] as string;
            this.SubTitle = dr["SubTitle"] as string;
            this.SKU = dr["SKU"] as string;
            this.ConditionDescription = dr["ConditionDescription"] as string;
            // DBNull values load as 0 for both the lot size and the cost.
            this.LotSize = dr["LotSize"] != DBNull.Value ? Convert.ToInt32(dr["LotSize"]) : 0;
            this.AverageUnitCost = dr["AverageUnitCost"] != DBNull.Value ? Convert.ToDecimal(dr["AverageUnitCost"]) : 0;
            this.StorageLocationBin = dr["StorageLocationBin"] as string;
            this.TrackInventory = dr["TrackInventory"] != DBNull.Value && Convert.ToBoolean(dr["TrackInventory"]);
            this.IsObsolete = dr["IsObsolete"] != DBNull.Value && Convert.ToBoolean(dr["IsObsolete"]);

            this.UPC = dr["UPC"] as string;
            this.ISBN = dr["ISBN"] as string;
            this.ISBN_13 = dr["ISBN_13"] as string;
            this.EAN = dr["EAN"] as string;
            this.Brand = dr["Brand"] as string;
            this.MPN = dr["MPN"] as string;
            this.eBayProductReferenceID = dr["eBayProductReferenceID"] as string;
            this.eBayProductID = dr["eBayProductID"] as string;
            this.eBayProductDetailsURL = dr["eBayProductDetailsURL"] as string;

            // The stored system picks the column set the dimensions are read from, as they were
            // saved.
            string measurementSystem = dr["MeasurementSystem"] as string;
            // A blank stored system keeps the current selection, which is English until changed.
            if (!string.IsNullOrWhiteSpace(measurementSystem))
            {
                this.SelectedMeasurementSystem = measurementSystem;
            }
            // With "English" the prefix is empty and the code reads "PackageLength"; with "Metric"
            // it reads "MetricPackageLength". Any name other than English's reads the Metric
            // columns.
            string prefix = this.SelectedMeasurementSystem == MeasurementSystemCodeType.English.ToString() ? "" : "Metric";
            // The "as decimal?" cast gives null for DBNull, so missing dimensions load as not
            // entered.
            this.PackageLength = dr[prefix + "PackageLength"] as decimal?;
            this.PackageWidth = dr[prefix + "PackageWidth"] as decimal?;
            this.PackageHeight = dr[prefix + "PackageHeight"] as decimal?;
            this.WeightMajor = dr[prefix + "WeightMajor"] as decimal?;
            this.WeightMinor = dr[prefix + "WeightMinor"] as decimal?;

            this.ASIN = dr["ASIN"] as string;
            this.Mfg = dr["Mfg"] as string;
            this.AmznTitle = dr["AmznTitle"] as string;
            this.AmznDescription = dr["AmznDescription"] as string;
            this.Bullet1 = dr["Bullet1"] as string;
            this.Bullet2 = dr["Bullet2"] as string;
            this.Bullet3 = dr["Bullet3"] as string;
            this.Bullet4 = dr["Bullet4"] as string;
            this.Bullet5 = dr["Bullet5"] as string;
            this.Platinum1 = dr["Platinum1"] as string;
            this.Platinum2 = dr["Platinum2"] as string;
            this.Platinum3 = dr["Platinum3"] as string;
            this.Platinum4 = dr["Platinum4"] as string;
            this.Platinum5 = dr["Platinum5"] as string;
            this.Keyword1 = dr["Keyword1"] as string;
            this.Keyword2 = dr["Keyword2"] as string;
            this.Keyword3 = dr["Keyword3"] as string;
            this.Keyword4 = dr["Keyword4"] as string;
            this.Keyword5 = dr["Keyword5"] as string;
            this.GenericKeywords = dr["GenericKeywords"] as string;

            // Cleared first so a product with no ad template does not keep the previous product's
            // selection; an ID missing from the loaded view also leaves it null.
            this.SelectedAdTemplate = null;
            if (dr["AdTemplateID"] != DBNull.Value)
            {
                SelectAdTemplateByID(Convert.ToInt64(dr["AdTemplateID"]));
            }
            this.SelectedConsignor = null;
            if (dr["ConsignorID"] != DBNull.Value)
            {
                SelectConsignorByID(Convert.ToInt64(dr["ConsignorID"]));
            }
            this.SelectedConsignorPolicy = null;
            if (dr["ConsignorPolicyID"] != DBNull.Value)
            {
                SelectConsignorPolicyByID(Convert.ToInt64(dr["ConsignorPolicyID"]));
            }

            // The description is read by a separate call rather than taken from the product row.
            this.Description = DbManager.GetProductDescriptionAsString(productID);
        }

        #endregion

        #region Selection by ID

        /// <summary>
        /// Reads the ad templates, consignors and consignor policies again, after the dialogs that
        /// manage them, keeping the ones selected.
        /// </summary>
        internal void ReloadAdTemplatesAndConsignors()
        {
            // The IDs are taken before the views are replaced, because the old rows belong to the
            // old views; 0 stands for no selection.
            long adTemplateID = this.SelectedAdTemplate == null ? 0 : Convert.ToInt64(this.SelectedAdTemplate["TemplateID"]);
            long consignorID = this.SelectedConsignor == null ? 0 : Convert.ToInt64(this.SelectedConsignor["ConsignorID"]);
            long consignorPolicyID = this.SelectedConsignorPolicy == null ? 0 : Convert.ToInt64(this.SelectedConsignorPolicy["ConsignorPolicyID"]);
            this.AvailableAdTemplates = DbManager.GetAllAdTemplates().AsDataView();
            this.AvailableConsignors = DbManager.GetAllConsignors().AsDataView();
            this.AvailableConsignorPolicies = DbManager.GetAllConsignorPolicies().AsDataView();
            // A row removed in the meantime is not found, and the selection becomes null.
            this.SelectedAdTemplate = FindRow(this.AvailableAdTemplates, "TemplateID", adTemplateID);
            this.SelectedConsignor = FindRow(this.AvailableConsignors, "ConsignorID", consignorID);
            this.SelectedConsignorPolicy = FindRow(this.AvailableConsignorPolicies, "ConsignorPolicyID", consignorPolicyID);
        }

        /// <summary>
        /// ID 0 clears the selection and returns true when there was one. Any other ID selects its
        /// row and returns true, or returns false, leaving the selection as it is, when no row has
        /// that ID.
        /// </summary>
        public bool SelectAdTemplateByID(long adTemplateID)
        {
            if (adTemplateID == 0)
            {
                // With a template selected, ID 0 returns true; with none selected, it returns
                // false.
                bool hadSelection = this.SelectedAdTemplate != null;
                this.SelectedAdTemplate = null;
                return hadSelection;
            }
            DataRowView drv = FindRow(this.AvailableAdTemplates, "TemplateID", adTemplateID);
            if (drv == null)
            {
                return false;
            }
            this.SelectedAdTemplate = drv;
            return true;
        }

        /// <summary>
        /// Follows the same rules as SelectAdTemplateByID, over the consignors and their
        /// ConsignorID.
        /// </summary>
        public bool SelectConsignorByID(long consignorID)
        {
            if (consignorID == 0)
            {
                bool hadSelection = this.SelectedConsignor != null;
                this.SelectedConsignor = null;
                return hadSelection;
            }
            DataRowView drv = FindRow(this.AvailableConsignors, "ConsignorID", consignorID);
            if (drv == null)
            {
                return false;
            }
            this.SelectedConsignor = drv;
            return true;
        }

        /// <summary>
        /// Follows the same rules as SelectAdTemplateByID, over the consignor policies and their
        /// ConsignorPolicyID.
        /// </summary>
        public bool SelectConsignorPolicyByID(long consignorPolicyID)
        {
            if (consignorPolicyID == 0)
            {
                bool hadSelection = this.SelectedConsignorPolicy != null;
                this.SelectedConsignorPolicy = null;
                return hadSelection;
            }
            DataRowView drv = FindRow(this.AvailableConsignorPolicies, "ConsignorPolicyID", consignorPolicyID);
            if (drv == null)
            {
                return false;
            }
            this.SelectedConsignorPolicy = drv;
            return true;
        }

        /// <summary>
        /// A linear scan that returns the first row whose id equals the given one; rows with a
        /// DBNull id are skipped, and a null view gives null.
        /// </summary>
        private static DataRowView FindRow(DataView dv, string idColName, long id)
        {
            if (dv == null)
            {
                return null;
            }
            foreach (DataRowView drv in dv)
            {
                if (drv[idColName] != DBNull.Value && Convert.ToInt64(drv[idColName]) == id)
                {
                    return drv;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects the folder the stored listing or template is in, where it is of the kind saved.
        /// </summary>
        private void SelectStoredFolder(CreateListingViewModel clvm, bool savesTemplate)
        {
            // Cleared first, so when any check below fails no folder is left selected.
            this.SelectedUserManagedFolder = null;
            long? id = clvm._initializedUsingListingOrTemplateID;
            // Needs a stored id of the same kind as what is saved. A listing created from a
            // template has savesTemplate false but a template id, so no folder is preselected.
            if (!id.HasValue || id.Value <= 0 || clvm._initializedUsingIsTemplate != savesTemplate)
            {
                return;
            }
            List<long> ids = new List<long>() { id.Value };
            Dictionary<long, List<long>> folderIDs = savesTemplate
                ? DbManager.GetFolderIDsForListingTemplateIDs(ids, null, null)
                : DbManager.GetFolderIDsForListingIDs(ids, null, null);
            List<long> storedFolderIDs;
            // When the item is in several folders, the first one that is also in the loaded view
            // is selected.
            if (folderIDs.TryGetValue(id.Value, out storedFolderIDs))
            {
                foreach (long folderID in storedFolderIDs)
                {
                    DataRowView drv = FindRow(this.AvailableUserManagedFolders, "FolderID", folderID);
                    if (drv != null)
                    {
                        this.SelectedUserManagedFolder = drv;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The selected folder's ID, or null when no folder is selected.
        /// </summary>
        public long? GetFolderID()
        {
            if (this.SelectedUserManagedFolder == null)
            {
                return null;
            }
            return Convert.ToInt64(this.SelectedUserManagedFolder["FolderID"]);
        }

        #endregion

        #region Item

        /// <summary>
        /// Writes the product fields and pictures into the item. A blank title stops with an
        /// error. Outside Create, a cleared sub title or condition description is named in
        /// deletedFields so eBay removes it. constructDescriptionFromListingTemplate tells the
        /// caller to build the description from the selected ad template.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum listingMode, out AbstractMessageType errorMessage,
            out bool constructDescriptionFromListingTemplate, List<string> deletedFields, bool noPicturesRequired)
        {
            errorMessage = null;
            // Set before the title check, so the caller gets it even when the title error returns
            // early.
            constructDescriptionFromListingTemplate = this.SelectedAdTemplate != null;

            if (string.IsNullOrWhiteSpace(this.ProductTitle))
            {
                errorMessage = new ErrorMessageType("Please enter the title.");
                // The item is left untouched when the title is missing.
                return;
            }
            item.Title = this.ProductTitle;

            if (!string.IsNullOrWhiteSpace(this.SubTitle))
            {
                item.SubTitle = this.SubTitle;
            }
            else if (listingMode != ListingModesEnum.Create)
            {
                // The entry is the field's path as text; the caller uses deletedFields to have
                // eBay remove the value.
                deletedFields.Add("item.SubTitle");
            }

            if (!string.IsNullOrWhiteSpace(this.ConditionDescription))
            {
                item.ConditionDescription = this.ConditionDescription;
            }
            else if (listingMode != ListingModesEnum.Create)
            {
                deletedFields.Add("item.ConditionDescription");
            }

            item.SKU = string.IsNullOrWhiteSpace(this.SKU) ? null : this.SKU;
            // The edited description is copied as it is; a caller that builds it from the ad
            // template replaces it afterwards.
            item.Description = this.Description;

            if (this.LotSize > 1)
            {
                item.LotSize = this.LotSize;
                item.LotSizeSpecified = true;
            }

            UpdateItemShippingPackageDetails(item);
            UpdateItemProductListingDetails(item);

            // The pictures run last and set errorMessage themselves; it is still null here, since
            // the only earlier error returns first.
            this.ProductPicturesViewModelObj.UpdateItem(item, listingMode, out errorMessage, deletedFields, noPicturesRequired);
        }

        /// <summary>
        /// Dimensions and weights go out in the selected measurement system; with none entered the
        /// item gets no package details.
        /// </summary>
        private void UpdateItemShippingPackageDetails(ItemType item)
        {
            // With none of the five values entered, any existing package details on the item are
            // left as they are.
            if (!this.PackageLength.HasValue && !this.PackageWidth.HasValue && !this.PackageHeight.HasValue
                && !this.WeightMajor.HasValue && !this.WeightMinor.HasValue)
            {
                return;
            }

            // Only the Metric name selects Metric; any other text, blank included, sends English.
            MeasurementSystemCodeType system = this.SelectedMeasurementSystem == MeasurementSystemCodeType.Metric.ToString()
                ? MeasurementSystemCodeType.Metric : MeasurementSystemCodeType.English;

            // Existing details are kept; only the unit and the five measures are overwritten.
            if (item.ShippingPackageDetails == null)
            {
                item.ShippingPackageDetails = new ShipPackageDetailsType();
            }
            item.ShippingPackageDetails.MeasurementUnit = system;
            item.ShippingPackageDetails.MeasurementUnitSpecified = true;
            item.ShippingPackageDetails.PackageLength = CreateMeasure(this.PackageLength, system);
            item.ShippingPackageDetails.PackageWidth = CreateMeasure(this.PackageWidth, system);
            item.ShippingPackageDetails.PackageDepth = CreateMeasure(this.PackageHeight, system);
            item.ShippingPackageDetails.WeightMajor = CreateMeasure(this.WeightMajor, system);
            item.ShippingPackageDetails.WeightMinor = CreateMeasure(this.WeightMinor, system);
        }

        private static MeasureType CreateMeasure(decimal? value, MeasurementSystemCodeType system)
        {
            if (!value.HasValue)
            {
                return null;
            }
            // Each measure repeats the system and marks it specified so it is serialized.
            return new MeasureType { Value = value.Value, measurementSystem = system, measurementSystemSpecified = true };
        }

        /// <summary>
        /// The product identifiers; ISBN-13 is sent when no 10-digit ISBN is given.
        /// </summary>
        private void UpdateItemProductListingDetails(ItemType item)
        {
            // A blank ISBN falls back to ISBN_13, which may itself be blank.
            string isbn = string.IsNullOrWhiteSpace(this.ISBN) ? this.ISBN_13 : this.ISBN;
            if (string.IsNullOrWhiteSpace(this.UPC) && string.IsNullOrWhiteSpace(isbn) && string.IsNullOrWhiteSpace(this.EAN)
                && string.IsNullOrWhiteSpace(this.Brand) && string.IsNullOrWhiteSpace(this.MPN)
                && string.IsNullOrWhiteSpace(this.eBayProductReferenceID))
            {
                return;
            }

            if (item.ProductListingDetails == null)
            {
                item.ProductListingDetails = new ProductListingDetailsType();
            }
            item.ProductListingDetails.UPC = string.IsNullOrWhiteSpace(this.UPC) ? null : this.UPC;
            item.ProductListingDetails.ISBN = string.IsNullOrWhiteSpace(isbn) ? null : isbn;
            item.ProductListingDetails.EAN = string.IsNullOrWhiteSpace(this.EAN) ? null : this.EAN;
            // BrandMPN is sent only with both parts filled.
            if (!string.IsNullOrWhiteSpace(this.Brand) && !string.IsNullOrWhiteSpace(this.MPN))
            {
                item.ProductListingDetails.BrandMPN = new BrandMPNType { Brand = this.Brand, MPN = this.MPN };
            }
            if (!string.IsNullOrWhiteSpace(this.eBayProductReferenceID))
            {
                item.ProductListingDetails.ProductReferenceID = this.eBayProductReferenceID;
                item.ProductListingDetails.ProductDetailsURL = this.eBayProductDetailsURL;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Saves the product behind a listing (isTemplate false, id the ListingID) or a listing
        /// template (isTemplate true, id the ListingTemplateID, notes the template's notes), or
        /// with no id the product on its own (updated as found by its SKU), and returns its ID,
        /// which is new when a listing's stored product is shared and has changed. On
        /// failure msgType holds the error and the current ID is returned. The listing's rule
        /// (existingPayProfileID) is not changed by a product save.
        /// </summary>
        internal long SaveProductData(bool isTemplate, string id, string notes, long? existingPayProfileID, out AbstractMessageType msgType)
        {
            // Kept so that a failed save returns the ID the editor already had.
            long currentProductID = this.ProductID;

            ItemType item = new ItemType();
            bool constructDescriptionFromListingTemplate;
            // The item is built in a Revise mode, so blank fields are listed in a throwaway
            // deletedFields list, and pictures are required.
            UpdateItem(item, isTemplate ? ListingModesEnum.ReviseTemplate : ListingModesEnum.Revise, out msgType,
                out constructDescriptionFromListingTemplate, new List<string>(), false);
            if (msgType != null)
            {
                return currentProductID;
            }

            long parsedID;
            // A null, empty, non-numeric or non-positive id gives false: "123" is a stored id,
            // while null, "abc" and "0" are not.
            bool hasStoredID = long.TryParse(id, out parsedID) && parsedID > 0;

            UseCaseResponseType response;
            long savedProductID;
            if (isTemplate)
            {
                // For a template, the item's ItemID carries the template id, or null for a new
                // template.
                item.ItemID = hasStoredID ? parsedID.ToString() : null;
                var useCase = new SaveListingTemplateUseCaseHandler(item, this.ProductID, this.AverageUnitCost,
                    GetSelectedID(this.SelectedConsignor, "ConsignorID"), GetSelectedID(this.SelectedConsignorPolicy, "ConsignorPolicyID"),
                    GetSelectedID(this.SelectedAdTemplate, "TemplateID"),
                    this.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString(),
                    this.StorageLocationBin, this.TrackInventory, this.IsObsolete, this.ASIN, GetFolderID(), notes, this);
                // The product ID is read from the handler after Save returns.
                response = useCase.Save(true);
                savedProductID = useCase._productID;
            }
            else
            {
                // A listing's product is found through the listing's eBay item ID; a product
                // saved on its own, through its SKU.
                if (hasStoredID)
                {
                    // When the listing row is not found, ItemID stays null.
                    DataTable dtListing = DbManager.GetListingByListingID(parsedID);
                    if (dtListing != null && dtListing.Rows.Count > 0)
                    {
                        item.ItemID = dtListing.Rows[0]["eBayItemID"] as string;
                    }
                }
                var useCase = new SaveListingUseCaseHandler(item, DateTime.UtcNow, this);
                // A stored listing saves through its item; with no id, the product is looked up by
                // its SKU.
                response = hasStoredID ? useCase.SaveProductDetails(null, null) : useCase.SaveProductFoundBySKU(null, null);
                savedProductID = useCase._productID;
            }

            // A non-positive product ID counts as a failure even when the response reports
            // success.
            if (!response.IsSuccessful() || savedProductID <= 0)
            {
                // A fallback message is used when the response carries no error text.
                msgType = new ErrorMessageType(string.IsNullOrWhiteSpace(response.GetFirstErrorMessage)
                    ? "The product could not be saved." : response.GetFirstErrorMessage);
                return currentProductID;
            }

            this.ProductID = savedProductID;
            return savedProductID;
        }

        /// <summary>
        /// Saves the product on its own: the stored product with its SKU, or else this editor's own,
        /// is updated; a new product reuses an identical stored one or is stored anew.
        /// </summary>
        private void SaveProduct()
        {
            AbstractMessageType msgType;
            long productID = SaveProductData(false, null, null, null, out msgType);
            // On failure the error is shown; otherwise the message names the ID that was saved.
            this.Message = msgType ?? new InfoMessageType("Product " + productID + " saved.");
        }

        private static long? GetSelectedID(DataRowView drv, string idColName)
        {
            // No selection, or a DBNull id, sends null.
            if (drv == null || drv[idColName] == DBNull.Value)
            {
                return null;
            }
            return Convert.ToInt64(drv[idColName]);
        }

        #endregion
    }
}
