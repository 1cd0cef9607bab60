/*
 * A message tagged as Warning, whose content is the given text unchanged.
 */
namespace Common
{
    public class WarningMessageType : AbstractMessageType
    {
        public WarningMessageType(string content)
        {
            MessageType = MessageTypeEnum.Warning;
            Content = content;
        }
    }
}
