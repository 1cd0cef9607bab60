namespace Common
{
    using System;
    /// <summary>
    /// Message built from an exception: its message followed by its stack trace.
    /// </summary>
    public class ExceptionMessageType : AbstractMessageType
    {
        public ExceptionMessageType(Exception exception)
        {
            // A null exception throws here. MessageCollectionType filters out null before
            // constructing one.
            string s = exception.Message + Environment.NewLine + exception.StackTrace;

            MessageType = MessageTypeEnum.Exception;
            Content = s;
        } // ExceptionMessageType
    }
}
