/*
 * Modal chromeless window that edits a consignor. The constructor clears the model's ViewTitle,
 * makes the model the DataContext, and turns tooltips on or off from BaseViewModel.ShowToolTips.
 */
using Common;
using System;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
  public partial class ConsignorEditorDlg : Syncfusion.Windows.Shared.ChromelessWindow
  {
    public ConsignorEditorDlg(ConsignorEditorViewModel cevm)
    {
      InitializeComponent();
      cevm.ViewTitle = string.Empty;
      this.DataContext = cevm;

      // Dispatcher.Invoke runs synchronously on the UI thread, so the tooltip setting is applied
      // before the constructor returns.
      Application.Current.Dispatcher.Invoke(new Action(() =>
      {
        ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
      }));
    }

    private void ConsignorEditorView_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        e.Handled = true;
      }
    }
  }
}
