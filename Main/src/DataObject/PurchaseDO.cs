/*
 * Plain data holder for a purchase: every member is a settable property, and SupplierID,
 * PurchaseDate and TotalAmount may be null.
 */
using Common;
using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// A purchase from a supplier with its lines.
    /// </summary>
    public class PurchaseDO : BaseDOType
    {
        public long PurchaseID { get; set; }
        public long? SupplierID { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public double? TotalAmount { get; set; }
        public string InvoiceNbr { get; set; }
        /// <summary>
        /// No constructor creates this collection, so it stays null until a caller assigns one.
        /// </summary>
        public MyObservableCollection<PurchaseTransactionDO> PurchaseTransactions { get; set; }
    }
}
