using System;

namespace Common.DataObject
{
    /// <summary>
    /// Represents a generic message type
    /// </summary>
    public class MessageDOType
    {
        /// <summary>
        /// Gets or sets MessageID
        /// </summary>
        public string MessageID
        {
            // Plain auto-properties with no validation or change notification. Unset strings stay
            // null, and the enum properties hold their zero values.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets MessageType
        /// </summary>
        /// Example: Error
        public MessageType MessageType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets MessageText
        /// </summary>
        /// Example: PartNumber or SKU and VendorItemID are both required.
        public string MessageText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets MessageSource
        /// </summary>
        public MessageSource MessageSource
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets TechMessage
        /// </summary>
        /// Example: InnerException of the .Net technical error.
        public string TechMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets InputData
        /// </summary>
        /// Example: ErrorMessage = "Missing Required Data", InputData="PartNumber="
        public string InputData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets CreationDate
        /// </summary>
        public DateTime CreationDate
        {
            // If never set, this is DateTime.MinValue.
            get;
            set;
        }
    }
}
