/*
 * Collects an operation's messages and its performance record behind one lock, exposing query and
 * merge helpers for callers. Each message call checks its input, takes this class's _lock and
 * forwards to a MessageCollectionType, which takes its own lock inside, so the order is always
 * response lock first, collection lock second. AddInput builds an Input string and copies it into
 * the performance record. The two concrete subclasses differ only in the entity type they pass to
 * the base constructor.
 */
namespace Common
{
    using Common.DataObject;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Base for operation results: collects messages and a performance record for the entity type
    /// passed in.
    /// </summary>
    public abstract class MyAbstractResponseType
    {
        private MessageCollectionType _messageCollection = new MessageCollectionType();
        private object _lock = new object();
        private PerformanceDataDOType _performanceDataObject;
        
        protected MyAbstractResponseType(EntityTypeEnum entityType)
        {
            Input = string.Empty;
            // Only the entity type comes from the subclass; the entity name starts as UnKnown.
            _performanceDataObject = new PerformanceDataDOType(entityType, EntityNameEnum.UnKnown);
        }

        public string Input { get; private set; }   // for performance logging

        /// <summary>
        /// Builds "name=value;" pairs, e.g. "id=5;mode=full;", and mirrors them into the
        /// performance record.
        /// </summary>
        public void AddInput(string name, string value)
        {
            Input += name + "=" + value + ";";
            // The whole accumulated string is reassigned on every call, so the record's Input
            // always equals this Input.
            _performanceDataObject.Input = Input;
        }
        public long NumberImpacted { get; set; }

        // Messages
        public List<AbstractMessageType> Messages
        {
            get
            {
                lock (_lock)
                {
                    // AsList builds a new List each time, so callers get a snapshot; adding to or
                    // removing from it does not change the stored messages.
                    return _messageCollection.Messages.AsList();
                }
            }
        }
        public void AddMessage(AbstractMessageType msg)
        {
            if (msg == null)
            {
                return;
            }
            lock (_lock)
            {
                _messageCollection.AddMessage(msg);
            }
        }
        public void AddInfoMessage(string infoMessage)
        {
            // This blank check repeats the collection's own rule but returns before taking the
            // lock.
            if (string.IsNullOrWhiteSpace(infoMessage))
            {
                return;
            }
            lock (_lock)
            {
                _messageCollection.AddInfoMessage(infoMessage);
            }
        }
        public void AddWarningMessage(string warningMessage)
        {
            if (string.IsNullOrWhiteSpace(warningMessage))
            {
                return;
            }
            lock (_lock)
            {
                _messageCollection.AddWarningMessage(warningMessage);
            }
        }
        public void AddErrorMessage(string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }
            lock (_lock)
            {
                _messageCollection.AddErrorMessage(errorMessage);
            }
        }
        public void AddExceptionMessage(Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            lock (_lock)
            {
                _messageCollection.AddExceptionMessage(exception);
            }
        }
        public void ClearMessages()
        {
            lock (_lock)
            {
                _messageCollection.ClearMessages();
            }
        }
        public int GetMessageCount(MessageTypeEnum type)
        {
            lock (_lock)
            {
                return _messageCollection.GetMessageCount(type);
            }
        }
        public List<AbstractMessageType> GetMessagesOfType(MessageTypeEnum type)
        {
            lock (_lock)
            {
                return _messageCollection.GetMessagesOfType(type);
            }
        }
        /// <summary>
        /// Holding _lock across both counts keeps other calls through this class from adding
        /// messages between the Exception and Error checks.
        /// </summary>
        public bool HasErrors()
        {
            lock (_lock)
            {
                return _messageCollection.HasErrors();
            }
        }
        public bool IsSuccessful()
        {
            lock (_lock)
            {
                return _messageCollection.IsSuccessful();
            }
        }
        public string GetFirstErrorMessage
        {
            get
            {
                lock (_lock)
                {
                    return _messageCollection.GetFirstErrorMessage;
                }
            }
        }
        public void AddChildPerformanceData(PerformanceDataDOType performanceDataDO)
        {
            lock (_lock)
            {
                // The child record is added as given, including null.
                _performanceDataObject.ChildrenPerformanceDataDOs.Add(performanceDataDO);
            }
        }
        public PerformanceDataDOType PerformanceDataObject
        {
            get
            {
                lock (_lock)
                {
                    // The live record is returned, so any later change a caller makes to it
                    // happens outside the lock.
                    return _performanceDataObject;
                }
            }
        }

        /// <summary>
        /// Only messages are merged; performance data and NumberImpacted of the other response are
        /// left out.
        /// </summary>
        public void MergeResponse(MyAbstractResponseType responseToMerge)
        {
            if (responseToMerge == null || responseToMerge.Messages == null)
            {
                return;
            }
            lock (_lock)
            {
                // Messages is a fresh snapshot, and Monitor locks are reentrant, so merging a
                // response into itself works and duplicates every message instead of failing on a
                // modified collection.
                foreach (AbstractMessageType msgIrto in responseToMerge.Messages)
                {
                    _messageCollection.AddMessage(msgIrto);
                }
            }
        }
    }

    /// <summary>
    /// Fixes the entity type to Method; UseCaseResponseType below passes UseCase instead.
    /// </summary>
    public class MyMethodResponseType : MyAbstractResponseType
    {
        public MyMethodResponseType()
            : base(EntityTypeEnum.Method)
        {
        }
    }

    public class UseCaseResponseType : MyAbstractResponseType
    {
        public UseCaseResponseType()
            : base(EntityTypeEnum.UseCase)
        {
        }
    }
}
