/*
 * Holds an ordered list of picture file paths for bulk editing, plus a display height and width
 * for the previews. Views bind to the list as an observable collection. AddImages, RemovePicture,
 * ReplaceImage and MovePicture edit it in place, while RemoveAllPictures swaps in a new empty
 * collection. Indices given to the edit methods refer to positions in PictureSource at the time of
 * the call.
 */
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Main.ViewModel
{
    public class BulkEditPicturePathsViewModel : BaseViewModel
    {
        #region Bound properties

        Common.MyObservableCollection<string> _pictureSource = null;
        public Common.MyObservableCollection<string> PictureSource
        {
            get
            {
                return _pictureSource;
            }

            // The setter is private, so outside code changes the list through the methods below.
            // Replacing the instance raises change notification so bindings pick up the new
            // collection.
            private set
            {
                SetNotifyingProperty(() => PictureSource, ref _pictureSource, value);
            }
        }

        int _pictureHeight = 0;
        public int PictureHeight
        {
            get
            {
                return _pictureHeight;
            }

            // Change notification is raised only when the value really changes; PictureWidth
            // follows the same rule.
            set
            {
                if (_pictureHeight == value)
                {
                    return;
                }
                _pictureHeight = value;
                OnPropertyChanged("PictureHeight");
            }
        }

        int _pictureWidth = 0;
        public int PictureWidth
        {
            get
            {
                return _pictureWidth;
            }

            set
            {
                if (_pictureWidth == value)
                {
                    return;
                }
                _pictureWidth = value;
                OnPropertyChanged("PictureWidth");
            }
        }



        #endregion

        #region Constructors
        public BulkEditPicturePathsViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Bulk Edit Pictures";
            ViewTitle = "Pictures";
            PictureHeight = 48;
            PictureWidth = 48;
            PictureSource = Common.MyObservableCollection<string>.CreateObservableCollection();
        }
        #endregion

        #region Operational code
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Blank names and names already in the list are skipped, so ["a", "", "a", "b"] on an
        /// empty list yields ["a", "b"].
        /// </summary>
        internal void AddImages(string[] filenames)
        {
            foreach (var filename in filenames)
            {
                if (string.IsNullOrWhiteSpace(filename))
                {
                    continue;
                }
                if (PictureSource.Contains(filename))
                {
                    continue;
                }

                PictureSource.Add(filename);

            }
        }

        /// <summary>
        /// A fresh collection replaces the old one rather than clearing it, so code still holding
        /// the old instance keeps its items.
        /// </summary>
        internal void RemoveAllPictures()
        {
            PictureSource = Common.MyObservableCollection<string>.CreateObservableCollection();
        }
       
        /// <summary>
        /// Returns false without change for an index outside 0..Count-1.
        /// </summary>
        internal bool RemovePicture(int idxToRemove)
        {
            if (idxToRemove < 0 || idxToRemove >= PictureSource.Count)
            {
                return false;
            }
            PictureSource.RemoveAt(idxToRemove);
            return true;
        }
        
        /// <summary>
        /// An index at or past the end appends instead of replacing. A blank name never goes in by
        /// this path.
        /// </summary>
        internal void ReplaceImage(int picIndex, string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                PictureSource.Remove(fileName);
            }
            else if (picIndex >= PictureSource.Count)
            {
                PictureSource.Add(fileName);
            }
            else
            {
                PictureSource[picIndex] = fileName;
            }

        }

        /// <summary>
        /// The item is removed before being reinserted, so toIdx counts positions in the shortened
        /// list. With [A, B, C], moving 0 to 2 gives [B, C], then appends A to give [B, C, A]. A
        /// toIdx past the end also appends.
        /// </summary>
        internal void MovePicture(int fromIdx, int toIdx)
        {
            if (fromIdx < 0 || fromIdx >= PictureSource.Count)
            {
                return;
            }
            if (toIdx < 0)
            {
                return;
            }
            LogManager.LogDebug("Moving image from idx: " + fromIdx + " to idx: " + toIdx);
            var fromFilename = PictureSource[fromIdx];
            PictureSource.RemoveAt(fromIdx);
            if (toIdx < PictureSource.Count)
            {
                PictureSource.Insert(toIdx, fromFilename);
            }
            else
            {
                PictureSource.Add(fromFilename);
            }
        }

        #endregion
    }
}
