// Stands in for Syncfusion.Shared.Wpf: ChromelessWindow and MenuItemAdv
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Shared
{
    /// <summary>
    /// A window; Syncfusion draws its own frame, the stand-in keeps the system's
    /// </summary>
    public class ChromelessWindow : Window
    {
    }

    /// <summary>
    /// A menu item
    /// </summary>
    public class MenuItemAdv : MenuItem
    {
    }
}
