/*
 * Dialog code-behind for the product description designer: beyond building its XAML, it only marks
 * Unloaded handled when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;

namespace Main.View
{
    

    public partial class ProductDescriptionDesignerDlg
    {
                
        #region Constructor
        public ProductDescriptionDesignerDlg()
        {
            InitializeComponent();
        }
        
        #endregion

        #region Event Handlers
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
        #endregion
  
    }
}
