/*
 * Hosts the Etsy account configuration view model: the constructor clears its title, lets it close
 * the window through RequestClose, and binds it as data context.
 */
using System.Windows;

using Syncfusion.Windows.Shared;

using Main.ViewModel;
using Common;

namespace Main.View {
   /// <summary>
   /// Interaction logic for ConfigureEtsyAccountDlg.xaml
   /// </summary>
   public partial class ConfigureEtsyAccountDlg : ChromelessWindow {
      #region Constructor

      public ConfigureEtsyAccountDlg(ConfigureEtsyAccountViewModel ceavm) { 
         InitializeComponent();

         ceavm.ViewTitle = string.Empty;
         // The view model closes this window by raising RequestClose, which this handler answers.
         ceavm.RequestClose += new CloseEventHandler(ltsvm_RequestClose);

         DataContext = ceavm;
         ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
      }

      private void ltsvm_RequestClose(object sender, CloseEventArgs e) {
         Close();
      }

      private void Window_Unloaded(object sender, RoutedEventArgs e) {
         // The unload event is marked handled only when the helper returns true.
         if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
      }

      #endregion // Constructor
   }
}
