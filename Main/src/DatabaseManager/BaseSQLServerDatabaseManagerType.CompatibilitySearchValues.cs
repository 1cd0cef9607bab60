/*
 * Reads and writes rows of the eBayCompatibilitySearchValues table. Each row holds a site ID, a
 * compatible vehicle type, numbered PropertyValueN columns and a PropertyValues key built by
 * joining them. SaveeBayCompatibilitySearchValuesForCompatibleVehicleType loads the rows for one
 * site and type, matches each incoming "Name=Value||Name=Value" entry against them by that key,
 * adds the unmatched ones and hands the table to SaveChanges. The lookup methods run parameterized
 * SELECTs that narrow one column at a time: the car-style methods bind year, make and model to
 * PropertyValue1, 2 and 3, and the USBoats methods bind make, engine type and year to them.
 * Multi-value filters use GetParameterNamesCSV and SetParameterValues together, writing
 * placeholder @pN into parameters[N - 1], and every method passes its optional connection and
 * transaction straight through.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using eBayAPIManager;
using System.Data;
using Common;
using System.Data.Common;
using System.Windows.Controls;
using eBayAPIManager.ebaySvc;
using System.Linq;
using Main;


namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        private static string GetParameterNamesCSV(int firstParameterNumber, List<string> values)
        {
            List<string> parameterNames = new List<string>();
            if (values != null)
            {
                for (int i = 0; i < values.Count; i++)
                    parameterNames.Add("@p" + (firstParameterNumber + i));
            }
            return string.Join(", ", parameterNames);
        }

        private static void SetParameterValues(DbParameter[] parameters, int firstIndex, List<string> values)
        {
            if (values == null)
                return;
            for (int i = 0; i < values.Count; i++)
                parameters[firstIndex + i].Value = values[i];
        }

        /// <summary>
        /// Merges a list of property entries into the stored rows for one site and vehicle type.
        /// Each entry has the form "Name=Value||Name=Value" and becomes one row. Its PropertyValueN
        /// columns take the values in order, and its PropertyValues column holds the site code,
        /// then the vehicle type, then the values, joined with no separator. Existing rows are
        /// matched on that key and their data is left as it is; unmatched entries become new rows.
        /// The method returns whatever SaveChanges returns.
        /// </summary>
        private bool SaveeBayCompatibilitySearchValuesForCompatibleVehicleType(SiteCodeType siteCode, string compatibleVehicleType, List<string> listOfPropertyNamesAndValues, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement = "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            // Loads only the rows for this site and vehicle type, so key matching below never sees
            // rows of another type.
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            // The temporary IsDeleted column lets rows matched below be flagged as still present;
            // it is removed again before the table is saved.
            DataColumn deletedColumn = AddDeletedColumnToTable(dataTable);

            DataColumn primaryColumn = dataTable.Columns["PropertyValues"];
            // Making PropertyValues the primary key of the in-memory table allows only one row per
            // key. Setting it throws if the loaded rows already repeat a key value or hold null in
            // that column.
            dataTable.PrimaryKey = new DataColumn[] { primaryColumn };

            // Add the multiple property values
            foreach (string propertyNameAndValues in listOfPropertyNamesAndValues)
            {
                // Rebuilds the key from scratch for each entry: site code, then vehicle type, then
                // each value. For siteCode US, type "CarsTrucks" and the entry
                // "Year=2010||Make=Ford||Model=F-150", the key is "USCarsTrucks2010FordF-150".
                string value = siteCode.ToString();
                value += compatibleVehicleType;

                // RemoveEmptyEntries drops empty segments, so a doubled or trailing "||" adds no
                // empty property. The order of the remaining segments decides which PropertyValueN
                // each value fills.
                string[] propertyNamesAndValues = propertyNameAndValues.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string propertyNameAndValue in propertyNamesAndValues)
                {
                    string[] nameAndValue = propertyNameAndValue.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the part between the first and any second "=" is used: "Year=2010"
                    // contributes "2010" and "A=B=C" contributes "B". A segment with nothing after
                    // "=" splits into one element, and indexing [1] then throws
                    // IndexOutOfRangeException.
                    value += nameAndValue[1];
                }

                // Single quotes are doubled only for the Select filter below, where the key sits
                // inside a quoted literal; the PropertyValues value stored on a new row keeps the
                // original quotes.
                string primaryKey = value.Replace("'", "''");

                // Try and find the existing row
                DataRow[] rows = dataTable.Select(string.Format("PropertyValues = '{0}'", primaryKey));
                bool addingRow = false;
                DataRow row;
                // A match means the key is already present, either loaded from the database or
                // added earlier in this loop by a duplicate entry.
                if (rows.Length > 0)
                {
                    // Found existing row
                    row = rows[0];
                    row["IsDeleted"] = false;
                    // AcceptChanges keeps the IsDeleted edit from marking a loaded row as
                    // modified, so it is not written back. A row added earlier in this same call
                    // is skipped, because accepting it would make it Unchanged and it would never
                    // be inserted.
                    if (row.RowState != DataRowState.Added)
                        row.AcceptChanges();
                }
                else
                {
                    // NewRow creates a detached row with the table's columns; it joins the table
                    // only at Rows.Add further down.
                    row = dataTable.NewRow();
                    addingRow = true;
                    row["IsDeleted"] = false;
                    if (!addingRow)
                    {
                        row.AcceptChanges();
                    }

                    // Fills the two columns the initial query filtered on, so the new row is
                    // loaded for the same site and type next time.
                    SetFieldValue(row, "SiteID", siteCode.ToString());
                    SetFieldValue(row, "CompatibleVehicleType", compatibleVehicleType);

                    // Add the multiple property values
                    int propertyValueNumber = 1;
                    // Reuses the segments already split for the key. In the example entry,
                    // PropertyValue1 gets "2010", PropertyValue2 gets "Ford" and PropertyValue3
                    // gets "F-150".
                    foreach (string propertyNameAndValue in propertyNamesAndValues)
                    {
                        string[] nameAndValue = propertyNameAndValue.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                        SetFieldValue(row, "PropertyValue" + propertyValueNumber++, nameAndValue[1]);
                    }

                    // Stores the unescaped key, which is the same text a later call rebuilds
                    // before escaping it for Select.
                    SetFieldValue(row, "PropertyValues", value);

                    // Once added, the row has state Added and is found by Select for any later
                    // duplicate entry in the list.
                    if (addingRow)
                        dataTable.Rows.Add(row);
                }
            }

            // Drops the helper column before SaveChanges, so the table handed over carries only
            // the columns that were loaded.
            RemoveDeletedColumnFromTable(dataTable, deletedColumn);
            return SaveChanges(dataTable, TableNamesEnum.eBayCompatibilitySearchValues.ToString(), dbConnection, dbTransaction);
        }


        /// <summary>
        /// Returns the distinct PropertyValue2 values (the column the car-style lookups bind make
        /// to) for one site and vehicle type, sorted ascending. A DBNull cell becomes a null entry
        /// because of the "as string" cast.
        /// </summary>
        public List<String> GetAllMakes(SiteCodeType siteCode, string compatibleVehicleType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue2 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " ORDER BY PropertyValue2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            // The result table has only the selected column, so row[0] below reads it.
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllMakes = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllMakes.Add(row[0] as string);
            }

            return listOfAllMakes;
        }


        /// <summary>
        /// Same as GetAllMakes but reads PropertyValue1, the column the USBoats lookups bind make
        /// to.
        /// </summary>
        public List<String> GetAllMakesForUSBoats(SiteCodeType siteCode, string compatibleVehicleType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue1 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " ORDER BY PropertyValue1";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllMakes = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllMakes.Add(row[0] as string);
            }

            return listOfAllMakes;
        }


        /// <summary>
        /// Filters the car-style rows by make in PropertyValue2 and lists the distinct
        /// PropertyValue3 values, the column later lookups bind model to.
        /// </summary>
        public List<String> GetAllModelsForMake(SiteCodeType siteCode, string compatibleVehicleType, string make, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue3 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue2 = @p3" +
                " ORDER BY PropertyValue3";
            DbParameter[] parameters = GetDbParameters(3);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllModels = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllModels.Add(row[0] as string);
            }

            return listOfAllModels;
        }


        /// <summary>
        /// Boat counterpart of GetAllModelsForMake: make is matched against PropertyValue1, and the
        /// distinct PropertyValue2 values are returned, the column GetAllYearsForMakeAndEngineType
        /// binds engine type to.
        /// </summary>
        public List<String> GetAllEngineTypesForMake(SiteCodeType siteCode, string compatibleVehicleType, string make, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue2 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue1 = @p3" +
                " ORDER BY PropertyValue2";
            DbParameter[] parameters = GetDbParameters(3);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllModels = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllModels.Add(row[0] as string);
            }

            return listOfAllModels;
        }


        /// <summary>
        /// Lists distinct PropertyValue1 values for a make and model in descending order. The
        /// values are sorted as text, so descending order is newest-first only while every value
        /// has the same number of digits.
        /// </summary>
        public List<String> GetAllYearsForMakeAndModel(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue1 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue2 = @p3 AND PropertyValue3 = @p4" +
                " ORDER BY PropertyValue1 DESC";
            DbParameter[] parameters = GetDbParameters(4);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllYears = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllYears.Add(row[0] as string);
            }

            return listOfAllYears;
        }


        /// <summary>
        /// Boat version: make is matched in PropertyValue1 and engine type in PropertyValue2, and
        /// the years come from PropertyValue3, also sorted descending as text.
        /// </summary>
        public List<String> GetAllYearsForMakeAndEngineType(SiteCodeType siteCode, string compatibleVehicleType, string make, string engineType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue3 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue1 = @p3 AND PropertyValue2 = @p4" +
                " ORDER BY PropertyValue3 DESC";
            DbParameter[] parameters = GetDbParameters(4);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = engineType;
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllYears = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllYears.Add(row[0] as string);
            }

            return listOfAllYears;
        }


        public List<String> GetAllTrimsForMakeModelAndYears(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, List<string> years, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue4 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue2 = @p3 AND PropertyValue3 = @p4" +
                " AND PropertyValue1 IN (" + GetParameterNamesCSV(5, years) + ")" +
                " ORDER BY PropertyValue4";
            // The array size must equal the highest placeholder number: four fixed placeholders
            // plus one per year.
            DbParameter[] parameters = GetDbParameters(4 + (years == null ? 0 : years.Count));
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            SetParameterValues(parameters, 4, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllTrims = new List<string>();
            foreach (DataRow r in dataTable.Rows)
            {
                listOfAllTrims.Add(r[0] as string);
            }

            return listOfAllTrims;
        }


        public List<String> GetAllEnginesForMakeModelYearsAndTrim(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, List<string> years, string trim, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue5 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue2 = @p3 AND PropertyValue3 = @p4" +
                " AND PropertyValue1 IN (" + GetParameterNamesCSV(6, years) + ") AND PropertyValue4 = @p5" +
                " ORDER BY PropertyValue5";
            DbParameter[] parameters = GetDbParameters(5 + (years == null ? 0 : years.Count));
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            parameters[4].Value = trim;
            SetParameterValues(parameters, 5, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllEngines = new List<string>();
            foreach (DataRow r in dataTable.Rows)
            {
                listOfAllEngines.Add(r[0] as string);
            }

            return listOfAllEngines;
        }


        public List<String> GetAllModelsForMakeEngineTypeYearsAndEngine(SiteCodeType siteCode, string compatibleVehicleType, string make, string engineType, List<string> years, string engine, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue5 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue1 = @p3 AND PropertyValue2 = @p4" +
                " AND PropertyValue3 IN (" + GetParameterNamesCSV(6, years) + ") AND PropertyValue4 = @p5" +
                " ORDER BY PropertyValue5";
            DbParameter[] parameters = GetDbParameters(5 + (years == null ? 0 : years.Count));
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = engineType;
            parameters[4].Value = engine;
            SetParameterValues(parameters, 5, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllModels = new List<string>();
            foreach (DataRow r in dataTable.Rows)
            {
                listOfAllModels.Add(r[0] as string);
            }

            return listOfAllModels;
        }


        /// <summary>
        /// Boat lookup returning the distinct PropertyValue4 values for a make, an engine type and
        /// a set of years held in PropertyValue3.
        /// </summary>
        public List<String> GetAllEnginesForMakeEngineTypeAndYears(SiteCodeType siteCode, string compatibleVehicleType, string make, string engineType, List<string> years, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue4 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue1 = @p3 AND PropertyValue2 = @p4" +
                " AND PropertyValue3 IN (" + GetParameterNamesCSV(5, years) + ")" +
                " ORDER BY PropertyValue4";
            DbParameter[] parameters = GetDbParameters(4 + (years == null ? 0 : years.Count));
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = engineType;
            SetParameterValues(parameters, 4, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllEngines = new List<string>();
            foreach (DataRow r in dataTable.Rows)
            {
                listOfAllEngines.Add(r[0] as string);
            }

            return listOfAllEngines;
        }


        /// <summary>
        /// Runs the same statement with the same bindings as GetAllTrimsForMakeModelAndYears; both
        /// return PropertyValue4.
        /// </summary>
        public List<String> GetAllSubmodelsForMakeModelAndYears(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, List<string> years, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT DISTINCT PropertyValue4 FROM " + TableNamesEnum.eBayCompatibilitySearchValues +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND PropertyValue2 = @p3 AND PropertyValue3 = @p4" +
                " AND PropertyValue1 IN (" + GetParameterNamesCSV(5, years) + ")" +
                " ORDER BY PropertyValue4";
            DbParameter[] parameters = GetDbParameters(4 + (years == null ? 0 : years.Count));
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            SetParameterValues(parameters, 4, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<String> listOfAllSubmodels = new List<string>();
            foreach (DataRow r in dataTable.Rows)
            {
                listOfAllSubmodels.Add(r[0] as string);
            }

            return listOfAllSubmodels;
        }


        /// <summary>
        /// Returns whole rows for a make, a model and one or more years. It returns null when any
        /// of the three is blank or missing, and that guard also keeps the years IN list from being
        /// empty. No ORDER BY is given, so row order is left to the server.
        /// </summary>
        public DataTable GetAlleBayCompatibilitySearchValues(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, List<string> years, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(make))
                return null;
            if (string.IsNullOrWhiteSpace(model))
                return null;
            if (years == null || years.Count == 0)
                return null;

            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " AND PropertyValue2 = @p3 AND PropertyValue3 = @p4 AND PropertyValue1 IN (" + GetParameterNamesCSV(5, years) + ")";
            DbParameter[] parameters = GetDbParameters(4 + years.Count);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            SetParameterValues(parameters, 4, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
            return dataTable;
        }


        /// <summary>
        /// Boat counterpart returning whole rows, with make in PropertyValue1, engine type in
        /// PropertyValue2 and years in PropertyValue3. Null is returned for the same blank or
        /// missing inputs.
        /// </summary>
        public DataTable GetAlleBayCompatibilitySearchValuesForUSBoats(SiteCodeType siteCode, string compatibleVehicleType, string make, string engineType, List<string> years, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(make))
                return null;
            if (string.IsNullOrWhiteSpace(engineType))
                return null;
            if (years == null || years.Count == 0)
                return null;

            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " AND PropertyValue1 = @p3 AND PropertyValue2 = @p4 AND PropertyValue3 IN (" + GetParameterNamesCSV(5, years) + ")";
            DbParameter[] parameters = GetDbParameters(4 + years.Count);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = engineType;
            SetParameterValues(parameters, 4, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
            return dataTable;
        }


        /// <summary>
        /// Returns the sorted distinct values of the column named by propertyNameToReturn, filtered
        /// by site, type and any number of column filters. Each filter key is a column name, and
        /// its list holds the accepted values. Column names go into the SQL text as given; only the
        /// values are bound as parameters. A blank column name returns an empty list without
        /// querying, and a null filter means site and type only.
        /// </summary>
        public List<string> GetDistincteBayCompatibilitySearchValuesForProperty(SiteCodeType siteCode, string compatibleVehicleType, string propertyNameToReturn, Dictionary<string, List<string>> propertyNameAndValuesFilter, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(propertyNameToReturn))
                return new List<string>();

            string statement =
                "SELECT DISTINCT " + propertyNameToReturn + " FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2";
            // paramCount holds the next placeholder number, since @p1 and @p2 are taken. For the
            // filter {PropertyValue2: [Ford], PropertyValue1: [2010, 2011]}, this loop appends
            // "AND PropertyValue2 = @p3 AND PropertyValue1 IN (@p4, @p5)" and leaves paramCount at
            // 6.
            int paramCount = 3;
            if (propertyNameAndValuesFilter != null)
            {
                foreach (string propertyName in propertyNameAndValuesFilter.Keys)
                {
                    List<string> valueList = propertyNameAndValuesFilter[propertyName];

                    // A single value uses "=" instead of an IN list. A list with zero values takes
                    // the IN branch, producing "IN ()" and using no number. A null list throws on
                    // Count.
                    if (valueList.Count == 1)
                        statement += " AND " + propertyName + " = @p" + paramCount++;
                    else
                    {
                        statement += " AND " + propertyName + " IN (" + GetParameterNamesCSV(paramCount, valueList) + ")";
                        paramCount += valueList.Count;
                    }
                }
            }
            statement += " ORDER BY " + propertyNameToReturn;

            // One less than the next unused number is the placeholder count, which is 5 in the
            // example.
            DbParameter[] parameters = GetDbParameters(paramCount - 1);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            // The counter is reused as a zero-based array index, starting after the site and type
            // slots. The second pass relies on Keys coming back in the same order as in the first
            // pass, which holds because the dictionary is not changed in between. In the example,
            // Ford goes to slot 2 and the years go to slots 3 and 4.
            paramCount = 2;
            if (propertyNameAndValuesFilter != null)
            {
                foreach (string propertyName in propertyNameAndValuesFilter.Keys)
                {
                    List<string> valueList = propertyNameAndValuesFilter[propertyName];

                    if (valueList.Count == 1)
                        parameters[paramCount++].Value = valueList[0];
                    else
                    {
                        SetParameterValues(parameters, paramCount, valueList);
                        paramCount += valueList.Count;
                    }
                }
            }
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            List<string> listOfAllPropertyValues = new List<string>();
            foreach (DataRow row in dataTable.Rows)
            {
                listOfAllPropertyValues.Add(row[0] as string);
            }

            return listOfAllPropertyValues;
        }


        /// <summary>
        /// Builds the same filter as GetDistincteBayCompatibilitySearchValuesForProperty but
        /// returns whole rows with no ORDER BY. The filter must not be null, because its Keys are
        /// read without a check. An empty dictionary leaves only the site and type conditions.
        /// </summary>
        public DataTable GetAlleBayCompatibilitySearchValues(SiteCodeType siteCode, string compatibleVehicleType, Dictionary<string, List<string>> propertyNameAndValuesFilter, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2";
            int paramCount = 3;
            foreach (string propertyName in propertyNameAndValuesFilter.Keys)
            {
                List<string> valueList = propertyNameAndValuesFilter[propertyName];

                if (valueList.Count == 1)
                    statement += " AND " + propertyName + " = @p" + paramCount++;
                else
                {
                    statement += " AND " + propertyName + " IN (" + GetParameterNamesCSV(paramCount, valueList) + ")";
                    paramCount += valueList.Count;
                }
            }

            // Sized to the final placeholder number minus one, which matches the slots filled by
            // the second pass below.
            DbParameter[] parameters = GetDbParameters(paramCount - 1);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            paramCount = 2;
            foreach (string propertyName in propertyNameAndValuesFilter.Keys)
            {
                List<string> valueList = propertyNameAndValuesFilter[propertyName];

                if (valueList.Count == 1)
                    parameters[paramCount++].Value = valueList[0];
                else
                {
                    SetParameterValues(parameters, paramCount, valueList);
                    paramCount += valueList.Count;
                }
            }
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);

            return dataTable;
        }


        public DataTable GetAlleBayCompatibilitySearchValues(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, List<string> years, string trim, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(make))
                return null;
            if (string.IsNullOrWhiteSpace(model))
                return null;
            if (years == null || years.Count == 0)
                return null;
            if (string.IsNullOrWhiteSpace(trim))
                return null;

            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " AND PropertyValue2 = @p3 AND PropertyValue3 = @p4 AND PropertyValue1 IN (" + GetParameterNamesCSV(6, years) + ")" +
                " AND PropertyValue4 = @p5";
            DbParameter[] parameters = GetDbParameters(5 + years.Count);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            parameters[4].Value = trim;
            SetParameterValues(parameters, 5, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
            return dataTable;
        }


        /// <summary>
        /// Boat row lookup that adds engine on PropertyValue4. It uses the same placeholder layout
        /// as the trim overload and returns null for any missing or blank input.
        /// </summary>
        public DataTable GetAlleBayCompatibilitySearchValuesForUSBoats(SiteCodeType siteCode, string compatibleVehicleType, string make, string engineType, List<string> years, string engine, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(make))
                return null;
            if (string.IsNullOrWhiteSpace(engineType))
                return null;
            if (years == null || years.Count == 0)
                return null;
            if (string.IsNullOrWhiteSpace(engine))
                return null;

            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " AND PropertyValue1 = @p3 AND PropertyValue2 = @p4 AND PropertyValue3 IN (" + GetParameterNamesCSV(6, years) + ")" +
                " AND PropertyValue4 = @p5";
            DbParameter[] parameters = GetDbParameters(5 + years.Count);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = engineType;
            parameters[4].Value = engine;
            SetParameterValues(parameters, 5, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
            return dataTable;
        }


        public DataTable GetAlleBayCompatibilitySearchValues(SiteCodeType siteCode, string compatibleVehicleType, string make, string model, List<string> years, string trim, string engine, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(make))
                return null;
            if (string.IsNullOrWhiteSpace(model))
                return null;
            if (years == null || years.Count == 0)
                return null;
            if (string.IsNullOrWhiteSpace(trim))
                return null;
            if (string.IsNullOrWhiteSpace(engine))
                return null;

            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " AND PropertyValue2 = @p3 AND PropertyValue3 = @p4 AND PropertyValue1 IN (" + GetParameterNamesCSV(7, years) + ")" +
                " AND PropertyValue4 = @p5 AND PropertyValue5 = @p6";
            DbParameter[] parameters = GetDbParameters(6 + years.Count);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = model;
            parameters[4].Value = trim;
            parameters[5].Value = engine;
            SetParameterValues(parameters, 6, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
            return dataTable;
        }


        public DataTable GetAlleBayCompatibilitySearchValuesForUSBoats(SiteCodeType siteCode, string compatibleVehicleType, string make, string engineType, List<string> years, string engine, string model, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(make))
                return null;
            if (string.IsNullOrWhiteSpace(engineType))
                return null;
            if (years == null || years.Count == 0)
                return null;
            if (string.IsNullOrWhiteSpace(engine))
                return null;
            if (string.IsNullOrWhiteSpace(model))
                return null;

            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchValues + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2" +
                " AND PropertyValue1 = @p3 AND PropertyValue2 = @p4 AND PropertyValue3 IN (" + GetParameterNamesCSV(7, years) + ")" +
                " AND PropertyValue4 = @p5 AND PropertyValue5 = @p6";
            DbParameter[] parameters = GetDbParameters(6 + years.Count);
            parameters[0].Value = siteCode.ToString();
            parameters[1].Value = compatibleVehicleType;
            parameters[2].Value = make;
            parameters[3].Value = engineType;
            parameters[4].Value = engine;
            parameters[5].Value = model;
            SetParameterValues(parameters, 6, years);
            DataTable dataTable = ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
            return dataTable;
        }


        /// <summary>
        /// Reads from eBayDescTemplateGroups rather than the compatibility table. It returns every
        /// group for one site, ordered by GroupName, as the raw DataTable.
        /// </summary>
        public DataTable GetAllDescTemplateGroups(SiteCodeType siteCode, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string statement =
                "SELECT * FROM " + TableNamesEnum.eBayDescTemplateGroups + " WHERE SiteID = @p1" +
                " ORDER BY GroupName";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = siteCode.ToString();
            return ExecuteSelectSQL(statement, parameters, dbConnection, dbTransaction);
        }


    }
}
