/*
 * A message tagged as Error, whose content is the given text unchanged.
 */
namespace Common
{
    public class ErrorMessageType : AbstractMessageType
    {
        public ErrorMessageType(string content)
        {
            MessageType = MessageTypeEnum.Error;
            Content = content;
        }
    }
}
