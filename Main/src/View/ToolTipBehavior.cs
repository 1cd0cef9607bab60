using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Turns the tool tips of a view and of the elements in it on or off, as the ShowToolTips
    /// preference says.
    /// </summary>
    public static class ToolTipBehavior
    {
        public static void SetToolTipEnabled(DependencyObject element, bool isEnabled)
        {
            ToolTipService.SetIsEnabled(element, isEnabled);
            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                DependencyObject childElement = child as DependencyObject;
                if (childElement != null)
                {
                    SetToolTipEnabled(childElement, isEnabled);
                }
            }
        }
    }
}
