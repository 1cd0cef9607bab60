using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Main.DatabaseManager;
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
            string source;
            using (Stream stream = typeof(eBayReferenceTablesTests).Assembly.GetManifestResourceStream("BaseDatabaseManager_Tables_eBay.cs"))
            using (StreamReader reader = new StreamReader(stream))
            {
                source = reader.ReadToEnd();
            }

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
                int start = source.IndexOf("bool CreateTable_" + tableName + "(", StringComparison.Ordinal);
                Assert.True(start >= 0, tableName + " has no CREATE TABLE");
                string createTable = source.Substring(start, source.IndexOf("\"CONSTRAINT \"", start, StringComparison.Ordinal) - start);
                List<string> columns = Regex.Matches(createTable, "commandText \\+= \"(\\w+) ").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

                DataTable stored = new DataTable(tableName.ToString());
                foreach (string column in columns)
                {
                    stored.Columns.Add(column);
                }
                stored.Rows.Add(stored.NewRow());
                stored.AcceptChanges();

                DataColumn isDeleted = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(stored);
                BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(stored, isDeleted);

                Assert.Equal(columns, stored.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(DataRowState.Deleted, stored.Rows[0].RowState);
            }
        }
    }
}
