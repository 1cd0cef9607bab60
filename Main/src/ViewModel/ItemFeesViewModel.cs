/*
 * Looks up every account entry recorded for one eBay item ID and turns them into a ledger the view
 * can bind to. ShowFeesCommand runs ShowFees, which reads the rows through DbManager and converts
 * each amount by its conversion rate when one is given. It then splits each amount into a debit or
 * a credit, keeps a running balance and ends the list with a totals row. FeeLedgerEntry is the
 * plain row type that holds one ledger line.
 */
using Common;
using Main.Helper;
using RestSharp;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Windows;

namespace Main.ViewModel
{
    internal class ItemFeesViewModel : BaseViewModel
    {
        #region Commands

        private RelayCommand _showFeesCommand;

        public RelayCommand ShowFeesCommand
        {
            get
            {
                // Built on first read and cached, so every binding gets the same command instance.
                return _showFeesCommand ?? (_showFeesCommand = new RelayCommand((p) => ShowFees(), false));
            }
        }

        #endregion


        public string ebayItemID { get; set; }

        public MyObservableCollection<FeeLedgerEntry> AvailableAccountEntries { get; private set; }

        public ItemFeesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Item fees";

            // Created once here; ShowFees clears and refills this same collection rather than
            // replacing it.
            AvailableAccountEntries = MyObservableCollection<FeeLedgerEntry>.CreateObservableCollection();
        }

        void ShowFees()
        {
            // A blank or whitespace-only ID only sets an error message, and the list keeps its
            // previous contents.
            if (string.IsNullOrWhiteSpace(ebayItemID))
            {
                Message = new ErrorMessageType("eBay ItemID must be entered.");
            }else
            {
                DataTable availableAccountEntries = DbManager.GetAllAccountEntriesForItem(ebayItemID, null, null, null);
                AvailableAccountEntries.Clear();
                double totalDebits = 0;
                double totalCredits = 0;
                double totalBalance = 0;
                FeeLedgerEntry acctEntry = null;
                foreach( DataRow row in availableAccountEntries.Rows )
                {
                    // Rows without a NetDetailAmount are skipped entirely and add nothing to the
                    // totals.
                    if ( !( row["NetDetailAmount"] is DBNull ) )
                    {
                        double itemValue = 0;
                        if ( !( row["ConversionRate"] is DBNull ) )
                        {
                            // With a rate present, the stored amount is divided by it, e.g. 20
                            // with rate 2 gives 10.
                            itemValue += Convert.ToDouble( row["NetDetailAmount"] )/Convert.ToDouble( row["ConversionRate"] );
                        }
                        else
                        {
                            itemValue += Convert.ToDouble( row["NetDetailAmount"] );
                        }
                            acctEntry = new FeeLedgerEntry();
                            acctEntry.Date = Convert.ToDateTime( row["Date"] );
                            acctEntry.EntryType = row["EntryType"] as string;
                            acctEntry.Description = row["Memo"] as string;
                            acctEntry.Debit = itemValue;
                            // A negative amount becomes a positive credit with zero debit, so a
                            // row never carries both; e.g. -4 gives Debit 0, Credit 4.
                            if ( acctEntry.Debit < 0 )
                            {
                                acctEntry.Credit = -acctEntry.Debit;
                                acctEntry.Debit = 0;
                            }
                            totalDebits += acctEntry.Debit;
                            totalCredits += acctEntry.Credit;
                            // Balance is the running sum of Debit minus Credit, which equals the
                            // sum of the converted amounts; rows 10 then -4 give balances 10 and
                            // 6, and the totals row then shows Debit 10, Credit 4, Balance 6.
                            totalBalance += acctEntry.Debit - acctEntry.Credit;
                            acctEntry.Balance = totalBalance;
                            AvailableAccountEntries.Add( acctEntry );
                    }
                }

                // The totals row is added even when no row qualified, and then carries zero in
                // every amount.
                acctEntry = new FeeLedgerEntry();
                acctEntry.Date = DateTime.UtcNow;
                acctEntry.Description = "TOTALS...";
                acctEntry.Debit = totalDebits;
                acctEntry.Credit = totalCredits;
                acctEntry.Balance = totalBalance;
                AvailableAccountEntries.Add( acctEntry );

            }
        }

    }

    public class FeeLedgerEntry
    {
        public DateTime Date { get; set; }

        public string Description { get; set; }

        public string EntryType { get; set; }

        public double Debit { get; set; }

        public double Credit { get; set; }

        public double Balance { get; set; }


    }
}
