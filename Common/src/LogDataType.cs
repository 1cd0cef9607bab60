/*
 * Holds one log entry: its creation time and creating thread are fixed when the object is built,
 * while category and text are set afterwards.
 */
#region Using

using System;
using System.Threading;

#endregion

namespace Common
{
    /// <summary>
    /// Internal class for holding the Log Data Type
    /// </summary>
    class LogDataType
    {
        /// <summary>
        /// Set by the field initializer, so Date is the UTC time the entry was constructed, not
        /// when it is later read or written.
        /// </summary>
        private DateTime _date = DateTime.UtcNow;
        private LogCategory _logCategory;
        private string _data;
        /// <summary>
        /// Records the thread that constructed the entry; reading ThreadID from another thread
        /// still returns this value.
        /// </summary>
        private int _threadID = Thread.CurrentThread.ManagedThreadId;

        internal DateTime Date
        {
            get
            {
                return _date;
            }
        }

        internal LogCategory Category
        {
            get
            {
                return _logCategory;
            }
            set
            {
                _logCategory = value;
            }
        }

        internal string Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        internal int ThreadID
        {
            get
            {
                return _threadID;
            }
        }

    }

}
