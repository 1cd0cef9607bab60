namespace HtmlEditor.IOleCommandTarget
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The native OLECMD structure that IOleCommandTarget.QueryStatus fills in: a command ID and
    /// its OLECMDF flags, in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct OLECMD
    {
        public uint cmdID;
        public uint cmdf;
    }
}
