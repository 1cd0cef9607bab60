/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
namespace Main.View
{
    using System.Windows.Controls;

    public partial class ManageAmznAccountsView : UserControl
    {
        #region Constructor
        public ManageAmznAccountsView()
        {
            InitializeComponent();
        }
        #endregion

    }
}
