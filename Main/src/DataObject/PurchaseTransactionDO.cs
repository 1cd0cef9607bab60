using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// One line of a purchase: the product, the quantity bought and its sub total.
    /// </summary>
    public class PurchaseTransactionDO : BaseDOType
    {
        public long ProductID { get; set; }
        public int Quantity { get; set; }
        public double SubTotal { get; set; }
    }
}
