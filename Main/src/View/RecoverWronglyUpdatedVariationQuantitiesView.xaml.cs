/*
 * Code-behind for a grid of recovered variation quantities. Its context menu exports the grid to a
 * CSV file, reports progress and the result through the view model's Message, and opens the file
 * afterwards.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Common;
using System.IO;
using Main.ViewModel;

namespace Main.View
{
    public partial class RecoverWronglyUpdatedVariationQuantitiesView
    {
        public RecoverWronglyUpdatedVariationQuantitiesView()
        {
            InitializeComponent();
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
           RecoverWronglyUpdatedVariationQuantitiesViewModel vm =
               (this.DataContext as RecoverWronglyUpdatedVariationQuantitiesViewModel);

           if (vm == null)
               return;

           vm.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");
           // The CSV is written to a fixed path in a DordaNix folder under the user profile.
           string documents = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
           string csvFileName = Path.Combine(documents, "DordaNix\\RecoverWronglyUpdatedVariationQuantities.csv");
           // ExportGridAsCSV returns an error text instead of throwing; a non-blank text means the
           // export failed and is shown in a message box.
           string exceptionMessage = GridUtil.ExportGridAsCSV(dgRevisionsDone, csvFileName);
           if (!String.IsNullOrWhiteSpace(exceptionMessage))
           {
               MessageBox.Show(exceptionMessage, "Error during export", MessageBoxButton.OK, MessageBoxImage.Error);
          }
           else
           {
               try
               {
                   // Opening the file with its associated program is best effort; any error is
                   // ignored and the success message is still set.
                   System.Diagnostics.Process.Start(csvFileName);
               }
               catch (Exception)
               { }
               vm.Message = new InfoMessageType(String.Format("CSV file created as {0}", csvFileName));
               e.Handled = true;
           }
        }
    }
}
