/*
 * Base for typed messages: each holds text content and a message-type tag that a subclass
 * constructor sets, and ToString returns the content unchanged.
 */
namespace Common
{
    using Common.DataObject;

    public abstract class AbstractMessageType
    {
        private string _content;
        private MessageTypeEnum _messageType;

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        public MessageTypeEnum MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }
        public override string ToString()
        {
            return Content;
        }
    }
}
