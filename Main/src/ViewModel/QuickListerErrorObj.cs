using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Why a quick-listed listing failed, with the listing it was based on and the values sent.
    /// </summary>
    public class QuickListerErrorObj
    {
        public string ErrorMessage;
        public ListingModesEnum ListingMode;
        public long TemplateListingID;
        public string Title;
        public string ListingType;
        public double Price;
        public int Quantity;
        public string DurationInDays;
    }
}
