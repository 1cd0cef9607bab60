/*
 * Code-behind for the consignor editor control. It focuses fldConsignorName on load. When
 * ViewHelper approves the unload, it unregisters that name and marks the event handled.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
  public partial class ConsignorEditorView : UserControl
  {
    public ConsignorEditorView()
    {
      InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      this.fldConsignorName.Focus();
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        this.UnregisterName("fldConsignorName");
        e.Handled = true;
      }
    }
  }
}
