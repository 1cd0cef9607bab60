using System.Windows;
using System.Windows.Controls;

namespace Main.ViewModel
{
    /// <summary>
    /// Several values of a custom item specific chosen from a list. AllowRenameValueVisibility
    /// (a Visibility name) says whether the link to rename the values is shown.
    /// </summary>
    public class CISListBox : ListBox, CISEditControl
    {
        public static readonly DependencyProperty AllowRenameValueVisibilityProperty =
            DependencyProperty.Register("AllowRenameValueVisibility", typeof(string), typeof(CISListBox), new PropertyMetadata(Visibility.Visible.ToString()));

        public string AllowRenameValueVisibility
        {
            get { return (string)GetValue(AllowRenameValueVisibilityProperty); }
            set { SetValue(AllowRenameValueVisibilityProperty, value); }
        }
    }
}
