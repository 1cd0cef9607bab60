/*
 * Collects information, warning, error and exception messages in an observable collection, and a
 * private lock guards every change and every scan. The add helpers ignore null or blank input and
 * wrap the text in the matching message type. Queries count or filter by MessageTypeEnum, and
 * success means the collection holds no Error or Exception entries. SetMessages appends a list and
 * skips nulls.
 */
namespace Common
{
    using Common.DataObject;
    using System;
    using System.Collections.Generic;

    public class MessageCollectionType : BaseDOType
    {
        // ReSharper disable once InconsistentNaming
        private object _lock = new object();
        /// <summary>
        /// Created through the factory, so construction follows MyObservableCollection's dispatcher
        /// rules.
        /// </summary>
        private MyObservableCollection<AbstractMessageType> _messages
            = MyObservableCollection<AbstractMessageType>.CreateObservableCollection();

        /// <summary>
        /// The lock guards only fetching the reference; callers who enumerate or change the
        /// returned collection do so outside it.
        /// </summary>
        public MyObservableCollection<AbstractMessageType> Messages
        {
            get
            {
                lock (_lock)
                {
                    return _messages;
                }
            }
        }

        /// <summary>
        /// A null message is ignored without error.
        /// </summary>
        public void AddMessage(AbstractMessageType msg)
        {
            if (msg == null)
            {
                return;
            }
            lock (_lock)
            {
                _messages.Add(msg);
            }
        }

        /// <summary>
        /// Blank or whitespace-only text is dropped, so no empty Information entry is stored; the
        /// warning and error helpers below behave the same way.
        /// </summary>
        public void AddInfoMessage(string infoMessage)
        {
            if (string.IsNullOrWhiteSpace(infoMessage))
            {
                return;
            }
            AbstractMessageType msg = new InfoMessageType(infoMessage);
            lock (_lock)
            {
                _messages.Add(msg);
            }
        }

        public void AddWarningMessage(string warningMessage)
        {
            if (string.IsNullOrWhiteSpace(warningMessage))
            {
                return;
            }
            AbstractMessageType msg = new WarningMessageType(warningMessage);
            lock (_lock)
            {
                _messages.Add(msg);
            }
        }

        public void AddErrorMessage(string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }
            AbstractMessageType msg = new ErrorMessageType(errorMessage);
            lock (_lock)
            {
                _messages.Add(msg);
            }
        }

        public void AddExceptionMessage(Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            AbstractMessageType msg = new ExceptionMessageType(exception);
            lock (_lock)
            {
                _messages.Add(msg);
            }
        }

        /// <summary>
        /// Empties the collection under the lock; MyObservableCollection.Clear may run the removal
        /// on the UI thread.
        /// </summary>
        public void ClearMessages()
        {
            lock (_lock)
            {
                _messages.Clear();
            }
        }

        /// <summary>
        /// Counts under the lock; for example, two Errors and one Warning give 2 for Error.
        /// </summary>
        public int GetMessageCount(MessageTypeEnum type)
        {
            int retValue = 0;
            lock (_lock)
            {
                foreach (AbstractMessageType msg in _messages)
                {
                    if (msg.MessageType == type)
                    {
                        retValue++;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns a new list on each call, so later changes to the collection do not alter it.
        /// </summary>
        public List<AbstractMessageType> GetMessagesOfType(MessageTypeEnum type)
        {
            List<AbstractMessageType> retList = new List<AbstractMessageType>();
            lock (_lock)
            {
                foreach (AbstractMessageType msg in _messages)
                {
                    if (msg.MessageType == type)
                    {
                        retList.Add(msg);
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// True as soon as any Exception or Error is present; Warnings and Information do not
        /// count.
        /// </summary>
        public bool HasErrors()
        {
            return GetMessageCount(MessageTypeEnum.Exception) > 0 || 
                   GetMessageCount(MessageTypeEnum.Error) > 0;
        }

        // ReSharper disable once InconsistentNaming
        public bool IsSuccessful()
        {
            // The exact opposite of HasErrors.
            return GetMessageCount(MessageTypeEnum.Error) == 0 &&
                   GetMessageCount(MessageTypeEnum.Exception) == 0;
        }

        /// <summary>
        /// Exceptions come first: the first Exception in insertion order is returned if one exists,
        /// otherwise the first Error, otherwise null.
        /// </summary>
        public string GetFirstErrorMessage
        {
            get
            {
                List<AbstractMessageType> msgs = GetMessagesOfType(MessageTypeEnum.Exception);
                if (msgs == null)
                {
                    return null;
                }
                if (msgs.Count == 0)
                {
                    msgs = GetMessagesOfType(MessageTypeEnum.Error);
                    if (msgs == null)
                    {
                        return null;
                    }
                    if (msgs.Count == 0)
                    {
                        return null;
                    }
                }
                return msgs[0].Content;
            }
        }

        /// <summary>
        /// Appends to the existing messages rather than replacing them. Null entries in the list
        /// are skipped.
        /// </summary>
        public void SetMessages(List<AbstractMessageType> messages)
        {
            if (messages == null)
            {
                return;
            }
            lock (_lock)
            {
                foreach (AbstractMessageType msg in messages)
                {
                    if (msg == null)
                    {
                        continue;
                    }
                    _messages.Add(msg);
                }
            }
        }
    }
}
