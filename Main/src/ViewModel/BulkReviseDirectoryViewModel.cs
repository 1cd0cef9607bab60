/*
 * Rewrites the stored local folder of a set of pictures handed in at construction. The bound
 * ChangeIt command first checks that both paths are entered. It then replaces the OldPath prefix
 * of each matching picture's LocalPath with NewPath and saves each changed picture through
 * DbManager. Finally it closes this view and reports completion to the owner. Matching ignores
 * case and requires the old prefix to end at a folder boundary.
 */
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace Main.ViewModel
{
    public class BulkReviseDirectoryViewModel: BaseViewModel
    {
        #region PROPERTIES
        #region COMMANDS
        private Main.Helper.RelayCommand _changeItCommand;
        public Main.Helper.RelayCommand ChangeItCommand
        {
            get
            {
                if (_changeItCommand == null)
                {
                    // Created on first read and reused after that, so every binding shares one
                    // command; the command parameter is ignored.
                    _changeItCommand = new Main.Helper.RelayCommand(p1 => this.ChangeIt());
                }
                return _changeItCommand;
            }
        }

        #endregion

        private string _oldPath;
        public string OldPath
        {
            get { return _oldPath; }
            set
            {
                if (_oldPath != value)
                {
                    _oldPath = value;
                    this.OnPropertyChanged("OldPath");
                }
            }
        }

        private string _newPath;
        public string NewPath
        {
            get { return _newPath; }
            set
            {
                if (_newPath != value)
                {
                    _newPath = value;
                    this.OnPropertyChanged("NewPath");
                }
            }
        }

        private List<PictureDOType> _selectedPictures;
        #endregion

        #region CONSTRUCTORS
        public BulkReviseDirectoryViewModel(BaseViewModel owner,
            List<PictureDOType> SelectedPictures)
            : base(owner)
        {
            // The list is kept by reference, and ChangeIt edits LocalPath on these same objects,
            // so callers see the new paths in memory even where DbManager.SavePicture does not
            // report a save.
            _selectedPictures = SelectedPictures;
        }
        #endregion

        #region COMMAND'S TARGET METHODS
        private void ChangeIt()
        {
            Message = null;
            if (string.IsNullOrWhiteSpace(OldPath))
            {
                Message = new ErrorMessageType("Directory Path to replace must be entered.");
                return;
            }

            if (string.IsNullOrWhiteSpace(NewPath))
            {
                Message = new ErrorMessageType("New Directory Path must be entered.");
                return;
            }

            // With no pictures the method returns quietly: no message is shown and the view stays
            // open.
            if (_selectedPictures == null || _selectedPictures.Count == 0)
            {
                return;
            }

            this.Message = new InfoMessageType("Replacing old path with new path. Please stand by...");
            int updatedCount = 0;
            foreach (PictureDOType pictureDO in _selectedPictures)
            {
                // Skips pictures whose path does not start with OldPath (ignoring case) or where
                // OldPath ends in the middle of a folder name. With OldPath "C:\Pics",
                // "C:\Pics\a.jpg" matches, but "C:\Pictures\a.jpg" does not, because the character
                // after the prefix is 'u' and not a separator. A path exactly equal to OldPath
                // also matches.
                if (pictureDO.LocalPath == null ||
                    !pictureDO.LocalPath.ToLower().StartsWith(OldPath.ToLower()) ||
                    (pictureDO.LocalPath.Length > OldPath.Length &&
                     !OldPath.EndsWith("\\") && !OldPath.EndsWith("/") &&
                     pictureDO.LocalPath[OldPath.Length] != '\\' &&
                     pictureDO.LocalPath[OldPath.Length] != '/'))
                {
                    continue;
                }

                //Get the filename alone without the path. and stick it to NewPath.
                int oldPathLength = OldPath.Length;
                // Keeps everything after the prefix, including any leading separator:
                // "C:\Pics\a.jpg" with OldPath "C:\Pics" and NewPath "D:\Img" becomes "D:\Img" +
                // "\a.jpg" = "D:\Img\a.jpg".
                string filename = pictureDO.LocalPath.Substring(oldPathLength);
                pictureDO.LocalPath = NewPath + filename;

                if (DbManager.SavePicture(pictureDO) > 0)
                {
                    updatedCount++;
                }
            }

            Message = null;
            // The view is closed before the final message is set, so the completion notice appears
            // on the owner and not here.
            CloseCommand.Execute(null);
            if (Owner != null)
            {
                Owner.Message = new InfoMessageType("Path for all selected pictures completed.");
            }
        }
        #endregion
    }
}
