/*
 * Code-behind for a single order's view. Invoice printing goes from OrderViewModel to its
 * ShowSalesViewModel owner, which produces HTML invoice files. After one print-dialog
 * confirmation, each file loads in an unparented WinForms WebBrowser that prints itself once
 * loaded. A hyperlink handler opens a transaction page on PayPal's live or sandbox site.
 */
using Common;
using eBayAPIManager.ebaySvc;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Main.ViewModel;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for OrderView.xaml
	/// </summary>
	public partial class OrderView : UserControl
	{
		public OrderView()
		{
			InitializeComponent();
		}

		private void PrintSelectedTransactionsAsInvoiceToPDFCommand(object sender, RoutedEventArgs e)
		{
			PrintSelectedTransactionsAsHTMLInvoice();
		}
        internal void PrintSelectedTransactionsAsHTMLInvoice()
        {
			var viewModel = this.DataContext as OrderViewModel;
			if (viewModel == null)
				return;

			var ssvm = (viewModel.Owner) as ShowSalesViewModel;
			if (ssvm == null)
				return;

			var invoiceFileNames = ssvm.PrintHTMLInvoice();
			if (invoiceFileNames == null || invoiceFileNames.Count == 0)
				return;

            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            // The dialog acts as a go/no-go check: anything but true cancels, while an exception
            // from showing it is swallowed and printing goes ahead.
            try { if (pd.ShowDialog() != true) return; } catch (Exception) { }
            

            foreach (var t in invoiceFileNames)
            {
             
                // Each file gets its own WebBrowser. The browser prints in DocumentCompleted and is
                // left alive after it so the print job can finish.
                var webBrowser = new System.Windows.Forms.WebBrowser();
                webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
                // Uri needs an absolute path or URI here; a relative file name throws.
                webBrowser.Url = new System.Uri(t);
            }
		}

        void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            var browser = (System.Windows.Forms.WebBrowser)sender;
            // Unsubscribing first means a later DocumentCompleted on the same browser, such as one
            // per frame, cannot print the invoice again.
            browser.DocumentCompleted -= webBrowser_DocumentCompleted;
            browser.Print();
             
        }

		private void PayPalTransactionID_Click(object sender, RoutedEventArgs e)
		{
			var link = sender as Hyperlink;
			if (link == null)
				return;

			var transactionID = link.Tag as string;
			if (string.IsNullOrWhiteSpace(transactionID))
				return;

			// Drops everything from the first parenthesis onward, e.g. "ABC123 (Refund)" becomes
			// "ABC123".
			int idx = transactionID.IndexOf("(");
			if (idx != -1)
			{
				transactionID = transactionID.Remove(idx).Trim();
			}

			string url;
			// The Test runtime uses the sandbox host; every other environment uses the live one.
			if (BaseViewModel.RunTimeEnvironment == RunTimeEnvironmentEnum.Test)
			{
				url = "https://www.sandbox.paypal.com/us/cgi-bin/webscr?cmd=_view-a-trans&id=" + transactionID;
			}
			else
			{
				url = "https://www.paypal.com/us/cgi-bin/webscr?cmd=_view-a-trans&id=" + transactionID;
			}
			Process.Start(url);
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
			{
				this.UnregisterName("dgItemFees");
				e.Handled = true;
			}
		}
	}
}
