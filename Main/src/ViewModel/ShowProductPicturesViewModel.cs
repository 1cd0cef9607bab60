/*
 * Supplies a bindable list of picture paths for one product. The paths come from either each
 * picture's local path or its uploaded path, depending on IsLocalPathChecked. The constructor
 * restores that choice from a setting kept per owner view type and starts with an empty Pictures
 * table. Initialize then loads the product's rows and rebuilds the list. Every set of the flag
 * rebuilds PictureSource, and a real change of value is written back to settings under a key built
 * from the owner's type.
 */
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using Main;

namespace Main.ViewModel
{
    public class ShowProductPicturesViewModel : BaseViewModel
    {
        private bool _isLocalPathChecked;
        public bool IsLocalPathChecked
        {
            get
            {
                return _isLocalPathChecked;
            }
            set
            {
                bool oldValue = _isLocalPathChecked;
                SetNotifyingProperty(() => this.IsLocalPathChecked, ref _isLocalPathChecked, value);
                // The list is rebuilt on every set, even when the value does not change.
                ImageSourceChanged();

                //Save settings if there's a change from what was originally there.
                if (oldValue != _isLocalPathChecked)
                {
                    // Only a real change is saved. The field starts out false, so when the
                    // constructor restores true (from settings or by default) that value is
                    // written straight back; restoring false writes nothing.
                    SaveSettingShowPicturesFrom();
                }
            }
        }

        private Common.MyObservableCollection<string> _pictureSource;
        public Common.MyObservableCollection<string> PictureSource
        {
            get { return _pictureSource; }
            set { SetNotifyingProperty<Common.MyObservableCollection<string>>(() => this.PictureSource, ref _pictureSource, value); }
        }

        private DataTable _dtPictures;

        #region CONSTRUCTORS
        public ShowProductPicturesViewModel(BaseViewModel owner)
            : base(owner)
        {
            PictureSource = Common.MyObservableCollection<string>.CreateObservableCollection();
            // Runs before _dtPictures is assigned, so the list built by the setter here is empty;
            // ImageSourceChanged allows a null table for this reason.
            SetIsLocalPathSelectedFromSettings();

            //Get blank PicturesDataTable. We'll populate it later.
            string filter = "PictureID = -1";
            // This table only stands in until Initialize replaces it, so nothing is shown before
            // Initialize is called.
            _dtPictures = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.Pictures, filter);
        }

        /// <summary>
        /// Reloads the rows for the product and rebuilds the list using the current source choice;
        /// it can be called again to switch products.
        /// </summary>
        public void Initialize(long productID = 0)
        {
            _dtPictures = DbManager.GetAllPicturesForProduct(productID);
            
            ImageSourceChanged();
        }
        #endregion

        #region HELPERS
        private void ImageSourceChanged()
        {
            // A new collection is filled and assigned once at the end, so bound views see a single
            // PictureSource change and never a half-filled list.
            Common.MyObservableCollection<string> collection =
                Common.MyObservableCollection<string>.CreateObservableCollection();

            if (_dtPictures != null)
            {
                foreach (DataRow r in _dtPictures.Rows)
                {
                    string localComputerName = r["LocalComputerName"] as string;
                    string localPath = r["LocalPath"] as string;
                    string uploadedPath = r["UploadedPath"] as string;

                    // Rows with a blank path for the chosen source are left out, so the list can
                    // be shorter than the row count.
                    if (IsLocalPathChecked)
                    {
                        if (!string.IsNullOrWhiteSpace(localPath))
                        {
                            collection.Add(localPath);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(uploadedPath))
                        {
                            collection.Add(uploadedPath);
                        }
                    }
                }
            }

            PictureSource = collection;
        }

        private void SaveSettingShowPicturesFrom()
        {
            if (Owner == null)
            {
                //no settings saved.
                return;
            }

            string settingName = "";

            // The key prefix depends on the owner's type, so each listed view keeps its own
            // choice. Types are checked in this order and the first match wins; any other owner
            // saves nothing.
            if (Owner is ShowListingTemplatesViewModel)
            {
                settingName = "ListingTemplates_";
            }
            else if (Owner is ShowListingsViewModel)
            {
                settingName = "Listings_";
            }
            else if (Owner is ShowSalesViewModel)
            {
                settingName = "Sales_";
            }
            else if (Owner is SalesReportViewModel)
            {
                settingName = "SalesReport_";
            }
            else if (Owner is ConsignorReportViewModel)
            {
                settingName = "ConsignorReport_";
            }
            else
            {
                //no settings saved.
                return;
            }

            // Appends the enum member's name; for example, "Sales_" followed by ShowPicturesFrom
            // gives "Sales_ShowPicturesFrom".
            settingName += DataObject.SettingNameEnum.ShowPicturesFrom;

            // Stored as bool.ToString(), that is "True" or "False", which bool.TryParse in
            // SetIsLocalPathSelectedFromSettings reads back.
            DbManager.SaveSettings(settingName, IsLocalPathChecked.ToString());
        }

        private void SetIsLocalPathSelectedFromSettings()
        {
            if (Owner == null)
            {
                //use default setting.
                this.IsLocalPathChecked = true;
                return;
            }

            string settingName = "";

            // These prefixes must match those in SaveSettingShowPicturesFrom, or a saved choice
            // would be looked up under a different key.
            if (Owner is ShowListingTemplatesViewModel)
            {
                settingName = "ListingTemplates_";
            }
            else if (Owner is ShowListingsViewModel)
            {
                settingName = "Listings_";
            }
            else if (Owner is ShowSalesViewModel)
            {
                settingName = "Sales_";
            }
            else if (Owner is SalesReportViewModel)
            {
                settingName = "SalesReport_";
            }
            else if (Owner is ConsignorReportViewModel)
            {
                settingName = "ConsignorReport_";
            }
            else
            {
                //use default setting.
                this.IsLocalPathChecked = true;
                return;
            }

            settingName += DataObject.SettingNameEnum.ShowPicturesFrom;
            
            string result = DbManager.GetSettingValue(settingName);
            // A missing or blank setting falls back to showing local paths.
            if (string.IsNullOrWhiteSpace(result))
            {
                //use default setting.
                this.IsLocalPathChecked = true;
            }
            else
            {
                try
                {
                    bool temp;
                    // If the text does not parse, nothing is set and the flag keeps its field
                    // value, false. TryParse itself does not throw, so the catch deals with
                    // exceptions raised by the setter, which rebuilds the list and may save
                    // settings.
                    if (bool.TryParse(result, out temp))
                    {
                        this.IsLocalPathChecked = temp;
                    }
                }
                catch (Exception)
                {
                    //invalid value set. Use default
                    this.IsLocalPathChecked = true;
                }
            }
        }
        #endregion
    }
}
