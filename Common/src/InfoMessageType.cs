/*
 * A message tagged as Information, whose content is the given text unchanged.
 */
namespace Common
{
    using Common.DataObject;

    public class InfoMessageType : AbstractMessageType
    {
        public InfoMessageType(string content)
        {
            MessageType = MessageTypeEnum.Information;
            Content = content;
        }
    }
}
