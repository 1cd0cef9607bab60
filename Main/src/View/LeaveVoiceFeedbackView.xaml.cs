/*
 * Code-behind that only loads the view's XAML-defined content.
 */
using System.Windows.Controls;

namespace Main.View
{
    public partial class LeaveVoiceFeedbackView : UserControl
    {
        public LeaveVoiceFeedbackView()
        {
            InitializeComponent();
        }
    }
}
