namespace Main.ViewModel
{
    /// <summary>
    /// The product pictures shown as one flat row of tiles, as the variation pictures are. The
    /// pictures and their handling are those of ProductPicturesViewModel.
    /// </summary>
    public class ProductPicturesFlatViewModel : ProductPicturesViewModel
    {
        public ProductPicturesFlatViewModel(BaseViewModel owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The number of pictures held; tiles past it are empty.
        /// </summary>
        public int PictureCount
        {
            get
            {
                return GetPictures().Rows.Count;
            }
        }
    }
}
