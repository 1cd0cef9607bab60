// Stand-in for Amazon's MWSClientCsRuntime library (MwsException, MwsResponseHeaderMetadata): only the members the MWS clients and wrappers use.
using System;

namespace MWSClientCsRuntime
{
    /// <summary>
    /// The request id and time the service gave an answer.
    /// </summary>
    public class MwsResponseHeaderMetadata
    {
        public MwsResponseHeaderMetadata(string requestId, DateTime timestamp)
        {
            RequestId = requestId;
            Timestamp = timestamp;
        }

        protected MwsResponseHeaderMetadata(MwsResponseHeaderMetadata rhmd)
            : this(rhmd.RequestId, rhmd.Timestamp)
        { }

        public string RequestId { get; private set; }

        public DateTime Timestamp { get; private set; }
    }

    /// <summary>
    /// An error answered by an MWS service: its HTTP status, error code and type.
    /// </summary>
    public class MwsException : Exception
    {
        public MwsException(int statusCode, string message, string errorCode, string errorType, string xml, MwsResponseHeaderMetadata rhmd)
            : base(message)
        {
            StatusCode = statusCode;
            ErrorCode = errorCode;
            ErrorType = errorType;
            ResponseHeaderMetadata = rhmd;
        }

        public MwsException(int statusCode, string message, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        public MwsException(Exception ex)
            : this(0, ex.Message, ex)
        { }

        public int StatusCode { get; private set; }

        public string ErrorCode { get; private set; }

        public string ErrorType { get; private set; }

        public MwsResponseHeaderMetadata ResponseHeaderMetadata { get; private set; }
    }
}
