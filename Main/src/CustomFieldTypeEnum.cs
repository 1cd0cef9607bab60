/*
 * Enumerates the four record kinds used to type custom fields.
 */
namespace Main
{
    public enum CustomFieldTypeEnum
    {
        Products,
        Sales,
        Consignors,
        Suppliers
    }
}
