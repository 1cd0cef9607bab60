namespace Main.ViewModel
{
    /// <summary>
    /// The picture shown in the preview window while the pointer rests on a picture tile.
    /// </summary>
    public class ShowPictureViewModel : BaseViewModel
    {
        private string _pictureSource = null;
        /// <summary>
        /// The path or address of the picture to show.
        /// </summary>
        public string PictureSource
        {
            get
            {
                return _pictureSource;
            }
            set
            {
                SetNotifyingProperty(() => PictureSource, ref _pictureSource, value);
            }
        }
    }
}
