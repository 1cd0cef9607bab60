/*
 * Describes one queued request: what it asks for, its priority and status, when it runs, how often
 * it was retried, and the site, user, category, item, order, rule, product and date ranges it
 * applies to. Both constructors stamp the entry with this computer's name. CopyFrom overwrites
 * every property from another entry, so one object can take on another's state in place.
 */
using Common.DataObject;
using System;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// A request waiting in the queue for the background tasks: what to do, for what, when, and
    /// how it went.
    /// </summary>
    public class QueueEntryDOType : BaseDOType
    {
        public long EntryID { get; set; }
        public RequestCodeType RequestCode { get; set; }
        public PriorityCodeType Priority { get; set; }
        public CurrentStatusCodeType CurrentStatus { get; set; }
        /// <summary>
        /// Unlike CurrentStatus, CompletionStatus is nullable, so it stays null until a result is
        /// set.
        /// </summary>
        public CompletionStatusCodeType? CompletionStatus { get; set; }
        public string CompletionMessage { get; set; }
        public bool IsOneTimeOnly { get; set; }
        public bool IsForeground { get; set; }
        public DateTime? ScheduledTime { get; set; }
        public bool IsUserCreated { get; set; }
        public string ClientComputerName { get; set; }
        /// <summary>
        /// RetryCount starts at 0 for a new entry.
        /// </summary>
        public int RetryCount { get; set; }
        public SiteCodeType? SiteID { get; set; }
        public string eBayUserID { get; set; }
        public string CategoryID { get; set; }
        public string eBayItemID { get; set; }
        public string TransactionID { get; set; }
        public string OrderLineItemID { get; set; }
        public string OrderID { get; set; }
        public long? ItemID { get; set; }
        public long? RuleID { get; set; }
        public long? ProductID { get; set; }
        /// <summary>
        /// Two start and end pairs let one request carry two date ranges. Each bound is nullable
        /// and may be left unset.
        /// </summary>
        public DateTime? StartDate_01 { get; set; }
        public DateTime? EndDate_01 { get; set; }
        public DateTime? StartDate_02 { get; set; }
        public DateTime? EndDate_02 { get; set; }

        public QueueEntryDOType()
        {
            // Environment.MachineName is the NetBIOS name of this computer, so a new entry records
            // where it was created. CopyFrom later replaces this name with the source entry's.
            this.ClientComputerName = Environment.MachineName;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the machine name is set before IsForeground.
        /// </summary>
        public QueueEntryDOType(bool isForeground)
            : this()
        {
            this.IsForeground = isForeground;
        }

        /// <summary>
        /// Takes every value of other.
        /// </summary>
        public void CopyFrom(QueueEntryDOType other)
        {
            // Assigns one property at a time with no null check of other, so a null other throws
            // NullReferenceException. A property added to the class must also be assigned here, or
            // it is not copied.
            this.EntryID = other.EntryID;
            this.RequestCode = other.RequestCode;
            this.Priority = other.Priority;
            this.CurrentStatus = other.CurrentStatus;
            this.CompletionStatus = other.CompletionStatus;
            this.CompletionMessage = other.CompletionMessage;
            this.IsOneTimeOnly = other.IsOneTimeOnly;
            this.IsForeground = other.IsForeground;
            this.ScheduledTime = other.ScheduledTime;
            this.IsUserCreated = other.IsUserCreated;
            this.ClientComputerName = other.ClientComputerName;
            this.RetryCount = other.RetryCount;
            this.SiteID = other.SiteID;
            this.eBayUserID = other.eBayUserID;
            this.CategoryID = other.CategoryID;
            this.eBayItemID = other.eBayItemID;
            this.TransactionID = other.TransactionID;
            this.OrderLineItemID = other.OrderLineItemID;
            this.OrderID = other.OrderID;
            this.ItemID = other.ItemID;
            this.RuleID = other.RuleID;
            this.ProductID = other.ProductID;
            this.StartDate_01 = other.StartDate_01;
            this.EndDate_01 = other.EndDate_01;
            this.StartDate_02 = other.StartDate_02;
            this.EndDate_02 = other.EndDate_02;
        }
    }
}
