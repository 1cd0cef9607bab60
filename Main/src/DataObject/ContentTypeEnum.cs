/*
 * Five short content-type codes, valued from 0 in declaration order.
 */
namespace Main.DataObject
{
    public enum ContentTypeEnum
    {
        PR,
        LT,
        LI,
        SL,
        AMZNSL
    }
}
