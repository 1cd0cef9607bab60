/*
 * Exercises BaseSQLServerDatabaseManagerType's static row and SQL rules directly: the deleted-flag
 * column used to find rows gone from the source, the check on category ORDER BY text, the
 * best-offer count's WHERE clause, and the database lookup on a server with no connection. Private
 * members are reached by reflection, and one subclass is made without running its constructor.
 */
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Runtime.Serialization;
using Main.DatabaseManager;
using Xunit;

// Mono's runtime can crash when several test classes load assemblies at once, so the classes run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Main.Tests
{
    /// <summary>
    /// Rules the database manager applies to rows and SQL before they reach SQL Server.
    /// </summary>
    public class DatabaseManagerRulesTests
    {
        [Fact]
        public void RowsLeftFlaggedAsDeletedAreDeletedAndTheFlagColumnGoes()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Rows.Add(1);
            table.Rows.Add(2);
            table.AcceptChanges();

            // The returned column is the flag; row 2 is never set to false, so it stays flagged
            // and is deleted when the column is removed.
            DataColumn flag = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(table);
            table.Rows[0][flag] = false;    // still present at the source
            table.Rows.Add(3, false);       // new at the source
            BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(table, flag);

            Assert.False(table.Columns.Contains("IsDeleted"));
            // Setting the flag after AcceptChanges marked row 1 Modified, and removing the column
            // does not reset that state.
            Assert.Equal(DataRowState.Modified, table.Rows[0].RowState);
            Assert.Equal(DataRowState.Deleted, table.Rows[1].RowState);
            Assert.Equal(DataRowState.Added, table.Rows[2].RowState);
        }

        [Fact]
        public void OnlyPlainColumnListsPassAsCategoryOrderBy()
        {
            // The check is private and static, so it is found by reflection. It accepts column
            // names, optionally bracketed and with a direction, and rejects null, statement
            // separators and function calls.
            MethodInfo isSafe = typeof(BaseSQLServerDatabaseManagerType).GetMethod("IsSafeCategoryOrderBy", BindingFlags.NonPublic | BindingFlags.Static);
            System.Func<string, bool> check = s => (bool)isSafe.Invoke(null, new object[] { s });

            Assert.True(check("CategoryName DESC, [CategoryID]"));
            Assert.False(check(null));
            Assert.False(check("CategoryName; DROP TABLE eBayCategories"));
            Assert.False(check("LEN(CategoryName)"));
        }

        [Fact]
        public void BestOfferCountTakesOnlyListingsWithBestOffer()
        {
            DataTable listings = new DataTable();
            listings.Columns.Add("IsArchived", typeof(bool));
            listings.Columns.Add("BestOfferEnabled", typeof(bool));
            listings.Rows.Add(false, true);
            listings.Rows.Add(false, false);

            string clause = new QueueProcessorTests.InMemoryDatabaseManager().GetCountOfListingsWithBestOfferWhereClause(null);
            // The clause is written for SQL Server with table prefixes; stripping the prefix lets
            // DataTable.Select evaluate it against plain column names.
            string prefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing) + ".";

            // Of the two unarchived rows, only the one with BestOfferEnabled true matches.
            Assert.Single(listings.Select(clause.Replace(prefix, "")));
        }

        [Fact]
        public void NoDatabaseIsFoundOnAServerThatDoesNotAnswer()
        {
            // Made without its constructor, which reads the view models' logger (WPF).
            UnreachableServer server = (UnreachableServer)FormatterServices.GetUninitializedObject(typeof(UnreachableServer));
            // GetConnection gives null here, and DoesDatabaseExist must answer false instead of
            // throwing.
            Assert.False(server.DoesDatabaseExist("Enterprise"));
        }

        private class UnreachableServer : SQLServerDatabaseManagerType
        {
            /// <summary>
            /// Never run, since the test skips constructors; it only supplies the base constructor
            /// call the class needs in order to compile.
            /// </summary>
            private UnreachableServer() : base("server", null) { }
            public override DbConnection GetConnection(string databaseName, bool retry = true) { return null; }
        }
    }
}
