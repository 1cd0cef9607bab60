/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class AddDisputeView : UserControl
    {
        #region Constructor

        public AddDisputeView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
