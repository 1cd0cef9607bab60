/*
 * Code-behind for the bulk lister control. A button click opens a modal bulk-change dialog, and on
 * confirmation the edited BulkChangeViewModel goes to the lister model's ApplyBulkChangesCommand.
 * On an approved unload it unregisters dgProducts.
 */
using Main.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
  public partial class BulkListerView : UserControl
  {
    public BulkListerView()
    {
      InitializeComponent();
    }

    private void BulkChangeCommand_Click(object sender, RoutedEventArgs e)
    {
      ShowBulkEditActiveListingsDlg(this.DataContext as BulkListerViewModel);
    }

    /// <summary>
    /// Public and static, so any caller holding a BulkListerViewModel can open the dialog; a null
    /// model does nothing.
    /// </summary>
    public static void ShowBulkEditActiveListingsDlg(BulkListerViewModel blvm)
    {
      if (blvm == null) return;

      BulkChangeViewModel bclvm = new BulkChangeViewModel();
      BulkChangeDlg bvcDlg = new BulkChangeDlg(bclvm);
      bool? dlgRes = bvcDlg.ShowDialog();

      // ShowDialog gives true only on confirmation; null or false runs the change model's
      // CloseCommand instead of applying.
      if (dlgRes == true)
      {
        blvm.ApplyBulkChangesCommand.Execute(bclvm);
      }
      else
      {
        bclvm.CloseCommand.Execute(null);
      }
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        this.UnregisterName("dgProducts");
        e.Handled = true;
      }
    }
  }
}
