/*
 * Dialog for creating listings from a CSV file; when it closes and its view model's owner is the
 * manage-listings view model, that owner's listings view is refreshed and its folder counts
 * recomputed on a background task.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using Syncfusion.Windows.Shared;

using Main.ViewModel;
using Common;

namespace Main.View {
   /// <summary>
   /// Interaction logic for CreateListingsFromCSVFileDlg.xaml
   /// </summary>
   public partial class CreateListingsFromCSVFileDlg : ChromelessWindow {
      #region Constructor

      public CreateListingsFromCSVFileDlg(CreateListingsFromCSVFileViewModel clfcfvm) {
         InitializeComponent();
         DataContext = clfcfvm;
         ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
      }

      private void MetroWindow_Closed(object sender, EventArgs e) {
         CreateListingsFromCSVFileViewModel clfcfvm = DataContext as CreateListingsFromCSVFileViewModel;
         if (clfcfvm?.Owner is ManageListingsViewModel) {
            // Task.Run lets the window finish closing without waiting, so both commands run on a
            // thread-pool thread rather than the UI thread.
            Task.Run(() => {
               ManageListingsViewModel mAppvm = (ManageListingsViewModel)clfcfvm.Owner;
               mAppvm?.ShowListingsViewModelObj?.RefreshViewCommand.Execute(null);
               mAppvm?.NewFoldersViewModelObj?.RecomputeCountsCommand.ExecuteInCallingThread(null, true);
            });
         }
      }

      private void Window_Unloaded(object sender, RoutedEventArgs e) {
         // The data context is cleared only when the helper returns true, dropping the window's
         // binding to the view model.
         if (ViewHelper.UnloadViewIfRequired(this)) { DataContext = null; }
      }

      #endregion
   }
}
