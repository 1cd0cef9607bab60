/*
 * Code-behind for the bulk shipping profile edit view; its constructor only loads the XAML content
 * and adds no event handling.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for BulkEditShippingProfilesView.xaml
    /// </summary>
    public partial class BulkEditShippingProfilesView : UserControl
    {
        #region Contructors
        public BulkEditShippingProfilesView()
        {
            InitializeComponent();
        }
        #endregion
    }
}
