/*
 * Modal chromeless window hosting a CreateListingViewModel. On load it restores the size and
 * position saved under CreateListingDlg. It closes itself when the data context becomes something
 * else or the model's CloseDialog is set. On close or approved unload it runs the model's
 * CloseCommand through ExecuteInCallingThread and saves the window geometry back.
 */
using Common;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
  public partial class CreateListingAsTabsDlg : Syncfusion.Windows.Shared.ChromelessWindow
  {
    #region Private Data Members

    private readonly CreateListingViewModel clvm;

    #endregion

    #region Constructors

    public CreateListingAsTabsDlg(CreateListingViewModel clvm)
    {
      this.clvm = clvm;

      InitializeComponent();
      clvm.ViewTitle = string.Empty;
      this.DataContext = clvm;

      ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
    }

    #endregion

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      double top;
      double left;
      double height;
      double width;
      WindowState windowState;

      BLManager.GetWindowState(DataObject.SettingNameEnum.CreateListingDlg, out top, out left, out height, out width, out windowState);

      // A saved minimized state is restored as maximized, so the window never opens minimized;
      // saved bounds are applied only for the normal state.
      if (windowState == WindowState.Maximized || windowState == WindowState.Minimized)
      {
        this.WindowState = WindowState.Maximized;
      }
      else
      {
        this.Top = top;
        this.Left = left;
        this.Height = height;
        this.Width = width;
        this.WindowState = WindowState.Normal;
      }
    }

    /// <summary>
    /// Any DataContext that is not a CreateListingViewModel, including null, closes the window; a
    /// model whose CloseDialog is non-null also closes it.
    /// </summary>
    private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (!(this.DataContext is CreateListingViewModel))
      {
        this.Close();
        return;
      }

      if ((this.DataContext as CreateListingViewModel)?.CloseDialog != null) this.Close();
    }

    private void Window_Closed(object sender, System.EventArgs e)
    {
      CloseThisWindow();
    }

    /// <summary>
    /// Shared close path: runs CloseCommand, then persists Top, Left, Height, Width and WindowState
    /// under the same setting name that Window_Loaded reads.
    /// </summary>
    private void CloseThisWindow()
    {
      (this.DataContext as CreateListingViewModel)?.CloseCommand.ExecuteInCallingThread(null, true);
      BLManager.SaveWindowState(DataObject.SettingNameEnum.CreateListingDlg, this.Top, this.Left, this.Height, this.Width, this.WindowState);
    }

    private void Window_Unloaded(object sender, RoutedEventArgs e)
    {
      // When ViewHelper approves, the context is cleared after CloseCommand runs so the window no
      // longer refers to the model, and the geometry is saved again.
      if (!ViewHelper.UnloadViewIfRequired(this)) return;

      ((CreateListingViewModel)this.DataContext)?.CloseCommand.ExecuteInCallingThread(null, true);
      this.DataContext = null;
      BLManager.SaveWindowState(DataObject.SettingNameEnum.CreateListingDlg, this.Top, this.Left, this.Height, this.Width, this.WindowState);
    }
  }
}
