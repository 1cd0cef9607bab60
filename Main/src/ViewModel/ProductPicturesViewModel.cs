using Common;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;

namespace Main.ViewModel
{
    /// <summary>
    /// Holds up to 12 pictures of one product as the rows of _dtPictures. Row order is the picture
    /// order shown in the boxes and sent in PictureURL. PictureSource mirrors the rows as display
    /// paths, padded with empty strings to 12.
    /// </summary>
    public class ProductPicturesViewModel : BaseViewModel
    {
        private RelayCommand _uploadPicturesCommand = null;
        public RelayCommand UploadPicturesCommand
        {
            get
            {
                if (_uploadPicturesCommand == null)
                {
                    // Created on first access and then reused, so AddImages, ReplaceImage and
                    // UpdateItemInternal all run the same command instance.
                    _uploadPicturesCommand = new RelayCommand
                        (param => this.UploadPictures(), false);
                }
                return _uploadPicturesCommand;
            }
        }


        private bool _isUIEnabled = false;
        public bool IsUIEnabled
        {
            get { return _isUIEnabled; }
            private set
            {
                SetNotifyingProperty(() => this.IsUIEnabled, ref _isUIEnabled, value);
            }
        }

        private bool _isLocalPathChecked = false;
        public bool IsLocalPathChecked
        {
            get { return _isLocalPathChecked; }
            set
            {
                bool oldValue = _isLocalPathChecked;
                SetNotifyingProperty(() => this.IsLocalPathChecked, ref _isLocalPathChecked, value);
                // The display list is rebuilt on every set, even an unchanged one, because this
                // flag decides which path each row shows.
                ImageSourceChanged();
                //Save the setting unless we are setting the value from do database in which case we will use the same value.
                if (oldValue != _isLocalPathChecked)
                {
                    SaveSettingShowPicturesFrom();
                }
            }
        }

        /// <summary>
        /// Derived from IsLocalPathChecked; this class raises no change notification for it.
        /// </summary>
        public bool IsUploadedPathChecked
        {
            get { return !IsLocalPathChecked; }
        }

        private MyObservableCollection<string> _pictureSource = null;
        public MyObservableCollection<string> PictureSource
        {
            get { return _pictureSource; }
            private set
            {
                SetNotifyingProperty(() => this.PictureSource, ref _pictureSource, value);
                // Each replacement of the collection publishes VariationPicturesChangedEventObj,
                // so every add, remove, move or view toggle reaches subscribers.
                FireVariationPicturesChangedEvent();
            }
        }
        private void FireVariationPicturesChangedEvent()
        {
            VariationPicturesChangedEventObj eventObject = new VariationPicturesChangedEventObj();
            EventBus<VariationPicturesChangedEventObj>.Instance.SendMessage(this, eventObject);
        }

        private int _pictureHeight = 48;
        public int PictureHeight
        {
            get { return _pictureHeight; }
            set
            {
                if (_pictureHeight == value)
                    return;
                _pictureHeight = value;
                OnPropertyChanged("PictureHeight");
            }
        }

        private int _pictureWidth = 48;
        public int PictureWidth
        {
            get { return _pictureWidth; }
            set
            {
                if (_pictureWidth == value)
                    return;
                _pictureWidth = value;
                OnPropertyChanged("PictureWidth");
            }
        }

        /// <summary>
        /// Never null after construction. Row i is picture box i, and most changes here are saved
        /// through DbManager right away.
        /// </summary>
        private DataTable _dtPictures = null;

        public DataTable GetPictures()
        {
            return _dtPictures;
        }

        public ProductPicturesViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Product Pictures";
            this.ViewTitle = "Pictures";
            this.PictureHeight = 48;
            this.PictureWidth = 48;

            // Starts with 12 empty slots so the view has all its boxes before any product is
            // loaded.
            this.PictureSource = MyObservableCollection<string>.CreateObservableCollection();
            for (int i = 0; i < 12; i++)
            {
                this.PictureSource.Add(string.Empty);
            }
            // Runs before _dtPictures is assigned, so the rebuild in the setter sees null and
            // produces 12 blanks. When no setting is stored, the default true differs from the
            // field's initial false, so it is written back once.
            SetIsLocalPathSelectedFromSettings();


            // PictureID -1 is used as a filter expected to match no row, so only the Pictures
            // schema is loaded.
            string where = "PictureID = -1";
            _dtPictures = DbManager.GetEmptyDataTable(TableNamesEnum.Pictures, where);        //Initializing to empty table to avoid null issues
            IsUIEnabled = true;
        }

        public override void Cleanup()
        {
        }

        public object Tag = null;
        private long _productID = 0;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="productID"></param>
        public void Initialize(long productID = 0)
        {
            // productID 0 is kept as is; UpdateItemInternal sends picture deletions only when
            // _productID is above 0.
            this.Message = null;
            _productID = productID;
            _dtPictures = DbManager.GetAllPicturesForProduct(productID);
            ImageSourceChanged();
        }

        /// <summary>
        /// Based on new _dtPictures update absolutely everything, including the images.
        /// </summary>
        private List<string> ImageSourceChanged()
        {
            return ImageSourceChangedInternal();
        }

        /// <summary>
        /// Also fills in blank rows at the end to have the count of rows = 12
        /// </summary>
        /// <returns>List of image paths in the right order.</returns>
        private List<string> ImageSourceChangedInternal()
        {
            // A row shows its uploaded path only when the uploaded view is chosen and that path is
            // set; otherwise it shows its local path. A row with neither path adds no entry.
            // Missing PictureLastModifiedOn values are filled from the file's UTC write time.
            List<string> pictures = new List<string>();

            int index = 0;
            if (_dtPictures != null)
            {
                bool saveChanges = false;
                foreach (DataRow drPicture in _dtPictures.Rows)
                {
                    String localComputerName = drPicture["LocalComputerName"] as string;
                    string localPicturePath = drPicture["LocalPath"] as string;
                    string uploadedPicturePath = drPicture["UploadedPath"] as string;

                    if (!this.IsLocalPathChecked && !string.IsNullOrWhiteSpace(uploadedPicturePath))
                    {
                        pictures.Add(uploadedPicturePath);
                    }
                    else if (!string.IsNullOrWhiteSpace(localPicturePath))
                    {
                        pictures.Add(localPicturePath);
                    }

                    if( drPicture["PictureLastModifiedOn"] == DBNull.Value )
                    {
                        try
                        {
                            // http and https paths are skipped before File.Exists. Any failure
                            // here, including a missing LocalPath, leaves that row unset without
                            // stopping the other rows.
                            if (!localPicturePath.StartsWith("http:") && !localPicturePath.StartsWith("https:") && File.Exists(localPicturePath))
                            {                                
                                drPicture["PictureLastModifiedOn"] = File.GetLastWriteTimeUtc(localPicturePath);
                                saveChanges = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    index++;
                }
                // All backfilled rows are written in one save after the loop.
                if (saveChanges)
                {
                    DbManager.SaveChanges(_dtPictures, TableNamesEnum.Pictures.ToString());
                }
            }
            //Add blank ones to fill the remaining pictures boxes.
            for (; index < 12; index++)
            {
                pictures.Add(string.Empty);
            }

            // A new collection is assigned instead of editing the old one, because the setter is
            // what raises the change event.
            PictureSource = MyObservableCollection<string>.CreateObservableCollection(pictures);

            return pictures;
        }

        /// <summary>
        /// And if it is already in use then return true.
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="picIndex">When replacing a picture index not present locale will be ignored.</param>
        /// <returns></returns>
        private bool IsAlreadyInUse(string localPath, int picIndex)
        {
            // LocalPath is compared exactly and case-sensitively. The row at picIndex is skipped,
            // so a picture can be replaced by the same file; picIndex -1 checks every row.
            bool isAlreadyInUse = false;

            int dtIndex = -1;
            foreach (DataRow drPicture in _dtPictures.Rows)
            {
                ++dtIndex;  //Note this index is actually of the data rows while picIndex is of pictures.
                if (picIndex >= 0 && dtIndex == picIndex) continue;

                if (localPath != null && localPath.Equals(drPicture["LocalPath"] as string))
                {
                    isAlreadyInUse = true;
                    break;
                }
            }

            return isAlreadyInUse;
        }

        internal void RemoveAllPictures()
        {
            IsUIEnabled = false;
            try
            {
                _dtPictures.Rows.Clear();
                ImageSourceChanged();
            }
            catch (Exception)
            {

            }
            finally
            {
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// If the idxToRemove is in range, then removes it,
        /// else returns false.
        /// </summary>
        /// <param name="idxToRemove"></param>
        /// <returns></returns>
        internal bool RemovePicture(int idxToRemove)
        {
            // Bounds are checked against rows, not the 12 boxes, so an index past the last row
            // returns false.
            if (idxToRemove < 0 || idxToRemove >= _dtPictures.Rows.Count)
                return false;

            IsUIEnabled = false;
            try
            {
                _dtPictures.Rows.RemoveAt(idxToRemove);
                ImageSourceChanged();
            }
            finally
            {
                IsUIEnabled = true;
            }
            return true;
        }

        /// <summary>
        /// Sets the picture identified by the pictureID.
        /// Only if it is a valid ID.
        /// And it not already present.
        /// and last available position.
        /// </summary>        
        /// <param name="pictureID"></param>
        /// <returns></returns>
        internal bool SetPictureByID(long pictureID, int picIndex = -1)
        {
            IsUIEnabled = false;
            try
            {
                return SetPictureByIDInternal(pictureID, picIndex);
            }
            finally
            {
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Sets the picture identified by the pictureID.
        /// Only if it is a valid ID.
        /// And it not already present.
        /// and last available position.
        /// </summary>        
        /// <param name="pictureID"></param>
        /// <returns></returns>
        private bool SetPictureByIDInternal(long pictureID, int picIndex = -1)
        {
            // picIndex -1, or any index past the last row, appends. An index within the rows
            // replaces that row in place. Example: with 5 rows, picIndex 2 replaces the third row
            // and picIndex 7 appends a sixth. With 12 rows an append is refused.
            int idxOfInsert = picIndex;
            if (idxOfInsert < 0)
                idxOfInsert = _dtPictures.Rows.Count;

            //We can't take any more pictures.
            if (idxOfInsert >= 12)
                return false;

            DataTable dtPicture = DbManager.GetPictureByID(pictureID);
            if (dtPicture == null || dtPicture.Rows.Count == 0)
            {
                Message = new ErrorMessageType("Picture ID: " + pictureID + " is not found in database.");
                return false;
            }

            //We know it has row.
            DataRow drPicture = dtPicture.Rows[0];

            string localPath = drPicture["LocalPath"] as string;
            string uploadedPath = drPicture["UploadedPath"] as string;

            // Checked before any change, so a rejected picture leaves the table untouched.
            if (IsAlreadyInUse(localPath, picIndex))
            {
                Message = new ErrorMessageType("This picture is already present.");
                return false;
            }

            if (picIndex < 0 || picIndex >= _dtPictures.Rows.Count)
            {
                _dtPictures.ImportRow(drPicture);
            }
            else
            {
                // Replacing by removing the row and inserting a new one at the same index keeps
                // the new picture in the old slot. Values are copied by column position, so both
                // tables must share column order.
                _dtPictures.Rows.RemoveAt(picIndex);
                DataRow newRow = _dtPictures.NewRow();

                // idxOfInsert is reused as the column counter; its earlier value is no longer
                // needed.
                idxOfInsert = 0;
                foreach (var item in drPicture.ItemArray)
                {
                    newRow[idxOfInsert++] = item;
                }
                _dtPictures.Rows.InsertAt(newRow, picIndex);
            }

            // The whole table is saved immediately, so an add or a replace is stored even if the
            // listing is never sent.
            DbManager.SaveChanges(_dtPictures, TableNamesEnum.Pictures.ToString());
            ImageSourceChanged();

            return true;
        }

        private void UploadPictures()
        {
            IsUIEnabled = false;
            // Local paths are forced on during the upload, then the user's choice is restored.
            // Each change also rebuilds the display list and may save the setting.
            bool savedIsLocalPathChecked = this.IsLocalPathChecked;
            try
            {
                this.IsLocalPathChecked = true;
                UtilsType.DoEvents();
                BLManager.UploadPictures(this._dtPictures, this, false);
            }
            finally
            {
                this.IsLocalPathChecked = savedIsLocalPathChecked;
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Just updates the picture urls, the rest is up to the caller.
        /// Takes care of adding error messages.
        /// </summary>
        /// <param name="item">This passed item is updated with pictures data</param>
        /// <returns>true if picture info or deletion is there in the item to be sent up.</returns>
        internal bool UpdateItem(ItemType item, ListingModesEnum listingMode, out AbstractMessageType errorMessage,
            List<string> deletedFields, bool noPicturesRequired)
        {
            return UpdateItemInternal(item, listingMode, out errorMessage, deletedFields, noPicturesRequired);
        }

        /// <summary>
        /// Just updates the picture urls, the rest is up to the caller.
        /// Takes care of adding error messages.
        /// </summary>
        /// <param name="item">This passed item is updated with pictures data</param>
        /// <returns>true if picture info or deletion is there in the item to be sent up.</returns>
        private bool UpdateItemInternal(ItemType item, ListingModesEnum listingMode, out AbstractMessageType errorMessage, 
            List<string> deletedFields, bool noPicturesRequired)
        {
            errorMessage = null;

            // No rows left: for a stored product outside Create mode, the previously uploaded URLs
            // are sent and the field is recorded as deleted. Otherwise nothing is sent. True is
            // returned in both cases.
            if (_dtPictures.Rows.Count == 0)
            {
                if (_productID > 0 && listingMode != ListingModesEnum.Create)
                {
                    UpdateItemToDeleteAllPictures(item);
                    deletedFields.Add("item.PictureDetails.PictureURL");
                }
                return true;
            }

            if (item.PictureDetails == null)
            {
                item.PictureDetails = new PictureDetailsType();
            }
            // One slot per row, in row order.
            item.PictureDetails.PictureURL = new string[_dtPictures.Rows.Count];

            if (noPicturesRequired)
            {
                // Every row gets the same fixed URL and no upload is made.
                for (int j = 0; j < _dtPictures.Rows.Count; j++)
                {
                    //We can not send 0 length string, 
                    //or an invalid url. So we use this. Hope it continues
                    //to work.
                    item.PictureDetails.PictureURL[j] = "http://i2.ebayimg.com/abc/M28/dummy.jpg";
                }
                return true;
            }

            // Runs the upload on this thread before the polling below.
            UploadPicturesCommand.ExecuteInCallingThread(null);

            //Loop and wait for all pictures are uploaded, or 
            //null/empty message indicates uploading is done.
            int countError = 0;
            // A row counts as pending while it has neither UploadedPath nor UploadErrorMessage.
            // Polling repeats every 100 ms with no time limit until no row is pending. Example: 4
            // rows, 1 uploaded and 1 failed, gives "Waiting for 2".
            while (true)
            {                
                int count = 0;
                countError = 0;
                foreach (DataRow dr in _dtPictures.Rows)
                {
                    string uploadedPath = Convert.ToString(dr["UploadedPath"]);
                    string message = Convert.ToString(dr["UploadErrorMessage"]);

                    //If error present considered it done uploading.
                    if (string.IsNullOrWhiteSpace(uploadedPath) && string.IsNullOrWhiteSpace(message))
                        count++;

                    if (!string.IsNullOrWhiteSpace(message))
                        countError++;
                }

                if (count == 0) break;
                //Show a progress report in the header
                Message = new InfoMessageType("Waiting for " + count + " pictures to be uploaded to eBay.");
                Thread.Sleep(100);
            }
            
            // A single failed row fails the whole update; the caller gets the failure count in
            // errorMessage.
            if (countError > 0)
            {
                errorMessage = new ErrorMessageType(countError +
                    " pictures could not be uploaded to eBay. Please upload them manually");
                return false;
            }

            this.Message = null;
            

            int i = 0;
            // Every row has an UploadedPath here, so slot i gets row i's URL.
            foreach (DataRow dr in _dtPictures.Rows)
            {
                string uploadedPath = dr["UploadedPath"] as string;
                item.PictureDetails.PictureURL[i++] = uploadedPath;
            }

            item.PictureDetails.PhotoDisplay
                = PhotoDisplayCodeType.PicturePack;
            item.PictureDetails.PhotoDisplaySpecified = true;

            return true;
        }

        /// <summary>
        /// Sets the pictures to the uploaded pictures saved in the database.
        /// </summary>
        /// <param name="item"></param>
        private void UpdateItemToDeleteAllPictures(ItemType item)
        {
            // Read from the database, because _dtPictures is empty when this runs. Rows without
            // UploadedPath are skipped, so the array can be empty.
            List<string> ls = new List<string>();
            //To delete all the pictures from eBay, read all the pictures from database.
            DataTable dt = DbManager.GetAllPicturesForProduct(_productID);
            foreach (DataRow dr in dt.Rows)
            {
                string uploadedPath = dr["UploadedPath"] as string;
                if (string.IsNullOrWhiteSpace(uploadedPath))
                    continue;
                ls.Add(uploadedPath);
            }

            if (item.PictureDetails == null)
            {
                item.PictureDetails = new PictureDetailsType();
            }
            item.PictureDetails.PictureURL = ls.ToArray();
        }

        /// <summary>
        /// Counts the non-blank display entries, not the rows, so a row with no path is not
        /// counted.
        /// </summary>
        public int PictureCount
        {
            get
            {
                int counter = 0;
                foreach (String path in PictureSource)
                {
                    if (string.IsNullOrWhiteSpace(path)) continue;
                    ++counter;
                }
                return counter;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="filenames"></param>
        public void AddImages(string[] filenames, bool doNotUploadToeBay = false)
        {
            // Each non-blank file is appended as a new picture. Once 12 rows exist, the rest are
            // refused. At most one upload follows, and only when immediate upload is enabled. An
            // exception ends the loop silently, and pictures added before it stay saved.
            IsUIEnabled = false;
            bool tempCheck = this.IsLocalPathChecked;
            try
            {
                this.IsLocalPathChecked = true;
                UtilsType.DoEvents();
                foreach (var filename in filenames)
                {
                    if (string.IsNullOrWhiteSpace(filename)) continue;
                    // false avoids an upload per file; the single upload below covers them all.
                    ReplaceImage(-1, filename, false);
                }

                if (MainWindowViewModel.UploadPicturesImmediateEnabled && !doNotUploadToeBay)
                {
                    UploadPicturesCommand.Execute(null);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this.IsLocalPathChecked = tempCheck;
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="picIndex"></param>
        /// <param name="filename"></param>
        /// <param name="doUploadToeBayAlso"></param>
        /// <returns>true if the picture got replaced.</returns>
        internal bool ReplaceImage(int picIndex, string filename, bool doUploadToeBayAlso)
        {
            //If the last one is being replaced, then treat it like a remove.
            if (string.IsNullOrWhiteSpace(filename))
            {
                // A blank filename removes the picture at picIndex; picIndex -1 then just returns
                // false.
                return RemovePicture(picIndex);
            }

            IsUIEnabled = false;
            bool savedIsLocalPathChecked = this.IsLocalPathChecked;
            this.IsLocalPathChecked = true;
            try
            {
                //Always import as new picture.
                var dop = new PictureDOType();
                dop.InitializeUsingFile(filename);
                long newID = DbManager.SavePicture(dop);
                // A non-positive ID from SavePicture is treated as a failed save.
                if (newID <= 0)
                    return false;

                bool ret = SetPictureByID(newID, picIndex);

                if (ret && doUploadToeBayAlso && MainWindowViewModel.UploadPicturesImmediateEnabled)
                {
                    UploadPicturesCommand.Execute(null);
                }

                return ret;
            }
            finally
            {
                // Restored only on a change, to avoid a needless rebuild of the display list.
                if (this.IsLocalPathChecked != savedIsLocalPathChecked)
                {
                    this.IsLocalPathChecked = savedIsLocalPathChecked;
                }
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// This does not use call back to save the setting. It saves directly to DB.
        /// </summary>
        private void SaveSettingShowPicturesFrom()
        {
            //If Owner is null that means this is an MainWindow
            if (this.Owner == null) return;

            // The key is the owner prefix followed by the ShowPicturesFrom enum name. Other owners
            // store nothing. The value is written as bool.ToString(), which bool.TryParse reads
            // back.
            string settingName = "";
            if (this.Owner is ProductEditorViewModel)
            {
                settingName = "ProductEditor_";
            }
            else if (this.Owner is VariationsViewModel)
            {
                settingName = "Variations_";
            }
            else
            {
                return;
            }

            settingName = settingName + SettingNameEnum.ShowPicturesFrom;
            DbManager.SaveSettings(settingName, this.IsLocalPathChecked.ToString());
        }

        /// <summary>
        /// No owner, an unknown owner or no stored value selects the local view. An unparsable
        /// value leaves the field as it is.
        /// </summary>
        private void SetIsLocalPathSelectedFromSettings()
        {
            if (this.Owner == null)
            {
                IsLocalPathChecked = true;
                return;
            }

            string settingName = "";
            if (this.Owner is ProductEditorViewModel)
            {
                settingName = "ProductEditor_";
            }
            else if (this.Owner is VariationsViewModel)
            {
                settingName = "Variations_";
            }
            else
            {
                IsLocalPathChecked = true;
                return;
            }

            settingName = settingName + SettingNameEnum.ShowPicturesFrom;
            string value = DbManager.GetSettingValue(settingName);
            if (string.IsNullOrWhiteSpace(value))
            {
                IsLocalPathChecked = true;
                return;
            }
            try
            {
                bool newValue;
                if (bool.TryParse(value, out newValue))
                {
                    IsLocalPathChecked = newValue;
                }
            }
            catch (Exception)
            {
                IsLocalPathChecked = true;
            }
        }

        /// <summary>
        /// Indexes are bounded by PictureCount. The row is copied to a new row, the original is
        /// removed, and the copy is inserted at toIdx in the shortened table. Example: A,B,C moving
        /// 0 to 2 gives B,C,A. Nothing is saved here.
        /// </summary>
        internal void MovePicture(int fromIdx, int toIdx)
        {
            //Invalid index
            if (fromIdx < 0 || fromIdx >= this.PictureCount) return;
            if (toIdx < 0 || toIdx >= this.PictureCount) return;

            LogManager.LogDebug("Moving image from idx: " + fromIdx + " to idx: " + toIdx);
            IsUIEnabled = false;
            DataRow drFrom = null;
            DataRow drTo = null;

            try
            {
                drFrom = _dtPictures.Rows[fromIdx];

                drTo = _dtPictures.NewRow();
                for (int i = 0; i < drTo.ItemArray.Length; i++)
                {
                    drTo[i] = drFrom[i];
                }

                _dtPictures.Rows.RemoveAt(fromIdx);

                if (fromIdx < toIdx)
                {
                    _dtPictures.Rows.InsertAt(drTo, toIdx);
                }
                else
                {
                    _dtPictures.Rows.InsertAt(drTo, toIdx);
                }
                ImageSourceChanged();
            }
            finally
            {
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Keeps only the pictures with the given IDs, adds the missing ones
        /// and orders them as in the given list.
        /// </summary>
        /// <param name="pictureIDsToKeep"></param>
        internal void SetSpecifiedPictureIDsOnly(List<long> pictureIDsToKeep)
        {
            // null is treated as an empty list, which removes every picture. Missing IDs are
            // loaded through SetPictureByID, which saves and can refuse a picture that is not
            // found, already present or over the 12 limit.
            IsUIEnabled = false;
            try
            {
                if (pictureIDsToKeep == null)
                {
                    pictureIDsToKeep = new List<long>();
                }

                List<long> existingPictureIDs = new List<long>();
                List<DataRow> rowsToRemove = new List<DataRow>();
                foreach (DataRow drPicture in _dtPictures.Rows)
                {
                    long pictureID = Convert.ToInt64(drPicture["PictureID"]);
                    existingPictureIDs.Add(pictureID);
                    if (pictureIDsToKeep.Contains(pictureID)) continue;
                    rowsToRemove.Add(drPicture);
                }

                foreach (DataRow drPicture in rowsToRemove)
                {
                    _dtPictures.Rows.Remove(drPicture);
                }

                foreach (long pictureID in pictureIDsToKeep)
                {
                    if (!existingPictureIDs.Contains(pictureID))
                    {
                        SetPictureByID(pictureID, -1);
                    }
                }

                Dictionary<long, DataRow> rowsByPictureID = new Dictionary<long, DataRow>();
                foreach (DataRow drPicture in _dtPictures.Rows)
                {
                    long pictureID = Convert.ToInt64(drPicture["PictureID"]);
                    rowsByPictureID.Add(pictureID, drPicture);
                }

                //Keep the same order as the passed IDs.
                DataTable dtOrdered = _dtPictures.Clone();
                foreach (long pictureID in pictureIDsToKeep)
                {
                    DataRow drKept;
                    if (rowsByPictureID.TryGetValue(pictureID, out drKept))
                    {
                        dtOrdered.ImportRow(drKept);
                    }
                }
                _dtPictures = dtOrdered;
                ImageSourceChanged();
            }
            finally
            {
                IsUIEnabled = true;
            }
        }
    }
}
