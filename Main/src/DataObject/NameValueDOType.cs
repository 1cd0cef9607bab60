using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// A name shown to the user with the value stored for it.
    /// </summary>
    public class NameValueDOType : BaseDOType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
