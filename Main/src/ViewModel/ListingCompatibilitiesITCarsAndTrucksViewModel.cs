namespace Main.ViewModel
{
    /// <summary>
    /// The make, model, periods, type and engine cascade of the ES cars and trucks, for IT cars and trucks, under its own header.
    /// </summary>
    public class ListingCompatibilitiesITCarsAndTrucksViewModel : ListingCompatibilitiesESCarsAndTrucksViewModel
    {
        public ListingCompatibilitiesITCarsAndTrucksViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - IT Cars & Trucks";
        }
    }
}
