/*
 * Builds the eBay reference tables from the column lists of their CREATE TABLE code, which is read
 * as text from the embedded BaseDatabaseManager_Tables_eBay.cs, and runs them through the database
 * manager's save helpers. One test checks that adding and then removing the IsDeleted flag column
 * restores the column list and leaves an untouched row Deleted. Another checks that the
 * compatibility values table has PropertyValue1 to 7. A third calls the private compatibility save
 * through reflection against an in-memory manager and checks that a duplicated entry is stored
 * once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Main.DatabaseManager;
using eBayAPIManager.ebaySvc;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The eBay reference tables as their CREATE TABLE builds them, put through the refreshes' save.
    /// </summary>
    public class eBayReferenceTablesTests
    {
        [Fact]
        public void RefreshesMarkAndDropTheirIsDeletedFlagOnTheStoredTables()
        {
            // The tables that Refresh eBay Details, Categories, Category Specifics, Charities,
            // Description Templates and Compatibilities load with SELECT * and save.
            TableNamesEnum[] refreshedTables =
            {
                TableNamesEnum.eBayDetails, TableNamesEnum.eBayListingDurations, TableNamesEnum.eBayCategories,
                TableNamesEnum.eBayCategoryFeatures, TableNamesEnum.eBayCategoryMappings, TableNamesEnum.eBayCategorySpecificsNames,
                TableNamesEnum.eBayCategorySpecificsValues, TableNamesEnum.eBayCharities, TableNamesEnum.eBayDescTemplateGroups,
                TableNamesEnum.eBayDescTemplates, TableNamesEnum.eBayCompatibilitySearchValues,
            };
            foreach (TableNamesEnum tableName in refreshedTables)
            {
                List<string> columns = ColumnsOfCreateTable(tableName);

                DataTable stored = new DataTable(tableName.ToString());
                foreach (string column in columns)
                {
                    stored.Columns.Add(column);
                }
                // The new row holds DBNull in every column; the test only needs one stored row to
                // follow.
                stored.Rows.Add(stored.NewRow());
                // AcceptChanges makes the row Unchanged, as a row loaded from the database would
                // be; the assert below expects such a row, left untouched by a refresh, to end up
                // Deleted.
                stored.AcceptChanges();

                // The helper returns the column it added, and that same column is handed to the
                // remove call.
                DataColumn isDeleted = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(stored);
                BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(stored, isDeleted);

                // Column names and their order must come back exactly as in the CREATE TABLE list,
                // with the flag column gone.
                Assert.Equal(columns, stored.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(DataRowState.Deleted, stored.Rows[0].RowState);
            }
        }

        [Fact]
        public void TheCompatibilityValuesTableHoldsEachPropertyValueTheSaveWrites()
        {
            // The save writes PropertyValue1, 2, ... for each property of a vehicle; the UK, AU and
            // DE cars and trucks have seven.
            List<string> columns = ColumnsOfCreateTable(TableNamesEnum.eBayCompatibilitySearchValues);

            for (int n = 1; n <= 7; n++)
            {
                Assert.Contains("PropertyValue" + n, columns);
            }
        }

        [Fact]
        public void ACompatibilityListedTwiceAndNotYetStoredIsSaved()
        {
            // The in-memory manager's Tables is a DataSet, so the save works on the table added to
            // it instead of on a server.
            QueueProcessorTests.InMemoryDatabaseManager db = new QueueProcessorTests.InMemoryDatabaseManager();
            DataTable stored = AddStoredTable(db, TableNamesEnum.eBayCompatibilitySearchValues);
            MethodInfo save = typeof(BaseSQLServerDatabaseManagerType).GetMethod("SaveeBayCompatibilitySearchValuesForCompatibleVehicleType", BindingFlags.NonPublic | BindingFlags.Instance);
            // Each entry holds Name=Value pairs split by ||. The two entries are identical, and
            // the save must write only one row for them.
            List<string> compatibilities = new List<string> { "Year=2010||Make=Ford||Model=Focus", "Year=2010||Make=Ford||Model=Focus" };

            // Invoke wraps anything the save throws in a TargetInvocationException.
            save.Invoke(db, new object[] { SiteCodeType.US, "Car", compatibilities, null, null });

            DataRow saved = Assert.Single(stored.Rows.Cast<DataRow>());
            // PropertyValues joins site, vehicle type and each value in order with no separator:
            // US + Car + 2010 + Ford + Focus gives USCar2010FordFocus.
            Assert.Equal("USCar2010FordFocus", saved["PropertyValues"]);
        }

        /// <summary>
        /// Adds an empty table named after the reference table to the in-memory DataSet, with
        /// untyped string columns in CREATE TABLE order, and returns it so the test can read what
        /// the save wrote.
        /// </summary>
        private static DataTable AddStoredTable(QueueProcessorTests.InMemoryDatabaseManager db, TableNamesEnum tableName)
        {
            DataTable table = db.Tables.Tables.Add(tableName.ToString());
            foreach (string column in ColumnsOfCreateTable(tableName))
            {
                table.Columns.Add(column);
            }
            return table;
        }

        /// <summary>
        /// The columns of the table as its CreateTable_ method in BaseDatabaseManager_Tables_eBay.cs lists them.
        /// </summary>
        private static List<string> ColumnsOfCreateTable(TableNamesEnum tableName)
        {
            string source;
            using (Stream stream = typeof(eBayReferenceTablesTests).Assembly.GetManifestResourceStream("BaseDatabaseManager_Tables_eBay.cs"))
            using (StreamReader reader = new StreamReader(stream))
            {
                source = reader.ReadToEnd();
            }
            // The trailing ( keeps a table whose name begins another table's name from matching
            // that longer CreateTable_ method.
            int start = source.IndexOf("bool CreateTable_" + tableName + "(", StringComparison.Ordinal);
            Assert.True(start >= 0, tableName + " has no CREATE TABLE");
            // The method text is cut at the first "CONSTRAINT " literal after its start, so only
            // column lines are scanned; if none follows, IndexOf gives -1 and Substring throws.
            string createTable = source.Substring(start, source.IndexOf("\"CONSTRAINT \"", start, StringComparison.Ordinal) - start);
            // Each column is the first word after commandText += ": a line commandText += "Name
            // nvarchar(50), " yields Name.
            return Regex.Matches(createTable, "commandText \\+= \"(\\w+) ").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }
    }
}
