/*
 * Code-behind for the sales transactions grid dgTransactions that keeps
 * ShowSalesViewModel.SelectedTransactions in step with the grid's selection and turns mouse and
 * keyboard input into view-model commands. The grid has two modes: read-only, where double-click,
 * Enter, F5, Ctrl+C and dragging act, and editing, entered with F2, where those handlers stand
 * aside or cancel. Dragging selected rows starts a copy drag whose data is a CSV string of their
 * OrderLineItemID values. Invoice printing gets HTML file paths from the view model, confirms with
 * a print dialog, then loads each file into its own WinForms WebBrowser, which prints once loading
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Main.ViewModel;
using Syncfusion.UI.Xaml.Grid;
using Common;
using System.Windows.Markup;
namespace Main.View
{
    /// <summary>
    /// Interaction logic for ShowSalesView.xaml
    /// </summary>
    public partial class ShowSalesView : UserControl
    {
        public ShowSalesView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Acts only when the event comes from dgTransactions itself, not from a nested grid, and a
        /// DataContext is present, so the view model is not overwritten by another grid's
        /// selection.
        /// </summary>
        private void dgTransactions_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            if ((e.OriginalSender is SfDataGrid) == false) return;
            if ((e.OriginalSender as SfDataGrid) != dgTransactions) return;

            if (this.DataContext == null) return;

            HandleSelectionChanged();
        }
        /// <summary>
        /// Pushes the grid's initial selection, possibly an empty list, to the view model once the
        /// control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            HandleSelectionChanged();
            e.Handled = true;
        }

        /// <summary>
        /// Builds a new list from the grid's SelectedItems and assigns it to the view model, so the
        /// view model receives a new list on each change rather than seeing the old one modified in
        /// place.
        /// </summary>
        private void HandleSelectionChanged()
        {
            try
            {
                ShowSalesViewModel ssvm = this.DataContext as ShowSalesViewModel;
                if (ssvm == null) return;

                // Without bulk operations the grid is forced to single selection, so the list
                // assigned below holds at most one row.
                if(ShowSalesViewModel.IsBulkOperationsAvailableToUser == false)
                    dgTransactions.SelectionMode = GridSelectionMode.Single;

                List<DataRowView> selectedTransactions = new List<DataRowView>();
                // Each selected item is cast to DataRowView, so the grid is expected to be bound
                // to rows of a DataView.
                foreach (DataRowView value in dgTransactions.SelectedItems)
                {
                    selectedTransactions.Add(value);
                }
                ssvm.SelectedTransactions = selectedTransactions;
            }
            catch (Exception)
            {
            }
        }
       


        /// <summary>
        /// Returns early when there is no view model or it produced no files; cancelling the print
        /// dialog also returns before any file is loaded.
        /// </summary>
        internal static void PrintSelectedTransactionsAsHTMLInvoice(ShowSalesViewModel vm)
        {
            if (vm == null) return;
            List<string> tempFilesCreated = vm.PrintHTMLInvoice();
            if (tempFilesCreated == null || tempFilesCreated.Count == 0) return;

            System.Windows.Controls.PrintDialog dlg = new System.Windows.Controls.PrintDialog();
            try
            {
                if (dlg.ShowDialog() != true) return;
            }
            catch (Exception)
            {
            }
            // Loading is asynchronous, so this loop only starts one navigation per file; printing
            // happens later in webBrowser_DocumentCompleted.
            foreach (string filename in tempFilesCreated)
            {
                System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();

                webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
                webBrowser.Url = new Uri(filename);
            }
                        
        }


        /// <summary>
        /// Prints the loaded page once. The browser is left alive after it is sent to print so the
        /// print job can finish.
        /// </summary>
        static void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            System.Windows.Forms.WebBrowser wb = (System.Windows.Forms.WebBrowser)sender;
            // DocumentCompleted can fire more than once for a page with frames; removing the
            // handler first keeps it to a single Print call.
            wb.DocumentCompleted -= webBrowser_DocumentCompleted;
            wb.Print();
        }


        /// <summary>
        /// While the grid is editable the double-click is swallowed; otherwise order details open
        /// only when the element under the pointer has a GridCell as its parent, so clicks on
        /// headers or empty space do nothing.
        /// </summary>
        private void dgTransactions_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (dgTransactions.IsReadOnly == false)
            {
                e.Handled = true;
                return;
            }

            ShowSalesViewModel ssvm = this.DataContext as ShowSalesViewModel;
            if (ssvm == null) return;

            // DirectlyOver is the innermost element under the pointer, such as the text inside a
            // cell.
            IInputElement iie = e.MouseDevice.DirectlyOver;
            if (iie != null && iie is FrameworkElement)
            {
                if ((iie as FrameworkElement).Parent is Syncfusion.UI.Xaml.Grid.GridCell)
                {
                    ssvm.ShowOrderDetailsCommand.Execute(null);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// F2 leaves read-only mode and begins editing the selected row, and is marked handled even
        /// with no selection. Every other key is ignored while editing, so the cell editor gets it;
        /// in read-only mode Enter opens order details, F5 refreshes and Ctrl+C opens the clipboard
        /// dialog.
        /// </summary>
        private void dgTransactions_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ShowSalesViewModel ssvm = this.DataContext as ShowSalesViewModel;
            if (ssvm == null) return;

            if (e.Key == Key.F2)
            {
                if ((sender as SfDataGrid).SelectedItem != null)
                {
                    if ((sender as SfDataGrid).IsReadOnly == true)
                    {
                        (sender as SfDataGrid).IsReadOnly = false;
                        ((sender as SfDataGrid).SelectedItem as DataRowView).BeginEdit();
                    }
                }
                e.Handled = true;
            }
            else
            {
                if ((sender as SfDataGrid).IsReadOnly == false) return;
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    if ((sender as SfDataGrid).SelectedItem != null)
                    {
                        ssvm.ShowOrderDetailsCommand.Execute(null);
                    }
                    e.Handled = true;
                }
                else if (e.Key == Key.F5)
                {
                    ssvm.RefreshViewCommand.Execute(null);
                    e.Handled = true;
                }
                else if (e.Key == Key.C)
                {
                    // The event reports only the C key, so the physical Ctrl state is read from
                    // the keyboard.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        SendToClipboard();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// A drag starts on any mouse move with the left button held, in read-only mode, with a
        /// nonempty selection, and with the pointer over a cell or row header.
        /// </summary>
        private void dgTransactions_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (dgTransactions.IsReadOnly == false)
            {
                e.Handled = true;
                return;
            }

            if (Mouse.PrimaryDevice.LeftButton == MouseButtonState.Pressed)
            {
                ShowSalesViewModel ssvm = this.DataContext as ShowSalesViewModel;
                if (ssvm == null) return;
                if (ssvm.SelectedTransactions == null || ssvm.SelectedTransactions.Count == 0) return;


                DependencyObject data = (DependencyObject)e.OriginalSource;
                // Walks up the visual tree from the element under the pointer until a cell or row
                // header is found, or the root is reached and data becomes null.
                while (data != null && (!(data is Syncfusion.UI.Xaml.Grid.GridCell) && !(data is Syncfusion.UI.Xaml.Grid.GridRowHeaderCell)))
                {
                    data = VisualTreeHelper.GetParent(data);
                }
                if (data == null) return;
                List<string> orderLineItemIDs = new List<string>();
                foreach (DataRowView drv in ssvm.SelectedTransactions)
                {
                    orderLineItemIDs.Add(Convert.ToString(drv["OrderLineItemID"]));
                }

                // The drag data is the IDs of all selected rows, not only the row under the
                // pointer.
                string draggedCSVOfOrderLineItemIDs = UtilsType.CollectionToCSV<string>(orderLineItemIDs, false);
                // DoDragDrop returns only after the drop ends or is cancelled; the data is a plain
                // string with a Copy effect.
                DragDrop.DoDragDrop(this, draggedCSVOfOrderLineItemIDs, System.Windows.DragDropEffects.Copy);
                e.Handled = true;
            }
        }

        private void dgTransactions_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while (dep != null && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep == null) return;
            ShowSalesViewModel ssvm = this.DataContext as ShowSalesViewModel;
        }

        /// <summary>
        /// Cancels a drag still running if the grid has meanwhile switched to edit mode.
        /// </summary>
        private void dgTransactions_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (dgTransactions.IsReadOnly == false)
            {
                e.Action = DragAction.Cancel;
                e.Handled = true;
            }
        }

        /// <summary>
        /// A Shift+click that lands on an already selected DataGridRow is marked handled, so the
        /// grid does not change the selection for it; clicks without Shift, or in edit mode, pass
        /// through.
        /// </summary>
        private void dgTransactions_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (dgTransactions.IsReadOnly == false) return;

            if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
            {
                return;
            }

            DependencyObject dep = (DependencyObject)e.OriginalSource;

            while ((dep != null) && !(dep is DataGridRow))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
                        
            if (!(dep is DataGridRow) || !dgTransactions.SelectedItems.Contains((dep as DataGridRow).Item))
            {
                return;
            }

            e.Handled = true;
        }
        private void SendToClipboardAsXMLCommand_Click(Object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            SendToClipboard();
        }
        /// <summary>
        /// The view model is called only if the dialog returns true, and it receives the grid
        /// together with the AsXML and WithHeader choices.
        /// </summary>
        private void SendToClipboard()
        {
            if (this.DataContext is ShowSalesViewModel == false)
            {
                return;
            }

            SendToClipboardDlg titled = new SendToClipboardDlg();

            if (titled.ShowDialog() == true)
            {
                (this.DataContext as ShowSalesViewModel).SendToClipboard(dgTransactions, titled.AsXML, titled.WithHeader);
            }

        }

        private void PrintSelectedTransactionsAsInvoiceToPDFCommand(Object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // A DataContext that is not a ShowSalesViewModel becomes null here, and the static
            // method then returns.
            PrintSelectedTransactionsAsHTMLInvoice(this.DataContext as ShowSalesViewModel);
        }


        private void GridHelper_Click(Object sender, RoutedEventArgs e)
        {
            GridHelperDlg dlg = new GridHelperDlg();
            // Show opens the helper dialog modelessly, so this handler returns at once.
            dlg.Show();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Only when ViewHelper.UnloadViewIfRequired returns true is the grid's name removed
            // from this control's name scope and the event marked handled.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("dgTransactions");
                e.Handled = true;
            }
        }
        private void DgTransactions_AutoGeneratingColumn(object sender, Syncfusion.UI.Xaml.Grid.AutoGeneratingColumnArgs e)
        {
            System.Console.WriteLine("Debug...");
        }
    }
}
