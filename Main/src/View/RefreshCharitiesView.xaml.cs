/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Main.View
{
    public partial class RefreshCharitiesView : UserControl
    {
        public RefreshCharitiesView()
        {
            InitializeComponent();
        }
    }
}
