/*
 * Code-behind for the product editor, whose buttons open management dialogs. After the consignor
 * or consignor-policy dialog closes, the ProductEditorViewModel reloads ad templates and
 * consignors. The preferences dialog opens only after the user confirms. The chkConsignorProduct
 * name is removed on unload when ViewHelper allows it.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    #region Product Editor
    /// <summary>Interaction logic for ProductEditorView.xaml</summary>
    public partial class ProductEditorView
    {
        
        #region Constructor
        /// <summary>Initialises a new instance of the ProductEditorView class.</summary>
        public ProductEditorView()
        {
			InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// ShowDialog blocks until the dialog closes, so the reload runs afterwards and sees its
        /// changes. The DataContext check comes first, so no dialog opens without a view model to
        /// reload.
        /// </summary>
        private void ManageConsignorsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ProductEditorViewModel)) return;
            var dlg = new ManageConsignorsDlg(new ManageConsignorsViewModel());
            dlg.ShowDialog();
            ((ProductEditorViewModel)DataContext).ReloadAdTemplatesAndConsignors();
        }

        private void ManageConsignorPoliciesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ProductEditorViewModel)) return;
            var dlg = new ManageConsignorPoliciesDlg(new ManageConsignorPoliciesViewModel());
            dlg.ShowDialog();
            ((ProductEditorViewModel)DataContext).ReloadAdTemplatesAndConsignors();
        }

        private void CustomizeEditorClick(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("After customization, you will need to close and re-open the editor for changes to be effective",
                "Confirmation ?", 
                MessageBoxButton.YesNo,
                MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                // This check follows the confirmation, so answering Yes without a
                // ProductEditorViewModel does nothing. No reload follows the dialog, which matches
                // the warning that the editor must be reopened.
                if (!(DataContext is ProductEditorViewModel)) return;
                var dlg = new ManagePreferencesDlg(new ManagePreferencesViewModel());
                dlg.ShowDialog();
            }
        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this)) return;
            // Perform all Unloaded actions below
            //--------------------------------------
            
                        
            UnregisterName("chkConsignorProduct"); 
        }       
    }

    #endregion
}
