/*
 * Code-behind for a user control that focuses fldAvailableCountries when loaded. On unload, if
 * ViewHelper.UnloadViewIfRequired returns true, it unregisters that name and marks the event
 * handled.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
  public partial class AddStorageLocationView : UserControl
  {
    public AddStorageLocationView()
    {
      InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      this.fldAvailableCountries.Focus();
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        this.UnregisterName("fldAvailableCountries");
        e.Handled = true;
      }
    }
  }
}
