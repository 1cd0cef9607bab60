using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms; using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Main.View
{
    /// <summary>
    /// Lets a WPF window act as the IWin32Window owner that Windows Forms APIs expect.
    /// </summary>
    public static class WindowExtensions
    {
        public static IWin32Window GetWin32Window(this Window parent)
        {
            return new Wpf32Window(parent);
        }
    }

    /// <summary>
    /// Used by the ui to set the correct window owner for system tray notifications
    /// </summary>
    public class Wpf32Window : IWin32Window
    {
        public System.IntPtr Handle { get; set; }

        public Wpf32Window(Window wpfWindow)
        {
            // The handle is read once, here; before the window's source exists it is IntPtr.Zero
            // and is not refreshed later.
            Handle = new WindowInteropHelper(wpfWindow).Handle;
        }
    }
}
