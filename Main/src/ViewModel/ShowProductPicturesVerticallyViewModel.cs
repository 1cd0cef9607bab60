/*
 * Shows the same product pictures as its base view, under the header "Pictures", and copies the
 * main window's selected picture height and width once at construction as read-only values for
 * binding.
 */
using Common;
using Main.DataObject;
using System.Windows;

namespace Main.ViewModel
{
    public class ShowProductPicturesVerticallyViewModel : ShowProductPicturesViewModel
    {
        public long PictureHeight { get; private set; }
        public long PictureWidth { get; private set; }

        #region CONSTRUCTORS

        public ShowProductPicturesVerticallyViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Pictures";

            PictureHeight = MainWindowViewModel.SelectedPictureHeight;
            PictureWidth = MainWindowViewModel.SelectedPictureWidth;
        }
        #endregion
    }
}
