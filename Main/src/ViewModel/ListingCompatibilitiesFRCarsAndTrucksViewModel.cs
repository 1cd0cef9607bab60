namespace Main.ViewModel
{
    /// <summary>
    /// The make, model, periods, type and engine cascade of the ES cars and trucks, for FR cars and trucks, under its own header.
    /// </summary>
    public class ListingCompatibilitiesFRCarsAndTrucksViewModel : ListingCompatibilitiesESCarsAndTrucksViewModel
    {
        public ListingCompatibilitiesFRCarsAndTrucksViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - FR Cars & Trucks";
        }
    }
}
