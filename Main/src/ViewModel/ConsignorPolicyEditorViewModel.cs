/*
 * Shows one consignor policy and its rate lines for editing and saves both in a single database
 * transaction. Initialize loads the name, the per-listing amount and the rate lines for the grid,
 * or empty values for a new policy. SaveConsignorPolicy first checks the name and rejects it if
 * another policy already uses it. It then inserts or updates the policy row, deletes the stored
 * rate lines and writes the grid's rows back with fresh line numbers. Any failure rolls everything
 * back. After the commit it reloads the lines, announces the change and closes unless
 * HideCloseButton is set.
 */
using System;
using System.Data;
using System.Data.Common;
using Common;
using Main.DatabaseManager;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits one consignor policy: its name, the amount charged for each listing and its rate
    /// lines, or a new policy when none is given. Saving replaces the stored rate lines and tells
    /// the other screens that the policies changed.
    /// </summary>
    public class ConsignorPolicyEditorViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Null for a new policy. It is set only after a save commits, and then used for the name
        /// check and the next save.
        /// </summary>
        private long? _consignorPolicyID;
        private string _policyName;
        private decimal? _amountToChargeForEachListing;
        private DataView _policyRates;
        private RelayCommand _saveCommand;
        #endregion

        #region Constructor
        public ConsignorPolicyEditorViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Consignor Policy Editor";
            ViewTitle = "Consignor Policy Editor";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set when the editor is part of another screen: saving then keeps it open.
        /// </summary>
        public bool HideCloseButton { get; set; }

        public RelayCommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(p => SaveConsignorPolicy())); }
        }

        public string PolicyName
        {
            get { return _policyName; }
            set { SetNotifyingProperty(() => PolicyName, ref _policyName, value); }
        }

        public decimal? AmountToChargeForEachListing
        {
            get { return _amountToChargeForEachListing; }
            set { SetNotifyingProperty(() => AmountToChargeForEachListing, ref _amountToChargeForEachListing, value); }
        }

        /// <summary>
        /// The rate lines of the policy, edited in the grid.
        /// </summary>
        public DataView PolicyRates
        {
            get { return _policyRates; }
            private set { SetNotifyingProperty(() => PolicyRates, ref _policyRates, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the policy of the row and its rate lines; a null row starts a new policy.
        /// </summary>
        internal void Initialize(DataRow drConsignorPolicy)
        {
            _consignorPolicyID = drConsignorPolicy == null ? (long?)null : Convert.ToInt64(drConsignorPolicy["ConsignorPolicyID"]);
            PolicyName = drConsignorPolicy == null ? null : drConsignorPolicy["PolicyName"] as string;
            // 'as decimal?' turns DBNull into null, so a stored empty amount shows as an empty
            // field.
            AmountToChargeForEachListing = drConsignorPolicy == null ? null : drConsignorPolicy["AmountToChargeForEachListing"] as decimal?;
            // For a new policy -1 is looked up. The returned table also gives the column layout
            // that the save clones for the rate lines.
            PolicyRates = DbManager.GetConsignorPolicyRatesByID(_consignorPolicyID ?? -1).AsDataView();
            Message = null;
        }

        private void SaveConsignorPolicy()
        {
            if (string.IsNullOrWhiteSpace(PolicyName))
            {
                Message = new ErrorMessageType("Policy name must be entered.");
                return;
            }

            // All reads and writes of the save share this connection and its transaction. The
            // using block disposes the connection on every way out, the early returns included.
            DbConnection conn = DbManager.GetConnection(true);
            using (conn)
            {
                DbTransaction trans = conn.BeginTransaction();
                try
                {
                    // The name is checked inside the transaction, before anything is written, with
                    // the policy's own ID passed along.
                    if (DbManager.DoesConsignorPolicyNameExists(PolicyName.Trim(), _consignorPolicyID, conn, trans))
                    {
                        trans.Rollback();
                        Message = new ErrorMessageType("Another consignor policy is named '" + PolicyName.Trim() + "'.");
                        return;
                    }

                    DataTable dtPolicy = DbManager.GetConsignorPolicyByID(_consignorPolicyID ?? -1, conn, trans);
                    bool addRow = dtPolicy.Rows.Count == 0;
                    DataRow drPolicy = addRow ? dtPolicy.NewRow() : dtPolicy.Rows[0];
                    drPolicy["PolicyName"] = PolicyName.Trim();
                    // A null amount is stored as NULL.
                    drPolicy["AmountToChargeForEachListing"] = AmountToChargeForEachListing.HasValue ? (object)AmountToChargeForEachListing.Value : DBNull.Value;
                    if (addRow)
                    {
                        // DateCreated is set only on insert, and DateLastUpdated only on update.
                        drPolicy["DateCreated"] = DateTime.Now;
                        dtPolicy.Rows.Add(drPolicy);
                    }
                    else
                    {
                        drPolicy["DateLastUpdated"] = DateTime.Now;
                    }

                    bool saved = addRow
                        ? DbManager.SaveChanges(dtPolicy, TableNamesEnum.ConsignorPolicies.ToString(), conn, trans, "ConsignorPolicyID")
                        : DbManager.SaveChanges(dtPolicy, TableNamesEnum.ConsignorPolicies.ToString(), conn, trans);
                    // An ID that is still DBNull also fails the save, because every rate line
                    // needs the policy's ID.
                    if (!saved || drPolicy["ConsignorPolicyID"] == DBNull.Value)
                    {
                        trans.Rollback();
                        Message = new ErrorMessageType("The consignor policy could not be saved.");
                        return;
                    }
                    long consignorPolicyID = Convert.ToInt64(drPolicy["ConsignorPolicyID"]);

                    // The stored rate lines are replaced by the grid's, numbered in grid order.
                    DbManager.DeleteConsignorPolicyRates(consignorPolicyID, conn, trans);
                    // Clone copies the columns without any rows, so every row built below is a new
                    // row to insert. The DataView skips rows deleted in the grid by default. For
                    // example, grid rows once numbered 2, 5 and 7 are stored as LineID 1, 2 and 3.
                    DataTable dtRates = _policyRates.Table.Clone();
                    long lineID = 1;
                    foreach (DataRowView drvRate in _policyRates)
                    {
                        DataRow drRate = dtRates.NewRow();
                        // Copying ItemArray takes all of the grid row's values; then the policy ID
                        // and line number overwrite theirs. For a new policy, this is where the
                        // lines first get the ID.
                        drRate.ItemArray = drvRate.Row.ItemArray;
                        drRate["ConsignorPolicyID"] = consignorPolicyID;
                        drRate["LineID"] = lineID++;
                        dtRates.Rows.Add(drRate);
                    }
                    // With no grid rows nothing is saved, and the delete above leaves the policy
                    // with no rate lines.
                    if (dtRates.Rows.Count > 0 && !DbManager.SaveChanges(dtRates, TableNamesEnum.ConsignorPolicyRates.ToString(), conn, trans))
                    {
                        trans.Rollback();
                        Message = new ErrorMessageType("The rates of the consignor policy could not be saved.");
                        return;
                    }

                    trans.Commit();
                    // Kept only after the commit, so a rolled-back insert leaves the editor still
                    // treating the policy as new.
                    _consignorPolicyID = consignorPolicyID;
                }
                catch (Exception)
                {
                    // Rolls back and rethrows, so the error reaches the caller with nothing
                    // written.
                    trans.Rollback();
                    throw;
                }
            }

            // Reached only after a commit, so _consignorPolicyID has a value here. Reloading shows
            // the grid the stored lines with their new numbers.
            PolicyRates = DbManager.GetConsignorPolicyRatesByID(_consignorPolicyID.Value).AsDataView();
            Message = new InfoMessageType("Consignor policy saved.");
            EventBus<ConsignorPolicyChangedEventObj>.Instance.SendMessage(this, new ConsignorPolicyChangedEventObj());
            if (!HideCloseButton)
            {
                OnRequestClose(true);
            }
        }
        #endregion
    }
}
