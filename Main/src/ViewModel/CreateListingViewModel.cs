using System;
using System.Data;
using System.Threading.Tasks;
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The listing editor: one listing or template (the row it was initialized from) edited in
    /// sections, each its own view model. Saving goes through ListingManager into the database;
    /// submitting saves, then sends the item to eBay unless the listing is scheduled to be sent
    /// later by this program.
    /// </summary>
    public class CreateListingViewModel : BaseViewModel
    {
        #region Fields
        internal ListingModesEnum _initializedUsingListingMode;
        internal bool _initializedUsingIsTemplate;
        internal long? _initializedUsingListingOrTemplateID;
        internal DataRow _drListing;

        private bool _initializing;
        private Task _setSiteAndCategoryTask;
        private bool _isUIEnabled = true;
        private object _closeDialog;
        private RelayCommand _submitListingCommand;
        private RelayCommand _submitListingAndCloseCommand;
        private RelayCommand _nextCommand;
        #endregion

        #region Constructor
        public CreateListingViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Listing Editor";

            this.SelectSiteAndSellerAccountViewModelObj = new SelectSiteAndSellerAccountViewModel(this);
            this.ProductEditorViewModelObj = new ProductEditorViewModel(this, true);
            this.SelectCategoryViewModelObj = new SelectCategoryViewModel(this);
            this.SelectCategorySpecificListingPropertiesViewModelObj = new SelectCategorySpecificListingPropertiesViewModel(this);
            this.SelectFormatAndPricingViewModelObj = new SelectFormatAndPricingViewModel(this);
            this.SelectPaymentProfileViewModelObj = new SelectPaymentProfileViewModel(this);
            this.SelectReturnPolicyProfileViewModelObj = new SelectReturnPolicyProfileViewModel(this);
            this.SelectShippingProfileViewModelObj = new SelectShippingProfileViewModel(this);
            this.ItemSpecificsViewModelObj = new ItemSpecificsViewModel(this);
            this.VariationsViewModelObj = new VariationsViewModel(this);
            this.SelectCharityViewModelObj = new SelectCharityViewModel(this);
            this.SelectListingAutomationRuleViewModelObj = new SelectListingAutomationRuleViewModel(this);
            this.CreateListingForSchedulingViewModelObj = new CreateListingForSchedulingViewModel(this, true);
            this.CreateListingSubmissionResultsViewModelObj = new CreateListingSubmissionResultsViewModel(this);

            string showInTabs = DbManager.GetSettingValue(SettingNameEnum.ShowListingEditorInTabs);
            bool inTabs;
            this.ShowListingEditorInTabs = bool.TryParse(showInTabs, out inTabs) && inTabs;

            EventBus<SiteChangedEventObj>.Instance.MessageHandler += OnSiteChangedEvent;
            EventBus<SellerChangedEventObj>.Instance.MessageHandler += OnSellerChangedEvent;
            EventBus<CategoryChangedEventObj>.Instance.MessageHandler += OnCategoryChangedEvent;
        }
        #endregion

        #region Sections
        public SelectSiteAndSellerAccountViewModel SelectSiteAndSellerAccountViewModelObj { get; private set; }
        public ProductEditorViewModel ProductEditorViewModelObj { get; private set; }
        public SelectCategoryViewModel SelectCategoryViewModelObj { get; private set; }
        public SelectCategorySpecificListingPropertiesViewModel SelectCategorySpecificListingPropertiesViewModelObj { get; private set; }
        public SelectFormatAndPricingViewModel SelectFormatAndPricingViewModelObj { get; private set; }
        public SelectPaymentProfileViewModel SelectPaymentProfileViewModelObj { get; private set; }
        public SelectReturnPolicyProfileViewModel SelectReturnPolicyProfileViewModelObj { get; private set; }
        public SelectShippingProfileViewModel SelectShippingProfileViewModelObj { get; private set; }
        public ItemSpecificsViewModel ItemSpecificsViewModelObj { get; private set; }
        public VariationsViewModel VariationsViewModelObj { get; private set; }
        public SelectCharityViewModel SelectCharityViewModelObj { get; private set; }
        public SelectListingAutomationRuleViewModel SelectListingAutomationRuleViewModelObj { get; private set; }
        public CreateListingForSchedulingViewModel CreateListingForSchedulingViewModelObj { get; private set; }
        public CreateListingSubmissionResultsViewModel CreateListingSubmissionResultsViewModelObj { get; private set; }

        /// <summary>
        /// The fitments editor for the vehicle type of the chosen category, set with the site and
        /// category; null where the category takes no fitments or its vehicle type has no editor,
        /// and then the save and submission skip them.
        /// </summary>
        public ListingCompatibilitiesBaseViewModel ListingCompatibilitiesBaseViewModelObj { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// The item last built for eBay.
        /// </summary>
        public ItemType Item { get; set; }

        /// <summary>
        /// The stored listing or template row the editor was initialized from; null for a new one.
        /// </summary>
        public DataRow DrListing
        {
            get { return _drListing; }
        }

        public ListingModesEnum InitializedUsingListingMode
        {
            get { return _initializedUsingListingMode; }
        }

        /// <summary>
        /// The status of the stored listing on eBay; null for templates and listings not read from
        /// eBay.
        /// </summary>
        public ListingStatusCodeType? ListingStatusCode
        {
            get
            {
                if (_initializedUsingIsTemplate || _drListing == null || !_drListing.Table.Columns.Contains("ListingStatus"))
                {
                    return null;
                }
                ListingStatusCodeType status;
                if (Enum.TryParse(_drListing["ListingStatus"] as string, out status))
                {
                    return status;
                }
                return null;
            }
        }

        public bool HideSchedulingOptions
        {
            get { return !MainWindowViewModel.Instance.ShowSchedulingOptions; }
        }

        /// <summary>
        /// The ShowListingEditorInTabs setting: the tabbed editor window instead of the single page.
        /// </summary>
        public bool ShowListingEditorInTabs { get; private set; }

        public bool IsUIEnabled
        {
            get { return _isUIEnabled; }
            set { SetNotifyingProperty(() => IsUIEnabled, ref _isUIEnabled, value); }
        }

        /// <summary>
        /// Set when the editor is closed; the editor windows close when it changes.
        /// </summary>
        public object CloseDialog
        {
            get { return _closeDialog; }
            private set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }
        #endregion

        #region Commands
        public RelayCommand SubmitListingCommand
        {
            get
            {
                if (_submitListingCommand == null)
                {
                    _submitListingCommand = new RelayCommand(param => SubmitFromEditor(false));
                }
                return _submitListingCommand;
            }
        }

        public RelayCommand SubmitListingAndCloseCommand
        {
            get
            {
                if (_submitListingAndCloseCommand == null)
                {
                    _submitListingAndCloseCommand = new RelayCommand(param => SubmitFromEditor(true));
                }
                return _submitListingAndCloseCommand;
            }
        }

        /// <summary>
        /// Moves the editor to the listing after the current one in the owner's list of listings.
        /// </summary>
        public RelayCommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                {
                    _nextCommand = new RelayCommand(param => MoveToNextListing());
                }
                return _nextCommand;
            }
        }
        #endregion

        #region Initialize
        public void Initialize(ListingModesEnum listingMode, bool isListingTemplate = false, long? itemID = null)
        {
            _initializing = true;
            try
            {
                this.Message = null;
                _initializedUsingListingMode = listingMode;
                _initializedUsingIsTemplate = isListingTemplate;
                _initializedUsingListingOrTemplateID = itemID;
                _drListing = null;
                this.Item = null;
                this.CreateListingSubmissionResultsViewModelObj.MessageCollection.ClearMessages();

                if (itemID.HasValue && itemID.Value > 0)
                {
                    DataTable dt = isListingTemplate
                        ? DbManager.GetListingTemplateByListingTemplateID(itemID.Value)
                        : DbManager.GetListingByListingID(itemID.Value);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        this.Message = new ErrorMessageType((isListingTemplate ? "Listing template " : "Listing ") + itemID.Value + " is no longer in the database.");
                        return;
                    }
                    _drListing = dt.Rows[0];
                }

                long productID = (_drListing != null && _drListing["ProductID"] != DBNull.Value) ? Convert.ToInt64(_drListing["ProductID"]) : 0;

                this.SelectSiteAndSellerAccountViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.ProductEditorViewModelObj.Initialize(productID, _drListing);
                this.SelectCategoryViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.SelectCategorySpecificListingPropertiesViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.SelectFormatAndPricingViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.SelectPaymentProfileViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.SelectReturnPolicyProfileViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.SelectShippingProfileViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.ItemSpecificsViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.VariationsViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                this.SelectCharityViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);
                SelectListingRule();
                this.CreateListingForSchedulingViewModelObj.Initialize(listingMode, isListingTemplate, _drListing);

                // Revising a listing that is live on eBay cannot hand it to this program's
                // scheduler.
                this.CreateListingForSchedulingViewModelObj.UseWLSchedulingEnabled = !(listingMode == ListingModesEnum.Revise && this.ListingStatusCode == ListingStatusCodeType.Active);
            }
            finally
            {
                _initializing = false;
            }

            // A new listing has no row to take its site and category from, so the sections get
            // the ones the site and category sections start with. A stored one's sections took
            // them from its row, but for the fitments and the seller's profiles, which are read
            // here for its site, seller and category, so its stored profiles are selected.
            if (_drListing == null)
            {
                SetSiteAndCategory();
            }
            else
            {
                SetListingCompatibilities(this.SelectSiteAndSellerAccountViewModelObj.SelectedSite, this.SelectCategoryViewModelObj.SelectedCategoryID, _drListing);
                SetSellerProfiles(this.SelectSiteAndSellerAccountViewModelObj.SelectedSite, this.SelectSiteAndSellerAccountViewModelObj.eBayUserID, this.SelectCategoryViewModelObj.SelectedCategoryID);
            }
        }

        /// <summary>
        /// A stored listing shows the rule it has; templates and new listings have none.
        /// </summary>
        private void SelectListingRule()
        {
            this.SelectListingAutomationRuleViewModelObj.SelectedRule = null;
            if (_initializedUsingIsTemplate || !_initializedUsingListingOrTemplateID.HasValue || _drListing == null)
            {
                return;
            }
            DataTable dtRule = DbManager.GetListingRuleByListingID(_initializedUsingListingOrTemplateID.Value);
            if (dtRule != null && dtRule.Rows.Count > 0)
            {
                this.SelectListingAutomationRuleViewModelObj.SelectRuleID(Convert.ToInt64(dtRule.Rows[0]["RuleID"]));
            }
        }

        /// <summary>
        /// The editor takes the listing ID as itemID.
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, long listingId)
        {
            Initialize(listingMode, false, listingId);
        }

        /// <summary>
        /// False while the sections are still being set for a newly chosen site or category.
        /// </summary>
        public bool IsSetSiteAndCategoryCompleted()
        {
            Task task = _setSiteAndCategoryTask;
            return task == null || task.IsCompleted;
        }
        #endregion

        #region Site, seller and category changes
        private void OnSiteChangedEvent(object sender, EventBusEventArgs<SiteChangedEventObj> e)
        {
            if (_initializing || !ReferenceEquals(sender, this.SelectSiteAndSellerAccountViewModelObj))
            {
                return;
            }
            SetSiteAndCategoryInBackground();
        }

        private void OnSellerChangedEvent(object sender, EventBusEventArgs<SellerChangedEventObj> e)
        {
            if (_initializing || !ReferenceEquals(sender, this.SelectSiteAndSellerAccountViewModelObj))
            {
                return;
            }
            SetSiteAndCategoryInBackground();
        }

        private void OnCategoryChangedEvent(object sender, EventBusEventArgs<CategoryChangedEventObj> e)
        {
            if (_initializing || !ReferenceEquals(sender, this.SelectCategoryViewModelObj))
            {
                return;
            }
            SetSiteAndCategoryInBackground();
        }

        private void SetSiteAndCategoryInBackground()
        {
            Task previous = _setSiteAndCategoryTask;
            _setSiteAndCategoryTask = previous == null
                ? Task.Run(() => SetSiteAndCategory())
                : previous.ContinueWith(t => SetSiteAndCategory());
        }

        /// <summary>
        /// Gives the sections that depend on them the site, seller and primary category now chosen.
        /// </summary>
        private void SetSiteAndCategory()
        {
            try
            {
                SiteCodeType site = this.SelectSiteAndSellerAccountViewModelObj.SelectedSite;
                string eBayUserID = this.SelectSiteAndSellerAccountViewModelObj.eBayUserID;
                string categoryID = this.SelectCategoryViewModelObj.SelectedCategoryID;

                this.SelectCategorySpecificListingPropertiesViewModelObj.SetSiteAndCategory(site, categoryID);
                this.SelectFormatAndPricingViewModelObj.SetSiteAndCategory(site, categoryID);
                this.ItemSpecificsViewModelObj.SetSiteAndCategory(site, categoryID);
                this.VariationsViewModelObj.SetSiteAndCategory(site, categoryID);
                this.SelectCharityViewModelObj.SetSiteAndCategory(site, categoryID);
                SetListingCompatibilities(site, categoryID, null);
                SetSellerProfiles(site, eBayUserID, categoryID);
            }
            catch (Exception ex)
            {
                this.Message = new ErrorMessageType(ex.Message);
                LogManagerType.LogException(LogManager, ex);
            }
        }

        /// <summary>
        /// Reads the seller's payment, return and shipping profiles for the site, seller, category
        /// and chosen currency; each section selects again the profile it holds.
        /// </summary>
        private void SetSellerProfiles(SiteCodeType site, string eBayUserID, string categoryID)
        {
            this.SelectPaymentProfileViewModelObj.SetSiteAndUser(site, eBayUserID, categoryID);
            this.SelectReturnPolicyProfileViewModelObj.SetSiteAndUser(site, eBayUserID, categoryID);
            this.SelectShippingProfileViewModelObj.SetSiteAndUserAndCurrency(site, eBayUserID, this.SelectFormatAndPricingViewModelObj.SelectedCurrency, categoryID);
        }

        /// <summary>
        /// Sets the fitments editor for the site and category: drListing, the stored listing or
        /// template, starts it with its stored fitments; otherwise it starts empty. The editor in
        /// use stays while its site and category do, so a seller change keeps its fitments.
        /// </summary>
        private void SetListingCompatibilities(SiteCodeType site, string categoryID, DataRow drListing)
        {
            ListingCompatibilitiesBaseViewModel current = this.ListingCompatibilitiesBaseViewModelObj;
            if (drListing == null && current != null && current.GetSite() == site && current.GetCategoryID() == categoryID)
            {
                return;
            }

            ListingCompatibilitiesBaseViewModel editor = CreateListingCompatibilitiesViewModel(site, categoryID);
            if (editor != null && drListing != null)
            {
                editor.Initialize(_initializedUsingListingMode, drListing, null, null);
            }
            else if (editor != null)
            {
                editor.SetSiteAndCategory(site, categoryID, null, null);
            }
            // An editor that got no fitments table (eBay gave no compatibility names) edits nothing.
            if (editor != null && editor.CompatibilitiesInUse == null)
            {
                editor = null;
            }
            this.ListingCompatibilitiesBaseViewModelObj = editor;
            OnPropertyChanged("ListingCompatibilitiesBaseViewModelObj");
        }

        /// <summary>
        /// The fitments editor for the category's vehicle type; null for a category without one
        /// (empty, "-1", "DEFAULT_VALUE") and for US_ATV, which has no editor.
        /// </summary>
        private ListingCompatibilitiesBaseViewModel CreateListingCompatibilitiesViewModel(SiteCodeType site, string categoryID)
        {
            CompatibleVehicleTypeEnum vehicleType;
            if (string.IsNullOrWhiteSpace(categoryID)
                || !Enum.TryParse(DbManager.GetCompatibleVehicleType(site, categoryID, null, null), out vehicleType))
            {
                return null;
            }

            switch (vehicleType)
            {
                case CompatibleVehicleTypeEnum.AU_CARS_AND_TRUCKS: return new ListingCompatibilitiesAUCarsAndTrucksViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.UK_CARS_AND_TRUCKS: return new ListingCompatibilitiesUKCarsAndTrucksViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.US_BOATS: return new ListingCompatibilitiesUSBoatsViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.US_CARS_AND_TRUCKS: return new ListingCompatibilitiesUSMotorsViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.US_MOTORCYCLES: return new ListingCompatibilitiesUSMotorcyclesViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.US_SCOOTERS: return new ListingCompatibilitiesUSScootersViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.US_SNOWMOBILES: return new ListingCompatibilitiesUSSnowMobilesViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.US_GOLF_CARTS: return new ListingCompatibilitiesUSGolfCartsViewModel(this, _initializedUsingIsTemplate);
                case CompatibleVehicleTypeEnum.DE_CARS_AND_TRUCKS: return new ListingCompatibilitiesDECarsAndTrucksViewModel(this, _initializedUsingIsTemplate);
                default: return null;
            }
        }
        #endregion

        #region Save and submit
        /// <summary>
        /// Saves the listing or template. isDBCallComplete: on success the editor goes on with the
        /// saved record, so saving again updates it. isDuplicate: the record may duplicate
        /// another listing; when false, a potential duplicate is not saved. mustCreateNewProduct:
        /// a new product is stored instead of looking for a matching one.
        /// </summary>
        public bool SaveListingOrTemplate(out long listingOrTemplateID, bool isDBCallComplete, bool isDuplicate, bool mustCreateNewProduct = false)
        {
            listingOrTemplateID = 0;
            if (!IsSiteAndSellerAccountSelected())
            {
                return false;
            }
            if (!isDuplicate && BLManager.IsaPotentialDuplicate(this))
            {
                this.Message = new ErrorMessageType("This listing may be a duplicate of an existing listing and was not saved.");
                return false;
            }

            listingOrTemplateID = new ListingManager(this).SaveListingOrTemplateInDb(this, mustCreateNewProduct);
            if (listingOrTemplateID <= 0)
            {
                if (this.Message == null)
                {
                    this.Message = new ErrorMessageType("The listing could not be saved.");
                }
                return false;
            }

            if (isDBCallComplete)
            {
                ContinueWithSavedRecord(listingOrTemplateID);
            }
            return true;
        }

        /// <summary>
        /// As the other form, for the editor's buttons: element 0 is the success flag, element 1
        /// the listing or template ID. closeEditor closes the editor after a successful save.
        /// </summary>
        public object[] SaveListingOrTemplate(bool closeEditor, bool isDBCallComplete, bool isDuplicate, bool mustCreateNewProduct)
        {
            long listingOrTemplateID;
            bool success = SaveListingOrTemplate(out listingOrTemplateID, isDBCallComplete, isDuplicate, mustCreateNewProduct);
            if (success && closeEditor)
            {
                this.CloseCommand.ExecuteInCallingThread(true);
            }
            return new object[] { success, listingOrTemplateID };
        }

        /// <summary>
        /// Templates, and listings scheduled to be sent by this program, are only saved. Other
        /// listings go to eBay: commitToDB saves them first (else the product alone is saved before
        /// the call); useFastSubmit skips reading the new item back from eBay. listingID is the
        /// saved listing or template.
        /// </summary>
        public bool SubmitListingOrTemplate(out long listingID, bool commitToDB = true, bool useFastSubmit = false)
        {
            listingID = 0;
            this.CreateListingSubmissionResultsViewModelObj.MessageCollection.ClearMessages();

            bool isTemplateMode = _initializedUsingListingMode == ListingModesEnum.CreateTemplate
                || _initializedUsingListingMode == ListingModesEnum.ReviseTemplate
                || _initializedUsingListingMode == ListingModesEnum.DuplicateTemplate;
            if (isTemplateMode || this.CreateListingForSchedulingViewModelObj.UseWLScheduling)
            {
                return SaveListingOrTemplate(out listingID, true, true);
            }

            if (!IsSiteAndSellerAccountSelected())
            {
                return false;
            }

            // A listing made from a template is edited as the saved listing from here on; the
            // template still records how its submission went.
            long sourceListingTemplateID = (_initializedUsingIsTemplate && _drListing != null) ? Convert.ToInt64(_drListing["ListingTemplateID"]) : 0;

            // A listing scheduled earlier is sent as it is stored.
            if (commitToDB && _initializedUsingListingMode != ListingModesEnum.SubmitScheduled)
            {
                if (!SaveListingOrTemplate(out listingID, true, true))
                {
                    return false;
                }
            }
            else if (_initializedUsingListingOrTemplateID.HasValue)
            {
                listingID = _initializedUsingListingOrTemplateID.Value;
            }

            bool submitted = ListingManager.SubmitToeBay(this, !useFastSubmit, !commitToDB);
            if (sourceListingTemplateID > 0 && !_initializedUsingIsTemplate)
            {
                RecordSubmissionOnTemplate(sourceListingTemplateID, submitted);
            }
            return submitted;
        }

        /// <summary>
        /// Why the last submission failed: the first error of the submission results, else the
        /// editor's own message when it is an error or exception (warnings and info don't count);
        /// null when there is none.
        /// </summary>
        internal string GetSubmissionErrorMessage()
        {
            string errorMessage = null;
            if (this.CreateListingSubmissionResultsViewModelObj.MessageCollection != null)
            {
                errorMessage = this.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
            }
            if (string.IsNullOrWhiteSpace(errorMessage) && this.Message != null
                && (this.Message.MessageType == MessageTypeEnum.Error || this.Message.MessageType == MessageTypeEnum.Exception))
            {
                errorMessage = this.Message.Content;
            }
            return errorMessage;
        }

        /// <summary>
        /// As SubmitToeBay does for an editor still on the template: a success stamps the
        /// template's DateLastListingCreated and clears its SubmissionError; eBay's refusal is
        /// stored as its SubmissionError.
        /// </summary>
        private void RecordSubmissionOnTemplate(long listingTemplateID, bool submitted)
        {
            string errorMessage = this.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
            DataTable dtTemplate = DbManager.GetListingTemplateByListingTemplateID(listingTemplateID, null, false);
            if (dtTemplate == null || dtTemplate.Rows.Count == 0 || (!submitted && string.IsNullOrWhiteSpace(errorMessage)))
            {
                return;
            }
            if (submitted)
            {
                dtTemplate.Rows[0]["DateLastListingCreated"] = DateTime.UtcNow;
                dtTemplate.Rows[0]["SubmissionError"] = DBNull.Value;
            }
            else
            {
                dtTemplate.Rows[0]["SubmissionError"] = errorMessage;
            }
            DbManager.SaveChanges(dtTemplate, Main.DatabaseManager.TableNamesEnum.ListingTemplates.ToString(), null, null, "");
        }

        /// <summary>
        /// Has eBay check the listing without listing it; the answer is in the submission results.
        /// </summary>
        public bool VerifyListing()
        {
            if (!IsSiteAndSellerAccountSelected())
            {
                return false;
            }
            this.CreateListingSubmissionResultsViewModelObj.MessageCollection.ClearMessages();

            AbstractMessageType errorMessage;
            ItemType item = ListingManager.CreateItem(this, out errorMessage, false, null);
            if (item == null || errorMessage != null)
            {
                this.Message = errorMessage;
                return false;
            }

            DataTable dtSellerAccount = DbManager.GetSellerAccountByUserID(this.SelectSiteAndSellerAccountViewModelObj.eBayUserID);
            if (dtSellerAccount == null || dtSellerAccount.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("The eBay account " + this.SelectSiteAndSellerAccountViewModelObj.eBayUserID + " is not configured.");
                return false;
            }
            eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(dtSellerAccount.Rows[0]["eBayAuthToken"] as string, dtSellerAccount.Rows[0]["UserID"] as string);

            MyApiResponseType response = apiManager.VerifyAddItem(item, this.SelectSiteAndSellerAccountViewModelObj.SelectedSite);
            if (response == null)
            {
                this.Message = new ErrorMessageType("An unexpected error occurred communicating with eBay. Please try again after some time.");
                return false;
            }
            this.CreateListingSubmissionResultsViewModelObj.MessageCollection.SetMessages(response.Messages);
            if (!response.IsSuccessful())
            {
                this.Message = new ErrorMessageType("Verification was unsuccessful. For details, see Submission Results section.");
                return false;
            }
            this.Message = new InfoMessageType("Verification was successful.");
            return true;
        }

        private bool IsSiteAndSellerAccountSelected()
        {
            if (String.IsNullOrWhiteSpace(this.SelectSiteAndSellerAccountViewModelObj.eBayUserID))
            {
                this.Message = new ErrorMessageType("Please select an eBay account first");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A record just created is edited from now on as the stored one (Revise or
        /// ReviseTemplate); a listing created from a template becomes a listing.
        /// </summary>
        private void ContinueWithSavedRecord(long listingOrTemplateID)
        {
            bool isTemplate = _initializedUsingIsTemplate;
            if (_initializedUsingListingMode == ListingModesEnum.Create)
            {
                isTemplate = false;
            }
            else if (_initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                isTemplate = true;
            }

            DataTable dt = isTemplate
                ? DbManager.GetListingTemplateByListingTemplateID(listingOrTemplateID)
                : DbManager.GetListingByListingID(listingOrTemplateID);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            _drListing = dt.Rows[0];
            _initializedUsingIsTemplate = isTemplate;
            _initializedUsingListingOrTemplateID = listingOrTemplateID;
            _initializedUsingListingMode = isTemplate ? ListingModesEnum.ReviseTemplate : ListingModesEnum.Revise;
            this.ProductEditorViewModelObj.ProductID = Convert.ToInt64(_drListing["ProductID"]);
        }

        /// <summary>
        /// The editor's Submit buttons: submitting runs in the background with the editor locked;
        /// the editor closes after a successful submission when asked to.
        /// </summary>
        private void SubmitFromEditor(bool closeEditor)
        {
            this.IsUIEnabled = false;
            Task.Run(() =>
            {
                try
                {
                    long listingID;
                    if (SubmitListingOrTemplate(out listingID) && closeEditor)
                    {
                        this.CloseCommand.ExecuteInCallingThread(true);
                    }
                }
                catch (Exception ex)
                {
                    this.Message = new ErrorMessageType(ex.Message);
                    WLExceptionHandler.HandleException(ex, this);
                }
                finally
                {
                    this.IsUIEnabled = true;
                }
            });
        }

        private void MoveToNextListing()
        {
            ShowListingsViewModel slvm = this.Owner as ShowListingsViewModel;
            if (slvm == null || slvm.ListingsDataTable == null || !_initializedUsingListingOrTemplateID.HasValue)
            {
                return;
            }

            DataView listings = slvm.ListingsDataTable;
            for (int i = 0; i < listings.Count - 1; i++)
            {
                if (Convert.ToInt64(listings[i]["ListingID"]) == _initializedUsingListingOrTemplateID.Value)
                {
                    Initialize(_initializedUsingListingMode, _initializedUsingIsTemplate, Convert.ToInt64(listings[i + 1]["ListingID"]));
                    return;
                }
            }
            this.Message = new InfoMessageType("This is the last listing.");
        }
        #endregion

        #region Closing
        protected override void OnRequestClose(object args = null)
        {
            base.OnRequestClose(args);
            this.CloseDialog = args ?? true;
        }

        public override void Cleanup()
        {
            EventBus<SiteChangedEventObj>.Instance.MessageHandler -= OnSiteChangedEvent;
            EventBus<SellerChangedEventObj>.Instance.MessageHandler -= OnSellerChangedEvent;
            EventBus<CategoryChangedEventObj>.Instance.MessageHandler -= OnCategoryChangedEvent;

            this.SelectSiteAndSellerAccountViewModelObj.Cleanup();
            this.ProductEditorViewModelObj.Cleanup();
            this.SelectCategoryViewModelObj.Cleanup();
            this.SelectCategorySpecificListingPropertiesViewModelObj.Cleanup();
            this.SelectFormatAndPricingViewModelObj.Cleanup();
            this.SelectPaymentProfileViewModelObj.Cleanup();
            this.SelectReturnPolicyProfileViewModelObj.Cleanup();
            this.SelectShippingProfileViewModelObj.Cleanup();
            this.ItemSpecificsViewModelObj.Cleanup();
            this.VariationsViewModelObj.Cleanup();
            this.SelectCharityViewModelObj.Cleanup();
            this.SelectListingAutomationRuleViewModelObj.Cleanup();
            this.CreateListingForSchedulingViewModelObj.Cleanup();
            base.Cleanup();
        }
        #endregion
    }
}
