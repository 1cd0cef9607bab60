/*
 * Code-behind for the consignor sales report shown in the SfDataGrid dgSalesReport.
 * Double-clicking a cell asks the view model to show order details. A selection change first saves
 * every dirty row of the old selection, then hands the view model the new one. Context menu items
 * export the grid the menu was opened on to fixed-named PDF or Excel files in the reports
 * directory, reporting progress through the model's Message.
 */
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Main.ViewModel;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using Main.DataObject;

namespace Main.View
{
  public partial class ConsignorReportView : UserControl
  {
    public ConsignorReportView()
    {
      InitializeComponent();
    }

    private void dgSalesReport_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      ConsignorReportViewModel crvm = this.DataContext as ConsignorReportViewModel;
      if (crvm == null) return;

      // Only when the element directly under the mouse has a DataGridCell as its parent does the
      // command run and the event get marked handled.
      if (e.MouseDevice.DirectlyOver is FrameworkElement &&
          (e.MouseDevice.DirectlyOver as FrameworkElement).Parent is DataGridCell)
      {
        crvm.ShowOrderDetailsCommand.Execute(null);
        e.Handled = true;
      }
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        this.UnregisterName("dgSalesReport");
        e.Handled = true;
      }
    }

    private void dgSalesReport_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
      if (!(this.DataContext is ConsignorReportViewModel)) return;
      ConsignorReportViewModel crvm = this.DataContext as ConsignorReportViewModel;

      // SelectedSales still holds the previous selection at this point, so edited rows are saved
      // before they leave it. Resetting IsDirty keeps a row from being saved again until it is
      // edited anew.
      foreach (SaleReportItemDO srido in crvm.SelectedSales)
      {
        if (srido.IsDirty)
        {
          crvm.SaveChangesToRow(srido);
          srido.IsDirty = false;
        }
      }

      // The new selection is copied from the grid's SelectedItems; any item that is not a
      // SaleReportItemDO is added as null.
      List<SaleReportItemDO> selectedSales = new List<SaleReportItemDO>();
      foreach (object so in this.dgSalesReport.SelectedItems)
      {
        selectedSales.Add(so as SaleReportItemDO);
      }
      crvm.SelectedSales = selectedSales;
    }

    private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
    {
      ConsignorReportViewModel crvm = this.DataContext as ConsignorReportViewModel;
      if (crvm == null) return;

      crvm.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");

      // The same path is used on every export.
      string pdfFileNamePath = Path.Combine(Main.MainNonUIConstantsType.ReportsDirectory, "ConsignorReport.pdf");

      // The grid to export is the placement target of the context menu owning the clicked item;
      // any other sender or target ends the handler.
      if (!(sender is MenuItemAdv)) return;
      ContextMenu cm = (sender as MenuItemAdv).Parent as ContextMenu;
      if (cm == null) return;
      if (!(cm.PlacementTarget is SfDataGrid)) return;
      var pdfDoc = ((sender as MenuItemAdv).Parent as ContextMenu).PlacementTarget as SfDataGrid;
      // Export and save run on the UI thread, so the window stays unresponsive until the file is
      // written.
      Syncfusion.Pdf.PdfDocumentBase pdf = pdfDoc.ExportToPdf();
      pdf.Save(pdfFileNamePath);

      crvm.Message = new InfoMessageType("PDF created as " + pdfFileNamePath + ".");
    }

    private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
    {
      if (!(sender is MenuItemAdv)) return;
      ContextMenu cm = (sender as MenuItemAdv).Parent as ContextMenu;
      if (cm == null) return;
      if (!(cm.PlacementTarget is SfDataGrid)) return;

      var CurrentGrid = ((sender as MenuItemAdv).Parent as ContextMenu).PlacementTarget as SfDataGrid;

      ConsignorReportViewModel crvm = this.DataContext as ConsignorReportViewModel;
      if (crvm == null) return;
      crvm.Message = new InfoMessageType("Exporting data as Excel. Please stand by...");

      string excelFileNamePath = Path.Combine(Main.MainNonUIConstantsType.ReportsDirectory, "ConsignorReport.xlsx");

      // Cells are written as values into an Excel 2013 workbook, and the file gets an .xlsx
      // extension.
      ExcelExportingOptions excelExportingOptions = new ExcelExportingOptions()
      {
        ExcelVersion = Syncfusion.XlsIO.ExcelVersion.Excel2013,
        ExportMode = Syncfusion.UI.Xaml.Grid.Converter.ExportMode.Value
      };

      // The grid's View is exported, and the first workbook of the resulting Excel engine is saved
      // to the fixed path.
      var excelDoc = CurrentGrid.ExportToExcel(CurrentGrid.View, excelExportingOptions);
      excelDoc.Excel.Workbooks[0].SaveAs(excelFileNamePath);

      crvm.Message = new InfoMessageType($"Excel file created as {excelFileNamePath}");
    }
  }
}
