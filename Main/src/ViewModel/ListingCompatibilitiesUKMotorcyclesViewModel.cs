namespace Main.ViewModel
{
    /// <summary>
    /// The make, model, years, submodel cascade of the scooters, for UK motorcycles, under its own header.
    /// </summary>
    public class ListingCompatibilitiesUKMotorcyclesViewModel : ListingCompatibilitiesUSScootersViewModel
    {
        public ListingCompatibilitiesUKMotorcyclesViewModel(BaseViewModel owner, bool isTemplate)
            : base(owner, isTemplate)
        {
            this.Header = "Compatibilities - UK Motorcycles";
        }
    }
}
