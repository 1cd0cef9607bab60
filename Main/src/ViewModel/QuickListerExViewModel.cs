/*
 * Fills in and submits or verifies one listing without showing the full listing editor, on behalf
 * of a QuickListerViewModel. The caller sets the public fields, then calls SubmitListing.
 * SubmitListing builds a CreateListingViewModel for the same mode and listing or template ID,
 * copies the field values into its sub-view-models, and then either verifies the listing or
 * submits and commits it. A false result or an exception is captured in errorObj together with the
 * values that were attempted. The owner's SubmitListingCompletedHandler is then called with this
 * object, and it reads errorObj, which stays null on success.
 */
namespace Main.ViewModel
{
    using Common;
    using eBayAPIManager.ebaySvc;
    using Main.DataObject;
    using Main.Helper;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class QuickListerExViewModel : BaseViewModel
    {
        /// <summary>
        /// Input fields set by the caller before SubmitListing. The ad template and the two store
        /// categories may be null. The three profile rows are read without a null check, so a null
        /// profile ends in an error result.
        /// </summary>
        public string ProductTitle;
        public DataRowView SelectedAdTemplate;
        public string ConditionDescription;
        public string Description;
        public NameValueDOType SelectedVisitorCounter;
        public bool IsFixedPrice;
        public double Price;
        public int Quantity;
        public string DurationInDays;
        public decimal? Length;
        public decimal? Width;
        public decimal? Height;
        public decimal? WeightMajor;
        public decimal? WeightMinor;
        public string SKU;
        public string UPC;
        public string ISBN;
        public string EAN;
        public string ASIN;
        public string Brand;
        public string MPN;
        public DataRowView SelectedStoreCategory1;
        public DataRowView SelectedStoreCategory2;
        public List<long> PictureIDs;
        public DataRowView SelectedPaymentProfile;
        public DataRowView SelectedShippingProfile;
        public DataRowView SelectedReturnPolicyProfile;
        public string CFNamesAndValues;
        public string SelectedConditionValue;

        /// <summary>
        /// The owner, notified through SubmitListingCompletedHandler when SubmitListing finishes.
        /// </summary>
        QuickListerViewModel qlvm = null;
        internal ListingModesEnum ListingMode = ListingModesEnum.Create;
        bool _isTemplate = false;
        /// <summary>
        /// When _isTemplate is true this is a listing template ID, otherwise a listing ID. It is
        /// passed unchanged to CreateListingViewModel.Initialize and echoed into errorObj.
        /// </summary>
        internal long TemplateListingID = 0;
        /// <summary>
        /// When false, the listing is set to use WL scheduling with the END_OF_CENTURY time rather
        /// than being sent right away.
        /// </summary>
        internal bool Submit = false;
        bool _verifyOnly = false;
        /// <summary>
        /// Null after a successful SubmitListing. Otherwise it holds the first error message and
        /// the attempted listing values.
        /// </summary>
        internal QuickListerErrorObj errorObj = null;

        #region Constructors
        public QuickListerExViewModel(QuickListerViewModel owner, bool isTemplate, ListingModesEnum listingMode, long templateListingID, bool submit = true, bool verifyOnly = false)
            : base(owner)
        {
            this.qlvm = owner;
            this._isTemplate = isTemplate;
            this.ListingMode = listingMode;
            this.TemplateListingID = templateListingID;
            this.Submit = submit;
            this._verifyOnly = verifyOnly;
        }
        #endregion

        #region Methods
        internal void SubmitListing()
        {
            // Reset first so that an error from an earlier call doesn't carry over into this
            // result.
            errorObj = null;
            CreateListingViewModel cvm = null;
            DateTime executionStartTime = DateTime.UtcNow;
            try
            {
                long templateID = 0;
                long categoryID1 = 0;
                long categoryID2 = 0;
                long productID = 0;

                DataTable dataTable = null;
                if (_isTemplate)
                {
                    dataTable = DbManager.GetListingTemplateByListingTemplateID(this.TemplateListingID);
                }
                else
                {
                    dataTable = DbManager.GetListingByListingID(this.TemplateListingID);
                }

                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    productID = Convert.ToInt64(dataTable.Rows[0]["ProductID"]);
                }

                if (this.SelectedAdTemplate != null)
                {
                    templateID = Convert.ToInt64(this.SelectedAdTemplate["TemplateID"]);
                }

                if (this.SelectedStoreCategory1 != null)
                {
                    categoryID1 = Convert.ToInt64(this.SelectedStoreCategory1["CategoryID"]);
                }

                if (this.SelectedStoreCategory2 != null)
                {
                    categoryID2 = Convert.ToInt64(this.SelectedStoreCategory2["CategoryID"]);
                }

                // These three IDs have no null check. A missing profile throws here, is caught
                // below, and becomes the error message.
                long wlPaymentProfileID = Convert.ToInt64(this.SelectedPaymentProfile["WLProfileID"]);
                long wlShippingProfileID = Convert.ToInt64(this.SelectedShippingProfile["WLProfileID"]);
                long wlReturnPolicyProfileID = Convert.ToInt64(this.SelectedReturnPolicyProfile["WLProfileID"]);

                // cvm takes this object as its owner and must be initialized before its
                // sub-view-models are filled.
                cvm = new CreateListingViewModel(this);
                cvm.Initialize(this.ListingMode, this._isTemplate, this.TemplateListingID);

                cvm.ProductEditorViewModelObj.ProductPicturesViewModelObj.SetSpecifiedPictureIDsOnly(PictureIDs);

                cvm.ProductEditorViewModelObj.ProductTitle = this.ProductTitle;

                cvm.ProductEditorViewModelObj.ConditionDescription = this.ConditionDescription;
                cvm.ProductEditorViewModelObj.Description = this.Description;

                // When no ad template was chosen, templateID stays 0 and is passed as is.
                cvm.ProductEditorViewModelObj.SelectAdTemplateByID(templateID);
                cvm.ProductEditorViewModelObj.PackageLength = this.Length;
                cvm.ProductEditorViewModelObj.PackageWidth = this.Width;
                cvm.ProductEditorViewModelObj.PackageHeight = this.Height;
                cvm.ProductEditorViewModelObj.WeightMajor = this.WeightMajor;
                cvm.ProductEditorViewModelObj.WeightMinor = this.WeightMinor;
                cvm.ProductEditorViewModelObj.SKU = this.SKU;
                cvm.ProductEditorViewModelObj.UPC = this.UPC;
                // The single ISBN field is routed by length. Exactly 10 characters fills ISBN, and
                // any other non-blank length (such as 13 digits) fills ISBN_13. A blank value
                // clears both. A non-blank value leaves the other field as the editor loaded it.
                if (string.IsNullOrWhiteSpace(this.ISBN))
                {
                    cvm.ProductEditorViewModelObj.ISBN = string.Empty;
                    cvm.ProductEditorViewModelObj.ISBN_13 = string.Empty;
                }
                else
                {
                    if (this.ISBN.Length == 10)
                    {
                        cvm.ProductEditorViewModelObj.ISBN = this.ISBN;
                    }
                    else
                    {
                        cvm.ProductEditorViewModelObj.ISBN_13 = this.ISBN;
                    }
                }
                cvm.ProductEditorViewModelObj.EAN = this.EAN;
                cvm.ProductEditorViewModelObj.ASIN = this.ASIN;
                cvm.ProductEditorViewModelObj.Brand = this.Brand;
                cvm.ProductEditorViewModelObj.MPN = this.MPN;

                cvm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(this.CFNamesAndValues);

                cvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedVisitorCounter = this.SelectedVisitorCounter;

                cvm.SelectFormatAndPricingViewModelObj.IsFixedPrice = this.IsFixedPrice;
                // For an auction, Price becomes the start price and the quantity is forced to 1,
                // whatever Quantity holds.
                if (this.IsFixedPrice == true)
                {
                    cvm.SelectFormatAndPricingViewModelObj.FixedPrice = this.Price;
                    cvm.SelectFormatAndPricingViewModelObj.Quantity = this.Quantity;
                }
                else
                {
                    cvm.SelectFormatAndPricingViewModelObj.StartPrice = this.Price;
                    cvm.SelectFormatAndPricingViewModelObj.Quantity = 1;
                }

                // A null DurationInDays throws here and is reported through errorObj like any
                // other failure.
                cvm.SelectFormatAndPricingViewModelObj.Duration = this.DurationInDays.ToString();

                // A category ID of 0 means none was chosen, so the editor keeps its current store
                // category.
                if (categoryID1 > 0)
                {
                    cvm.SelectCategoryViewModelObj.SetStoreCategory1ByID(categoryID1);
                }
                if (categoryID2 > 0)
                {
                    cvm.SelectCategoryViewModelObj.SetStoreCategory2ByID(categoryID2);
                }

                cvm.SelectPaymentProfileViewModelObj.SetProfileByWLID(wlPaymentProfileID);
                cvm.SelectShippingProfileViewModelObj.SetProfileByWLID(wlShippingProfileID);
                cvm.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(wlReturnPolicyProfileID);

                if (this.SelectedConditionValue != null)
                {
                    cvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValue(SelectedConditionValue);
                }

                long templateListingID;
                bool retVal = false;

                if (!this.Submit)
                {
                    cvm.CreateListingForSchedulingViewModelObj.UseWLScheduling = true;
                    cvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime = MainNonUIConstantsType.END_OF_CENTURY;
                }

                // Verification only validates the listing. Otherwise the listing or template is
                // submitted and committed to the database, and the out ID is not used afterwards.
                if (_verifyOnly)
                {
                    retVal = cvm.VerifyListing();
                }
                else
                {
                    retVal = cvm.SubmitListingOrTemplate(out templateListingID, commitToDB: true);
                }

                if (retVal == false)
                {
                    this.errorObj = new QuickListerErrorObj();
                    // The first error in the submission results is preferred; cvm's general
                    // message is the fallback when that error is blank.
                    this.errorObj.ErrorMessage = cvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                    if (string.IsNullOrWhiteSpace(this.errorObj.ErrorMessage))
                    {
                        this.errorObj.ErrorMessage = cvm.Message.Content;
                    }
                }
            }
            catch (Exception ex)
            {
                this.errorObj = new QuickListerErrorObj();
                this.errorObj.ErrorMessage = ex.Message;
            }
            finally
            {
                // Once created, cvm is closed whether submission succeeded, failed or threw.
                if (cvm != null)
                {
                    cvm.CloseCommand.ExecuteInCallingThread(null);
                }
            }

            if(this.errorObj != null)
            {
                // Echoes the attempted values so the owner can show which listing failed. Quantity
                // is the entered value, even for an auction that was listed with 1.
                this.errorObj.ListingMode = this.ListingMode;
                this.errorObj.TemplateListingID = this.TemplateListingID;
                this.errorObj.Title = this.ProductTitle;
                if (this.IsFixedPrice)
                {
                    this.errorObj.ListingType = ListingTypeCodeType.FixedPriceItem.ToString();
                }
                else
                {
                    this.errorObj.ListingType = ListingTypeCodeType.Auction.ToString();
                }
                this.errorObj.Price = this.Price;
                this.errorObj.Quantity = this.Quantity;
                this.errorObj.DurationInDays = this.DurationInDays;
            }

            // Called on both success and failure; the handler tells them apart through errorObj.
            this.qlvm.SubmitListingCompletedHandler(this);
        }
        #endregion
    }
}
