/*
 * Modal chromeless window for editing a consignor policy. The constructor clears the model's
 * ViewTitle, makes it the DataContext, and applies the global tooltip setting directly rather than
 * through the dispatcher.
 */
using Common;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
  public partial class ConsignorPolicyEditorDlg : Syncfusion.Windows.Shared.ChromelessWindow
  {
    public ConsignorPolicyEditorDlg(ConsignorPolicyEditorViewModel cpevm)
    {
      InitializeComponent();
      cpevm.ViewTitle = string.Empty;
      this.DataContext = cpevm;

      ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
    }

    private void Window_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        e.Handled = true;
      }
    }
  }
}
