namespace Main.ViewModel
{
    /// <summary>
    /// The make, model, years, submodel cascade of the scooters, for US motorcycles, under its own header.
    /// </summary>
    public class ListingCompatibilitiesUSMotorcyclesViewModel : ListingCompatibilitiesUSScootersViewModel
    {
        public ListingCompatibilitiesUSMotorcyclesViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - US Motorcycles";
        }
    }
}
