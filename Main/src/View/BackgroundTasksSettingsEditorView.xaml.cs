/*
 * Code-behind for a user control whose only logic marks the Unloaded event handled when
 * ViewHelper.UnloadViewIfRequired returns true, and leaves it unhandled otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
  public partial class BackgroundTasksSettingsEditorView : UserControl
  {
    public BackgroundTasksSettingsEditorView()
    {
      InitializeComponent();
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        e.Handled = true;
      }
    }
  }
}
