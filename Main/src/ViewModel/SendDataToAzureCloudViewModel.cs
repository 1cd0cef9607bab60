/*
 * Lists the local tables named by TableNamesEnum, minus an ignore set, as grid rows, and counts,
 * creates, copies or deletes their data in a cloud database through one AzureDbManagerType
 * instance. The constructor builds the rows once through Initialize and then starts a background
 * Refresh that fills in local and cloud row counts. Commands work on SelectedTables. Send and
 * DeleteTableDataForCustomer start one pool task per table, keep at most ten running and block the
 * caller until all end. Every worker finds its progress row by table name in a shared dictionary,
 * so updates land on the same objects shown in AvailableTables.
 */
using Common;
using Main.AzureDbManager;
using Main.DatabaseManager;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Main.ViewModel
{
    public class SendDataToAzureCloudViewModel : BaseViewModel
    {
        #region Commands

        private RelayCommand _refreshCommand;       

        /// <summary>
        /// Each command is created on the first read of its property, and that same instance is
        /// returned on every later read.
        /// </summary>
        public RelayCommand RefreshCommand
        {
            get
            {
                if (_refreshCommand == null)
                {
                    // The lambda awaits RefreshAsync, so Refresh itself runs inside a task started
                    // by Task.Factory.StartNew.
                    _refreshCommand = new RelayCommand(async param =>
                    {
                        await RefreshAsync();
                    });
                }
                return _refreshCommand;
            }
        }

        private RelayCommand _createSelectedTablesCommand;

        public RelayCommand CreateSelectedTablesCommand
        {
            get
            {
                if (_createSelectedTablesCommand == null)
                {
                    _createSelectedTablesCommand = new RelayCommand(param => CreateSelectedTables());
                }
                return _createSelectedTablesCommand;
            }
        }

        private RelayCommand _deleteSelectedTablesCommand;

        public RelayCommand DeleteSelectedTablesCommand
        {
            get
            {
                if (_deleteSelectedTablesCommand == null)
                {
                    _deleteSelectedTablesCommand = new RelayCommand(param => DeleteSelectedTables());
                }
                return _deleteSelectedTablesCommand;
            }
        }

        private RelayCommand _sendCommand;

        public RelayCommand SendCommand
        {
            get
            {
                if (_sendCommand == null)
                {
                    _sendCommand = new RelayCommand(param => Send());
                }
                return _sendCommand;
            }
        }

        private RelayCommand _deleteTableDataCommand;

        public RelayCommand DeleteTableDataCommand
        {
            get
            {
                if (_deleteTableDataCommand == null)
                {
                    _deleteTableDataCommand = new RelayCommand(param => DeleteTableDataForCustomer());
                }
                return _deleteTableDataCommand;
            }
        }

        private RelayCommand _testQueryCommand;

        public RelayCommand TestQueryCommand
        {
            get
            {
                if (_testQueryCommand == null)
                {
                    _testQueryCommand = new RelayCommand(param => TestQuery());
                }
                return _testQueryCommand;
            }
        }

        #endregion Commands

        #region Properties

        /// <summary>
        /// Grid rows are built once by Initialize. The same instances are the values of
        /// _mapOfProgressRowByTableName, so progress written through the map shows here.
        /// </summary>
        private List<SelectedTableRecord> _availableTables;

        public List<SelectedTableRecord> AvailableTables
        {
            get { return _availableTables; }
            private set
            {
                SetNotifyingProperty(() => this.AvailableTables, ref _availableTables, value);               
            }
        }        

        /// <summary>
        /// This list starts empty. Send, CreateSelectedTables and DeleteTableDataForCustomer read
        /// it, and each one sets an error message and stops when it holds no rows.
        /// </summary>
        private List<SelectedTableRecord> _selectedTables;

        public List<SelectedTableRecord> SelectedTables
        {
            get { return _selectedTables; }
            set
            {
                SetNotifyingProperty(() => this.SelectedTables, ref _selectedTables, value);
            }
        }

        /// <summary>
        /// This row covers a whole Send run: Send sets its StartTime and ElapsedTime. It is not in
        /// the per-table map.
        /// </summary>
        private SelectedTableRecord _summaryTableRecord;

        public SelectedTableRecord SummaryTableRecord
        {
            get { return _summaryTableRecord; }
            set
            {
                SetNotifyingProperty(() => this.SummaryTableRecord, ref _summaryTableRecord, value);
            }
        }

        #endregion

        private AzureDbManagerType _azureDbManager = null;
        /// <summary>
        /// The key is the table's enum name. Lookups in Refresh, SendTable,
        /// SendSiteSpecificDataTable and DeleteCustomerDataFromTable throw KeyNotFoundException for
        /// any name that Initialize did not add.
        /// </summary>
        private Dictionary<string, SelectedTableRecord> _mapOfProgressRowByTableName = null;
        /// <summary>
        /// Names in this set are left out of the grid by Initialize and Refresh and are skipped
        /// again by Send and DeleteTableDataForCustomer.
        /// </summary>
        private HashSet<string> _tablesToIgnore = new HashSet<string>();
        /// <summary>
        /// This flag keeps Refresh calls from overlapping. It is cleared in Refresh's finally
        /// block, even when a count query throws.
        /// </summary>
        private bool _isRefreshInProgress = false;

        public SendDataToAzureCloudViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Send data to Azure Cloud";

            string serverName = "localhost";
            string username = "DordaNix";
            string dbName = "WL_PROD_WLCloud";
            bool isIntegratedSecurity = true;
            string password = null;
            string providerName = null;

            // The manager takes an instance name second and the login after the authentication flag.
            _azureDbManager = new AzureDbManagerType(serverName, null, dbName, isIntegratedSecurity, username, password);

            // These eight tables get no grid row, so Refresh never counts them and Send never
            // starts a copy for them.
            _tablesToIgnore.Add(TableNamesEnum.ClientComputerSessions.ToString());
            _tablesToIgnore.Add(TableNamesEnum.Inventory.ToString());
            _tablesToIgnore.Add(TableNamesEnum.Messages.ToString());
            _tablesToIgnore.Add(TableNamesEnum.PerformanceData.ToString());
            _tablesToIgnore.Add(TableNamesEnum.PropertyNameAndValueGroups.ToString());
            _tablesToIgnore.Add(TableNamesEnum.PropertyNamesAndValues.ToString());
            _tablesToIgnore.Add(TableNamesEnum.Users.ToString());
            _tablesToIgnore.Add(TableNamesEnum.ShippingServiceOptions.ToString());

            // Initialize must run before RefreshAsync, because Refresh reads the dictionary that
            // Initialize fills.
            Initialize();

            // The task is not awaited, so the constructor returns while the counts are still being
            // read in the background.
            var t = RefreshAsync();
        }

        /// <summary>
        /// Builds one SelectedTableRecord per enum name that is not ignored and registers it both
        /// in AvailableTables and in the name map. Enum names are distinct, so Dictionary.Add never
        /// meets a duplicate key. SummaryTableRecord is replaced and SelectedTables is reset to an
        /// empty list here too.
        /// </summary>
        private void Initialize()
        {
            List<SelectedTableRecord> availableTables = new List<SelectedTableRecord>();
            _mapOfProgressRowByTableName = new Dictionary<string, SelectedTableRecord>();

            string[] existingTables = _azureDbManager.GetListOfTableNames();

            string[] tableNames = Enum.GetNames(typeof(TableNamesEnum));
            // Sorting gives the grid its alphabetical order. Refresh sorts the same way, but its
            // lookups go by name and do not depend on the order.
            Array.Sort(tableNames);
            SummaryTableRecord = new SelectedTableRecord();

            foreach (string tableName in tableNames)
            {
                if (_tablesToIgnore.Contains(tableName))
                {
                    continue;
                }
                SelectedTableRecord item = new SelectedTableRecord();
                item.TableName = tableName;
                availableTables.Add(item);
                _mapOfProgressRowByTableName.Add(tableName, item);
            }

            AvailableTables = availableTables;
            SelectedTables = new List<SelectedTableRecord>();
        }

        /// <summary>
        /// Runs the synchronous Refresh on a pool task, so the caller is not held while the count
        /// queries run.
        /// </summary>
        private async Task RefreshAsync()
        {
            await Task.Factory.StartNew(() => { Refresh(); });
        }

        /// <summary>
        /// Fills NbrExistingInLocal for every grid row with a COUNT(*) on the local table.
        /// SendSiteSpecificDataTable uses that count for the remaining-time estimate.
        /// NbrExistingInCloud gets the customer's rows in the cloud table, and Difference the
        /// rows still to send. A call made while another is running only sets a message and returns.
        /// </summary>
        private void Refresh()
        {
            if (_isRefreshInProgress == true)
            {
                Message = new ErrorMessageType("A previous refresh is still in progress. Command ignored.");
                return;
            }

            try
            {
                _isRefreshInProgress = true;

                string[] existingTables = _azureDbManager.GetListOfTableNames();

                string[] tableNames = Enum.GetNames(typeof(TableNamesEnum));
                Array.Sort(tableNames);

                foreach (string tableName in tableNames)
                {
                    if (_tablesToIgnore.Contains(tableName))
                    {
                        continue;
                    }

                    // Refresh filters with the same ignore set as Initialize, so every name that
                    // reaches this lookup has a row in the map.
                    SelectedTableRecord gridRow = _mapOfProgressRowByTableName[tableName];

                    string sql = "SELECT COUNT(*) FROM " + tableName;
                    gridRow.NbrExistingInLocal = DbManager.ExecuteCountSQL(sql, null, null, null, true);

                    // The cloud count is read only where the cloud database has the table.
                    if (_azureDbManager.DoesTableExist(tableName, existingTables))
                    {
                        gridRow.NbrExistingInCloud = _azureDbManager.GetCountOfItemsInTableForCustomer(tableName);
                    }
                    // For example, 1,500 local rows and 1,200 customer rows in the cloud give a
                    // Difference of 300. Where the cloud table does not exist, whatever
                    // NbrExistingInCloud already holds is used.
                    gridRow.Difference = gridRow.NbrExistingInLocal - gridRow.NbrExistingInCloud;
                }
            }
            finally
            {
                _isRefreshInProgress = false;
            }
        }

        /// <summary>
        /// Creates each selected table in the cloud, one after another, on the calling thread. The
        /// cloud table list is read once and passed to every CreateTable call. A failure on one
        /// table is caught and written into that row's ProgressMessage, so the remaining tables are
        /// still tried.
        /// </summary>
        private void CreateSelectedTables()
        {
            Message = null;
            if (SelectedTables.Count == 0)
            {
                Message = new ErrorMessageType("Please select at least one table to create");
                return;
            }

            string[] existingTables = _azureDbManager.GetListOfTableNames();

            foreach (SelectedTableRecord item in SelectedTables)
            {
                try
                {
                    item.ProgressMessage = "Creating table...";

                    _azureDbManager.CreateTable(item.TableName, existingTables);

                    item.ProgressMessage = "Table created";
                }
                catch (Exception ex)
                {
                    item.ProgressMessage = "Could not create table: " + item.TableName + ", exception: " + ex.Message;
                }
            }
        }

        private void DeleteSelectedTables()
        {

        }

        /// <summary>
        /// Copies every selected, non-ignored table to the cloud with up to ten copies in flight
        /// and blocks the calling thread until all have finished. With 12 tables, the 10th start
        /// fills the list and WaitAny frees one slot, leaving 9. The 11th and 12th each refill it
        /// to 10 and wait again, and WaitAll then waits for the last 9.
        /// </summary>
        private void Send()
        {
            Message = null;
            if (SelectedTables.Count == 0)
            {
                Message = new ErrorMessageType("Please select at least one table to copy to Azure cloud");
                return;
            }

            int maxConcurrent = 10;  // The max. # of tasks that you want to run at once.
            List<Task> tasks = new List<Task>();

            Message = new InfoMessageType("Data is being copied over to Azure cloud...");
            // StartTime must be set before the loop, because both ElapsedTime updates read
            // StartTime.Value.
            SummaryTableRecord.StartTime = DateTime.Now;
            foreach (SelectedTableRecord item in SelectedTables)
            {
                if (_tablesToIgnore.Contains(item.TableName))
                {
                    continue;
                }

                // SendTableAsync returns as soon as the copy is queued, so the loop keeps starting
                // tables until the limit is reached.
                Task task = SendTableAsync(item.TableName, true);
                tasks.Add(task);                

                if (tasks.Count == maxConcurrent)
                {
                    var tasksArray = tasks.ToArray();
                    int index = Task.WaitAny(tasksArray);  // Waits until a task 
                    // finishes, and then removes that finished task from our list.
                    tasks.Remove(tasksArray[index]);

                    // ElapsedTime is refreshed each time a slot frees up. Convert.ToInt32 rounds
                    // the seconds to the nearest whole number and sends halves to the even value,
                    // so 12.5 becomes 12.
                    SummaryTableRecord.ElapsedTime
                        = Convert.ToInt32((DateTime.Now - SummaryTableRecord.StartTime.Value).TotalSeconds);
                }
            }

            // WaitAll throws an AggregateException if any task still in the list faulted. In that
            // case the summary time and the final message below are not set.
            Task.WaitAll(tasks.ToArray());

            SummaryTableRecord.ElapsedTime
                = Convert.ToInt32((DateTime.Now - SummaryTableRecord.StartTime.Value).TotalSeconds);

            Message = new InfoMessageType("Data copied over to Azure cloud. Transfer time in secs: "
                + SummaryTableRecord.ElapsedTime);            
        }

        /// <summary>
        /// Wraps SendTable in a pool task. ConfigureAwait(false) lets the continuation run without
        /// returning to the caller's context.
        /// </summary>
        private async Task SendTableAsync(string tableName, bool useBatchMode = true)
        {
            await Task.Factory.StartNew(() => SendTable(tableName, useBatchMode)).ConfigureAwait(false);
        }

        /// <summary>
        /// Resets the row's saved count and then takes one of two paths. Tables listed in
        /// eBaySiteSpecificTables are sent group by group through SendSiteSpecificDataTable. Any
        /// other table is read whole with SELECT * and handed to SaveTableInCloud together with its
        /// grid row for progress.
        /// </summary>
        private void SendTable(string tableName, bool useBatchMode = true)
        {
            SelectedTableRecord gridRow = _mapOfProgressRowByTableName[tableName];
            gridRow.NbrSaved = 0;

            if (_azureDbManager.eBaySiteSpecificTables.Contains(tableName))
            {
                SendSiteSpecificDataTable(tableName, useBatchMode);
            }
            else
            {
                string sql = "SELECT * FROM " + tableName;
                DataTable table = DbManager.ExecuteSelectSQL(sql);

                _azureDbManager.SaveTableInCloud(tableName, table, useBatchMode, gridRow);
            }
        }

        /// <summary>
        /// Sends a site-specific table in groups: one group per distinct SiteID, or per SiteID and
        /// CategoryID pair for the two category specifics tables. Each group's local rows are read
        /// and compared with the cloud count for the same keys. A group already fully present in
        /// the cloud is only counted as saved; any other group is saved. After each group, the
        /// row's elapsed and remaining times are recomputed from the running total.
        /// </summary>
        private void SendSiteSpecificDataTable(string tableName, bool useBatchMode = true)
        {
            string siteIdColName = "SiteID";
            string categoryIdColName = null;
            if (tableName.Equals(TableNamesEnum.eBayCategorySpecificsNames.ToString()))
            {
                categoryIdColName = "CategoryID";
            }
            else if (tableName.Equals(TableNamesEnum.eBayCategorySpecificsValues.ToString()))
            {
                categoryIdColName = "CategoryID";
            }            

            // For a category table this builds SELECT DISTINCT SiteID,CategoryID FROM the table,
            // so in the loop dr[0] is the site and dr[1] is the category.
            string sql = "SELECT DISTINCT " + siteIdColName + ((!string.IsNullOrWhiteSpace(categoryIdColName)) ? "," + categoryIdColName : "")
                + " FROM " + tableName;
            DataTable aggregationTable = DbManager.ExecuteSelectSQL(sql);

            SelectedTableRecord gridRow = _mapOfProgressRowByTableName[tableName];
            DateTime startTime = DateTime.Now;
            double elapsedTimeInSecs = 0;
            double transferRateInRecsPerSec = 0;
            double timeRemainingInSecs = 0;
            gridRow.StartTime = DateTime.Now;
            foreach (DataRow dr in aggregationTable.Rows)
            {
                string siteDBValue = Convert.ToString(dr[0]);
                string categoryDBValue = null;
                if (!string.IsNullOrWhiteSpace(categoryIdColName))
                {
                    categoryDBValue = Convert.ToString(dr[1]);
                }

                // Single quotes in the key are doubled so the value stays inside its SQL string
                // literal; for example, a'b becomes a''b.
                sql = "SELECT * FROM " + tableName + " WHERE " + siteIdColName + " = '" + siteDBValue.Replace("'", "''") + "'";
                if (!string.IsNullOrWhiteSpace(categoryIdColName))
                {
                    sql += " AND " + categoryIdColName + " = '" + categoryDBValue.Replace("'", "''") + "'";
                }
                DataTable dbTable = DbManager.ExecuteSelectSQL(sql);

                int countOfItemsInAzureForCachegory
                    = _azureDbManager.GetCountOfItemsInTableForSite(tableName, siteIdColName, siteDBValue, categoryIdColName, categoryDBValue);
                // When the cloud already holds as many rows as the local group, or more, nothing
                // is uploaded for that group.
                if (countOfItemsInAzureForCachegory >= dbTable.Rows.Count)
                {
                    //nothing more to save, all items exist in Azure cloud.
                    gridRow.NbrSaved += dbTable.Rows.Count;

                    elapsedTimeInSecs = (DateTime.Now - startTime).TotalSeconds;
                    // For example, 200 rows counted after 10 seconds gives 20 rows per second.
                    // With 1,000 local rows, (1,000 - 200) / 20 gives 40 seconds remaining.
                    transferRateInRecsPerSec = (double)(gridRow.NbrSaved) / elapsedTimeInSecs;
                    timeRemainingInSecs = ((double)(gridRow.NbrExistingInLocal - gridRow.NbrSaved)) / transferRateInRecsPerSec;

                    gridRow.ElapsedTime = Convert.ToInt32(elapsedTimeInSecs);
                    gridRow.TimeRemaining = Convert.ToInt32(timeRemainingInSecs);
                }
                else
                {
                    int prevSavedValue = gridRow.NbrSaved;
                    // No grid row is passed, so this method keeps NbrSaved itself: the earlier
                    // total is captured before the call and the group size is added after it.
                    _azureDbManager.SaveTableInCloud(tableName, dbTable, useBatchMode, null);
                    gridRow.NbrSaved = prevSavedValue + dbTable.Rows.Count;

                    elapsedTimeInSecs = (DateTime.Now - startTime).TotalSeconds;
                    transferRateInRecsPerSec = (double)(gridRow.NbrSaved) / elapsedTimeInSecs;
                    timeRemainingInSecs = ((double)(gridRow.NbrExistingInLocal - gridRow.NbrSaved)) / transferRateInRecsPerSec;

                    gridRow.ElapsedTime = Convert.ToInt32(elapsedTimeInSecs);
                    gridRow.TimeRemaining = Convert.ToInt32(timeRemainingInSecs);
                }
            }

            // This is set once, after the last group; a throw inside the loop leaves the message
            // unset.
            gridRow.ProgressMessage = "Saved";
        }

        /// <summary>
        /// Pool-task wrapper around DeleteCustomerDataFromTable, used by DeleteTableDataForCustomer
        /// to run deletions side by side.
        /// </summary>
        private async Task DeleteCustomerDataFromTableAsync(string tableName)
        {
            await Task.Factory.StartNew(() => DeleteCustomerDataFromTable(tableName)).ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up the table's grid row and passes it to the manager, which does the deletion and
        /// any progress reporting.
        /// </summary>
        private void DeleteCustomerDataFromTable(string tableName)
        {
            SelectedTableRecord gridRow = _mapOfProgressRowByTableName[tableName];

            _azureDbManager.DeleteCustomerDataFromTable(tableName, gridRow);
        }

        private void TestQuery()
        {
        }

        /// <summary>
        /// Deletes the customer's data from each selected, non-ignored cloud table, with at most
        /// ten deletions running at once by the same WaitAny scheme as Send. It blocks the calling
        /// thread until every deletion ends, then clears Message instead of showing a result.
        /// </summary>
        private void DeleteTableDataForCustomer()
        {
            int maxConcurrent = 10;  // The max. # of tasks that you want to run at once.
            List<Task> tasks = new List<Task>();
            if (SelectedTables.Count == 0)
            {
                Message = new ErrorMessageType("Please select at least one table from which to delete data");
                return;
            }

            Message = new InfoMessageType("Data is being deleted from Azure cloud...");
            foreach (SelectedTableRecord item in SelectedTables)
            {
                if (_tablesToIgnore.Contains(item.TableName))
                {
                    continue;
                }
                                
                Task task = DeleteCustomerDataFromTableAsync(item.TableName);
                tasks.Add(task);                

                if (tasks.Count == maxConcurrent)
                {
                    var tasksArray = tasks.ToArray();
                    int index = Task.WaitAny(tasksArray);  // Waits until a task 
                    // finishes, and then removes that finished task from our list.
                    tasks.Remove(tasksArray[index]);                    
                }
            }

            Task.WaitAll(tasks.ToArray());

            Message = null;
        }
    }
}
