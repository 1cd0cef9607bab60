/*
 * Loads the pictures that match a SQL condition, shows them as a list and lets the user edit a
 * picture title or point a set of selected pictures at a new directory. Initialize stores the
 * condition and its parameter values, and ShowPictures runs the query. ShowPictures keeps the
 * resulting DataTable and turns each row into a PictureDOType in AvailablePictures. Title edits
 * are written back through that DataTable, so Initialize must run before SaveChangesToPicture. The
 * bulk command opens a child view model on the current selection. When that child asks to close,
 * the query runs again, which reloads the list and clears the selection.
 */
#region

using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Main.DataObject;
using Main.DatabaseManager;
using Main.Helper;

#endregion

namespace Main.ViewModel
{
    /// <summary>
    ///     Show all  pictures of selected items.
    /// </summary>
    public class ShowPicturesViewModel : BaseViewModel
    {
        /// <summary>
        /// Created the first time the command property is read, then reused.
        /// </summary>
        private RelayCommand _bulkReviseDirectoryOfSelectedPicturesCommand;
        /// <summary>
        /// The setters keep these two flags from both being true at once, but both can be false,
        /// and then both views are collapsed.
        /// </summary>
        private bool _isGridViewChecked;
        private bool _isPicturesViewChecked;

        /// <summary>
        /// The setters of these three flags allow at most one of them to be true. The choice
        /// decides which of the two sizes HeightOrWidth writes to.
        /// </summary>
        private bool _isHeightChecked;
        private bool _isWidthChecked;
        private bool _isHeightAndWidthChecked;
        /// <summary>
        /// The size picked last. Setting it copies the value into PictureHeight, PictureWidth or
        /// both.
        /// </summary>
        private int _heightOrWidth;
        private int _pictureHeight;
        private int _pictureWidth;

        private MyObservableCollection<PictureDOType> _availablePictures;
        private List<PictureDOType> _selectedPictures;
        /// <summary>
        /// The child view model for the bulk directory change, or null when none is open.
        /// </summary>
        private BaseViewModel _exShowPicturesViewModelObj;

        /// <summary>
        /// Kept after loading so that SaveChangesToPicture can find a picture's row by its key and
        /// save it.
        /// </summary>
        private DataTable _dtPictures;
        /// <summary>
        /// Kept from Initialize so ShowPictures can run the same query again after the bulk dialog
        /// closes.
        /// </summary>
        private string _sqlCondition;
        private List<object> _parameterValues;

        #region Commands To Bind To

        public RelayCommand BulkReviseDirectoryOfSelectedPicturesCommand
        {
            get
            {
                return _bulkReviseDirectoryOfSelectedPicturesCommand ?? (_bulkReviseDirectoryOfSelectedPicturesCommand = new RelayCommand(p1 => BulkReviseDirectoryOfSelectedPictures(), false));
            }
        }

        #endregion

        #region PUBLIC

        public bool IsBulkReviseDirectoryButtonVisible
        {
            get
            {
                // True only when at least one picture is loaded. The AvailablePictures setter and
                // ShowPictures raise the change notice for this property.
                if (AvailablePictures != null && AvailablePictures.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public MyObservableCollection<int> AvailableSizes
        {
            // Builds a new collection on every read. The default size of 96 set in the constructor
            // is one of these values.
            get { return MyObservableCollection<int>.CreateObservableCollection(new[] { 48, 72, 96, 120, 144, 168, 192, 226, 240 }); }
        }

        // View Types:
        public bool IsGridViewChecked
        {
            get { return _isGridViewChecked; }
            set
            {
                if (_isGridViewChecked != value)
                {
                    _isGridViewChecked = value;
                    // Only turning a flag on clears the other one. Setting the other flag to false
                    // does not reach back here, because its setter clears nothing when its value
                    // is false.
                    if (value)
                    {
                        IsPicturesViewChecked = false; // avoid loop because of binding to property.
                    }
                    OnPropertyChanged(GetPropertyName(() => IsGridViewChecked));
                    // The two visibility properties are derived from the flags, so their change
                    // notices are raised here as well.
                    OnPropertyChanged(GetPropertyName(() => GridViewTypeVisibility));
                    OnPropertyChanged(GetPropertyName(() => PicturesViewTypeVisibility));
                }
            }
        }

        public bool IsPicturesViewChecked
        {
            get { return _isPicturesViewChecked; }
            set
            {
                if (_isPicturesViewChecked != value)
                {
                    _isPicturesViewChecked = value;
                    if (value)
                    {
                        IsGridViewChecked = false; // avoid loop because of binding to property.
                    }
                    OnPropertyChanged(GetPropertyName(() => IsPicturesViewChecked));
                    OnPropertyChanged(GetPropertyName(() => GridViewTypeVisibility));
                    OnPropertyChanged(GetPropertyName(() => PicturesViewTypeVisibility));
                }
            }
        }

        public string GridViewTypeVisibility
        {
            get
            {
                if (IsGridViewChecked)
                {
                    // Returns the enum's name as a string ("Visible" or "Collapsed"), not the
                    // Visibility value itself.
                    return Visibility.Visible.ToString();
                }
                return Visibility.Collapsed.ToString();
            }
        }

        public string PicturesViewTypeVisibility
        {
            get
            {
                if (IsPicturesViewChecked)
                {
                    return Visibility.Visible.ToString();
                }
                return Visibility.Collapsed.ToString();
            }
        }

        public bool IsHeightChecked
        {
            get { return _isHeightChecked; }
            set
            {
                if (_isHeightChecked != value)
                {
                    _isHeightChecked = value;
                    // Same rule as the other size flags: turning this one on clears the other two.
                    // Turning it off leaves no mode chosen.
                    if (value)
                    {
                        IsWidthChecked = false;
                        IsHeightAndWidthChecked = false;
                    }
                    OnPropertyChanged(GetPropertyName(() => IsHeightChecked));
                }
            }
        }

        public bool IsWidthChecked
        {
            get { return _isWidthChecked; }
            set
            {
                if (_isWidthChecked != value)
                {
                    _isWidthChecked = value;
                    if (value)
                    {
                        IsHeightChecked = false;
                        IsHeightAndWidthChecked = false;
                    }
                    OnPropertyChanged(GetPropertyName(() => IsWidthChecked));
                }
            }
        }

        public bool IsHeightAndWidthChecked
        {
            get { return _isHeightAndWidthChecked; }
            set
            {
                if (_isHeightAndWidthChecked != value)
                {
                    _isHeightAndWidthChecked = value;
                    if (value)
                    {
                        IsHeightChecked = false;
                        IsWidthChecked = false;
                    }
                    OnPropertyChanged(GetPropertyName(() => IsHeightAndWidthChecked));
                }
            }
        }

        public int HeightOrWidth
        {
            get { return _heightOrWidth; }
            set
            {
                if (_heightOrWidth != value)
                {
                    _heightOrWidth = value;
                    OnPropertyChanged(GetPropertyName(() => HeightOrWidth));
                    // Example: with height and width checked, setting 120 makes both sizes 120.
                    // When no mode is checked, the else branch sets only the width. Changing the
                    // mode alone does not re-apply the current size; only a new, different value
                    // does.
                    if (IsHeightAndWidthChecked)
                    {
                        PictureHeight = value;
                        PictureWidth = value;
                    }
                    else if (IsHeightChecked)
                    {
                        PictureHeight = value;
                    }
                    else
                    {
                        PictureWidth = value;
                    }
                }
            }
        }

        public int PictureHeight
        {
            get { return _pictureHeight; }
            set
            {
                if (_pictureHeight != value)
                {
                    _pictureHeight = value;
                    OnPropertyChanged(GetPropertyName(() => PictureHeight));
                }
            }
        }

        public int PictureWidth
        {
            get { return _pictureWidth; }
            set
            {
                if (_pictureWidth != value)
                {
                    _pictureWidth = value;
                    OnPropertyChanged(GetPropertyName(() => PictureWidth));
                }
            }
        }

        public MyObservableCollection<PictureDOType> AvailablePictures
        {
            get { return _availablePictures; }
            private set
            {
                if (_availablePictures != value)
                {
                    _availablePictures = value;
                    OnPropertyChanged(GetPropertyName(() => AvailablePictures));
                    OnPropertyChanged(GetPropertyName(() => TotalNbrOfPictures));
                    OnPropertyChanged(GetPropertyName(() => IsBulkReviseDirectoryButtonVisible));
                }
            }
        }

        public List<PictureDOType> SelectedPictures
        {
            get { return _selectedPictures; }
            set
            {
                if (_selectedPictures != value)
                {
                    _selectedPictures = value;
                    OnPropertyChanged(GetPropertyName(() => SelectedPictures));
                    OnPropertyChanged(GetPropertyName(() => TotalNbrOfPicturesSelected));
                }
            }
        }

        public int TotalNbrOfPictures
        {
            get { return AvailablePictures != null ? AvailablePictures.Count : 0; }
        }

        public int TotalNbrOfPicturesSelected
        {
            get
            {
                if (SelectedPictures == null)
                {
                    return 0;
                }
                return SelectedPictures.Count;
            }
        }

        public BaseViewModel ExShowPicturesViewModelObj
        {
            get { return _exShowPicturesViewModelObj; }
            private set
            {
                if (_exShowPicturesViewModelObj != value)
                {
                    _exShowPicturesViewModelObj = value;
                    OnPropertyChanged(GetPropertyName(() => ExShowPicturesViewModelObj));
                }
            }
        }

        #endregion

        #region Constructor, Destructor, Initialize

        /// <summary>
        /// IsHeightAndWidthChecked is set before HeightOrWidth, so the default of 96 goes to both
        /// the height and the width.
        /// </summary>
        public ShowPicturesViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Show Pictures";
            ViewTitle = "Pictures for selected products";
            AvailablePictures = MyObservableCollection<PictureDOType>.CreateObservableCollection();
            SelectedPictures = new List<PictureDOType>();

            IsGridViewChecked = true;
            IsHeightAndWidthChecked = true;
            HeightOrWidth = 96;
        }

        /// <summary>
        /// Stores the condition and parameters before loading, so that a later reload can use them
        /// again.
        /// </summary>
        internal void Initialize(string sqlCondition, List<object> parameterValues)
        {
            _sqlCondition = sqlCondition;
            _parameterValues = parameterValues;
            ShowPictures();
        }

        #endregion

        #region Initialize and Refresh Data from Database

        private void ShowPictures()
        {
            // The condition is joined to the base pictures SQL with AND. It must therefore be a
            // fragment that is valid after AND, and its parameters must agree with
            // _parameterValues.
            var sql = DbManager.GetPicturesViewSQL() + " AND " + _sqlCondition;
            _dtPictures = DbManager.ExecuteSelectSQLWithParameterValues(sql, _parameterValues, null, null, true);
            
            DataColumn dcPK = _dtPictures.Columns["PictureID"];
            // The primary key on PictureID is what lets Rows.Find in SaveChangesToPicture look up
            // a row.
            _dtPictures.PrimaryKey = new[] { dcPK };
            dcPK.AutoIncrement = true;
            // This writes the field directly instead of going through the setter, so the change
            // notices are raised one by one at the end of the method.
            _availablePictures = MyObservableCollection<PictureDOType>.CreateObservableCollection();
            foreach (DataRow dr in _dtPictures.Rows)
            {
                var picture = new PictureDOType();
                picture.UpdateLocalFromDataRow(dr);
                _availablePictures.Add(picture);
            }
            // The same list instance is cleared instead of replaced, so the SelectedPictures
            // setter never runs and its notices are raised below.
            SelectedPictures.Clear();

            OnPropertyChanged(GetPropertyName(() => AvailablePictures));
            OnPropertyChanged(GetPropertyName(() => TotalNbrOfPictures));
            OnPropertyChanged(GetPropertyName(() => SelectedPictures));
            OnPropertyChanged(GetPropertyName(() => TotalNbrOfPicturesSelected));
            OnPropertyChanged(GetPropertyName(() => IsBulkReviseDirectoryButtonVisible));
        }

        #endregion

        #region Save Changes

        /// <summary>
        /// Only delegates. Only the title is copied to the row.
        /// </summary>
        public void UpdateTitle(PictureDOType pictureDO)
        {
            SaveChangesToPicture(pictureDO);
        }

        internal void SaveChangesToPicture(PictureDOType pictureDO)
        {
            // If no row has this PictureID, nothing is saved and no message is given.
            DataRow dr = _dtPictures.Rows.Find(pictureDO.PictureID);
            if (dr != null)
            {
                dr["Title"] = pictureDO.PictureTitle; // we only change title
                DbManager.SaveChanges(_dtPictures, TableNamesEnum.Pictures.ToString(), null, null, "");
            }
        }

        #endregion

        #region Manage pictures

        /// <summary>
        /// Sets the owner's message to report progress and the final result, and only when an owner
        /// exists. The message gives only the number of failed pictures; the reasons collected per
        /// PictureID are not shown.
        /// </summary>
        internal void ReviseDirectoryOfSelectedPictures(string newDirectoryForPictures)
        {
            if (Owner != null)
            {
                Owner.Message = new InfoMessageType("Changing picture path of selected pictures. Please stand by...");
            }
            var failingPictures = new Dictionary<long, string>();
            foreach (PictureDOType pictureDO in SelectedPictures)
            {
                if (string.IsNullOrWhiteSpace(pictureDO.LocalPath))
                {
                    failingPictures.Add(pictureDO.PictureID, " has no local path.");
                    continue;
                }
                var fileInfo = new FileInfo(pictureDO.LocalPath);
                var directory = fileInfo.DirectoryName;
                var filename = fileInfo.Name;
                // Only the file name is kept. For example, a LocalPath of old\a.jpg with the new
                // directory new gives new\a.jpg.
                var newPath = Path.Combine(newDirectoryForPictures, filename);
                // A picture is moved only if a file with the same name already exists in the new
                // directory. Otherwise it is recorded as failed and left unchanged.
                if (!File.Exists(newPath))
                {
                    failingPictures.Add(pictureDO.PictureID, "Path = '" + newPath + "': Old picture by this name is not found in the new directory.");
                    continue;
                }
                // The shared PictureDOType is changed in place and saved through DbManager.
                // _dtPictures is not updated here, and the reload after the dialog closes brings
                // it up to date.
                pictureDO.LocalPath = newPath;
                DbManager.UpdateLocalPathOfPicture(pictureDO, null, null);
            }
            if (failingPictures.Count > 0)
            {
                if (Owner != null)
                {
                    Owner.Message = new ErrorMessageType(string.Format("{0} pictures failed to update.", failingPictures.Count));
                }
            }
            else
            {
                if (Owner != null)
                {
                    Owner.Message = new InfoMessageType("All selected pictures updated with new picture path.");
                }
            }
        }
        
        private void BulkReviseDirectoryOfSelectedPictures()
        {
            // With nothing selected, no dialog is opened; the user only gets an error message.
            if (TotalNbrOfPicturesSelected == 0)
            {
                if (Owner != null)
                {
                    Owner.Message = new ErrorMessageType("Please select at least one picture.");
                }
                return;
            }
            // The child receives this view model and the current selection list itself, not a
            // copy.
            ExShowPicturesViewModelObj = new BulkReviseDirectoryViewModel(this, SelectedPictures);
            ExShowPicturesViewModelObj.RequestClose += ExShowPicturesViewModelObj_RequestClose;
        }

        private void ExShowPicturesViewModelObj_RequestClose(object sender, EventArgs e)
        {
            // Unsubscribes before dropping the reference. ShowPictures then reloads the list from
            // the database and clears the selection.
            ExShowPicturesViewModelObj.RequestClose -= ExShowPicturesViewModelObj_RequestClose;
            ExShowPicturesViewModelObj = null;
            ShowPictures();
        }

        #endregion
    }
}
