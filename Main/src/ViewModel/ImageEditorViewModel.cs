/*
 * Holds the image editor's bindable state: a collection of image source strings and the selected
 * image, both assigned through SetNotifyingProperty.
 */
namespace Main.ViewModel
{
    public class ImageEditorViewModel : BaseViewModel
    {
        private Common.MyObservableCollection<string> _imageSource;
        /// <summary>
        /// The setter is private, so only this class can replace the collection; others can still
        /// add, remove or change its entries.
        /// </summary>
        public Common.MyObservableCollection<string> ImageSource
        {
            get
            {
                return _imageSource;
            }

            private set
            {
                SetNotifyingProperty(() => this.ImageSource, ref this._imageSource, value);
            }
        }

        private string _selectedImage;
        public string SelectedImage
        {
            get
            {
                return _selectedImage;
            }

            set
            {
                SetNotifyingProperty(() => this.SelectedImage, ref this._selectedImage, value);
            }
        }

        public ImageEditorViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Image Editor";

            ImageSource = Common.MyObservableCollection<string>.CreateObservableCollection();

            // Seeds twelve empty strings so the collection starts with twelve slots, each blank
            // until an image source is set.
            for(int i = 0; i < 12; i++)
            {
                ImageSource.Add(string.Empty);
            }
        }

    }//eof class
}//eof namespace
