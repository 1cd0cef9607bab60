/*
 * Lists the chargeable features, each named by a short code.
 */
namespace Main
{
    public enum ChargeableFeaturesEnum
    {
        WLDE,
        WLSL
    }
}
