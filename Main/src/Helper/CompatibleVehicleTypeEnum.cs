/*
 * Vehicle compatibility types, each a country code plus a vehicle class, such as US_ATV.
 */
namespace Main.Helper
{
    public enum CompatibleVehicleTypeEnum
    {
        AU_CARS_AND_TRUCKS,
        UK_CARS_AND_TRUCKS,
        US_ATV,
        US_BOATS,
        US_CARS_AND_TRUCKS,
        US_MOTORCYCLES,
        US_SCOOTERS,
        US_SNOWMOBILES,
        US_GOLF_CARTS,
        DE_CARS_AND_TRUCKS
    }
}
