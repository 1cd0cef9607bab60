// Stands in for MahApps.Metro: MetroWindow
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A window; MahApps draws its own frame, the stand-in keeps the system's
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
