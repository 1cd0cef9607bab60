/*
 * Lets the user assign a consignor and/or consignor policy to a chosen set of sale transactions in
 * one pass, or clear them. The constructor requires a non-empty item list, loads the consignor and
 * policy pick lists into static DataViews, and starts in assign mode. UpdateCommand runs Update,
 * which clears when remove mode is on and assigns otherwise. Both paths open one connection, write
 * each transaction by its OrderLineItemID while posting a progress message, and then run follow-up
 * DbManager calls that pass only the connection. The mode flags also drive the visibility strings
 * of the two panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Common;
using Main.Helper;
using System.Windows;
using Main.DataObject;

namespace Main.ViewModel
{
    public class BulkUpdateConsignorAndPolicyViewModel : BaseViewModel
    {
        #region Variables
        /// <summary>
        /// Created on the first read of UpdateCommand and reused after that, so every binding gets
        /// the same command instance.
        /// </summary>
        RelayCommand _updateCommand;
        DataRowView _selectedConsignor;
        DataRowView _selectedConsignorPolicy;
        bool _isAssignModeSelected;
        bool _isRemoveModeSelected;
        /// <summary>
        /// Holds the list passed to the constructor, which is never null or empty once construction
        /// succeeds. Entries with a blank OrderLineItemID are counted but never written.
        /// </summary>
        List<SaleReportItemDO> _saleReportItemDOs;
        #endregion

        #region Commands
        public RelayCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                    _updateCommand = new RelayCommand((param) => Update());

                return _updateCommand;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// List of available Consignors that can be assigned. 
        /// </summary>
        public static DataView AvailableConsignors { get; set; }

        /// <summary>
        /// The consignor that will be assigned to transactions
        /// </summary>
        public DataRowView SelectedConsignor
        {
            get { return _selectedConsignor; }
            set { SetNotifyingProperty(() => SelectedConsignor, ref _selectedConsignor, value); }
        }

        /// <summary>
        /// List of available Consignors Policies that can be assigned. 
        /// </summary>
        public static DataView AvailableConsignorPolicies { get; private set; }

        /// <summary>
        /// The consignor Policy that will be assigned to transactions
        /// </summary>
        public DataRowView SelectedConsignorPolicy
        {
            get { return _selectedConsignorPolicy; }
            set { SetNotifyingProperty(() => SelectedConsignorPolicy, ref _selectedConsignorPolicy, value); }
        }

        /// <summary>
        /// True if consignor should be removed from Transaction.
        /// </summary>
        public bool ClearConsignor { get; set; }

        /// <summary>
        /// True if ConsignorPolicy should be removed from Transaction.
        /// </summary>
        public bool ClearConsignorPolicy { get; set; }

        /// <summary>
        /// Number of trans selected
        /// </summary>
        public int NumOfTransactionsSelected
        {
            // Counts every item, including ones later skipped for a blank OrderLineItemID, and is
            // at least 1 on any constructed instance.
            get { return _saleReportItemDOs.Count; }
        }

        /// <summary>
        /// Is in Assign Mode. 
        /// </summary>
        public bool IsAssignModeSelected
        {
            get { return _isAssignModeSelected; }
            // Both visibility names are raised because each panel's visibility is read from these
            // flags.
            set { SetNotifyingProperty(() => IsAssignModeSelected, ref _isAssignModeSelected, value); OnPropertyChanged(nameof(AssignPanelVisibility)); OnPropertyChanged(nameof(RemovePanelVisibility)); }
        }

        /// <summary>
        /// Is in Remove Mode. 
        /// </summary>
        public bool IsRemoveModeSelected
        {
            get { return _isRemoveModeSelected; }
            // Nothing here resets IsAssignModeSelected, so both flags can be true at once; Update
            // then gives remove mode priority.
            set { SetNotifyingProperty(() => IsRemoveModeSelected, ref _isRemoveModeSelected, value); OnPropertyChanged(nameof(AssignPanelVisibility)); OnPropertyChanged(nameof(RemovePanelVisibility)); }
        }

        /// <summary>
        ///  Visibility for Assign panel
        /// </summary>
        public String AssignPanelVisibility
        {
            get
            {
                // Returns the enum name as text, "Visible" or "Collapsed", for the binding to
                // convert.
                if (IsAssignModeSelected)
                    return Visibility.Visible.ToString();
                else
                    return Visibility.Collapsed.ToString();
            }
        }

        /// <summary>
        /// Visibility for Remove Panel
        /// </summary>
        public String RemovePanelVisibility
        {
            get
            {
                if (IsRemoveModeSelected)
                    return Visibility.Visible.ToString();
                else
                    return Visibility.Collapsed.ToString();
            }
        }
        #endregion
        /// <summary>
        /// Allows the assignment of Consignor and ConsignorPolicy to Transactions
        /// </summary>
        public BulkUpdateConsignorAndPolicyViewModel(BaseViewModel owner, List<SaleReportItemDO> saleReportItemDO) : base(owner)
        {
            Header = "Bulk update Consignor and Policy";

            // These assignments go through the setters, so the panel visibility notifications fire
            // before any data is loaded.
            IsAssignModeSelected = true;
            IsRemoveModeSelected = false;

            //Check if there are any transaction 
            if (saleReportItemDO == null || saleReportItemDO.Count == 0)
                throw new ArgumentException("Parameter Transaction was either null or empty");

            _saleReportItemDOs = saleReportItemDO;


            // Both lists are static, so each new instance reloads them and replaces what earlier
            // instances see.
            AvailableConsignors = DbManager.GetAllConsignors().AsDataView();
            AvailableConsignorPolicies = DbManager.GetAllConsignorPolicies().AsDataView();

        }

        private void Update()
        {
            // Remove mode wins when both flags are set, and assign runs when neither is.
            if (IsRemoveModeSelected)
                UpdateToClear();
            else
                UpdateToAssign();
        }

        void UpdateToAssign()
        {
            var UpdateString = "Upating Sale transaction: {0}/{1} ";
            // The counter increases before the blank-ID check, so the progress text counts skipped
            // items as well. For example, with three items where the second has no ID, it shows
            // 1/3, 2/3 and 3/3, but only two are written.
            var loopCounter = 0;

            using (DbConnection conn = DbManager.GetConnection(true))
            {
                // Stays null and is passed to every DbManager call in this method.
                DbTransaction dbTrans = null;

                foreach (var trans in _saleReportItemDOs)
                {
                    loopCounter++;
                    Message = new InfoMessageType(String.Format(UpdateString, loopCounter, _saleReportItemDOs.Count));

                    if (String.IsNullOrWhiteSpace(trans.OrderLineItemID))
                        continue;

                    // A null selection leaves that field as it is. The ID is read from the row's
                    // "ConsignorID" column and converted to long.
                    if (SelectedConsignor != null)
                        DbManager.UpdateConsignorIDForTransaction(trans.OrderLineItemID, Convert.ToInt64(SelectedConsignor["ConsignorID"]), conn, dbTrans);

                    if (SelectedConsignorPolicy != null)
                        DbManager.UpdateConsignorPolicyIDForTransaction(trans.OrderLineItemID, Convert.ToInt64(SelectedConsignorPolicy["ConsignorPolicyID"]), conn, dbTrans);
                }

                // These calls run once after the loop, not once per item, and take only the
                // connection and dbTrans, no transaction IDs.
                if (SelectedConsignor != null)
                {
                    Message = new InfoMessageType("Updating Listings for Consignor...");
                    DbManager.UpdateListingConsignorIDFromTransaction(conn, dbTrans);

                    Message = new InfoMessageType("Updating Products for Consignor with missing Consignor...");
                    // Runs after the listing update, in this order, within the same connection.
                    DbManager.UpdateProductConsignorIDFromListing(conn, dbTrans);
                }

                // The policy calls follow the consignor calls, so when both are selected all four
                // follow-up calls run.
                if (SelectedConsignorPolicy != null)
                {
                    Message = new InfoMessageType("Updating Listings for Consignor Policy...");
                    DbManager.UpdateListingConsignorPolicyIDFromTransaction(conn, dbTrans);

                    Message = new InfoMessageType("Updating Products for Consignor Policy with missing Consignor Policy...");
                    DbManager.UpdateProductConsignorPolicyIDFromListing(conn, dbTrans);
                }
            }
            // Set after the using block ends, so the connection is already disposed when
            // completion is reported.
            Message = new InfoMessageType("Updates completed");
        }

        void UpdateToClear()
        {
            var UpdateString = "Upating Sale transaction: {0}/{1} ";
            var loopCounter = 0;

            using (DbConnection conn = DbManager.GetConnection(true))
            {
                DbTransaction dbTrans = null;

                foreach (var trans in _saleReportItemDOs)
                {
                    loopCounter++;
                    Message = new InfoMessageType(String.Format(UpdateString, loopCounter, _saleReportItemDOs.Count));

                    if (String.IsNullOrWhiteSpace(trans.OrderLineItemID))
                        continue;

                    // Clearing passes null as the new ID to the same update methods that assign
                    // uses.
                    if (ClearConsignor)
                        DbManager.UpdateConsignorIDForTransaction(trans.OrderLineItemID, null, conn, dbTrans);

                    if (ClearConsignorPolicy)
                        DbManager.UpdateConsignorPolicyIDForTransaction(trans.OrderLineItemID, null, conn, dbTrans);
                }

                // In clear mode only listings get a follow-up call, and there is no product step
                // as there is in UpdateToAssign.
                if (ClearConsignor)
                {
                    Message = new InfoMessageType("Updating Listings for Consignor...");
                    DbManager.RemoveListingConsignorIDFromTransaction(conn, dbTrans);
                }

                // If neither clear flag is checked, the loop still posts progress messages but
                // nothing is written.
                if (ClearConsignorPolicy)
                {
                    Message = new InfoMessageType("Updating Listings for Consignor Policy...");
                    DbManager.RemoveListingConsignorPolicyIDFromTransaction(conn, dbTrans);
                }
            }
            Message = new InfoMessageType("Updates completed");
        }

    }
}
