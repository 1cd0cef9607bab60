/*
 * Holds the state of a search form: the offered fields, the chosen field, the operators that suit
 * its kind of value, and up to two values. The static GenerateSearchSqlCondition turns these into
 * a parenthesised SQL condition. Choosing a field rebuilds the operator list, picks its first
 * entry and clears both values. The builder checks the field, operator and values, then branches
 * by case. Custom fields become a list of IDs found by BLManager. The empty checks need no value.
 * Text fields get LIKE or equality conditions with escaped literals. Other kinds are parsed into
 * typed literals before comparison. Every failure comes back as user-facing text with sqlCondition
 * left null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Main.DatabaseManager;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// Base of the query view models (listings, listing templates, sales, pictures, products): a
    /// field, an operator and one or two values, turned into a SQL condition on the field's table.
    /// </summary>
    public class SearchViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Filled by derived view models through the protected setter.
        /// </summary>
        private List<QueryFieldDO> _availableQueryFields;
        private QueryFieldDO _selectedQueryField;
        private List<QueryOperator> _availableOperators;
        private QueryOperator _selectedOperator;
        private object _value1ToSearch;
        private object _value2ToSearch;
        /// <summary>
        /// The three visibility flags start out shown.
        /// </summary>
        private bool _showAdvancedSearchLink = true;
        private bool _isSearchButtonVisible = true;
        private bool _searchWithinSelectedSiteAndSellerVisible = true;
        #endregion

        #region Constructor
        public SearchViewModel(BaseViewModel owner)
            : base(owner)
        {
        }
        #endregion

        #region Properties
        public List<QueryFieldDO> AvailableQueryFields
        {
            get { return _availableQueryFields; }
            protected set { SetNotifyingProperty(() => AvailableQueryFields, ref _availableQueryFields, value); }
        }

        /// <summary>
        /// Choosing a field offers the operators that suit its kind of value and clears the values.
        /// </summary>
        public QueryFieldDO SelectedQueryField
        {
            get { return _selectedQueryField; }
            set
            {
                SetNotifyingProperty(() => SelectedQueryField, ref _selectedQueryField, value);
                // A null field clears the operator list, and the next line then clears the chosen
                // operator too.
                AvailableOperators = value == null ? null : GetOperators(value.DataType);
                // GetOperators always adds the two empty checks, so index 0 exists: it is Contains
                // for text and Equal to for every other kind.
                SelectedOperator = AvailableOperators == null ? null : AvailableOperators[0];
                // Cleared because a value typed for the previous field may not parse for the new
                // field's kind.
                Value1ToSearch = null;
                Value2ToSearch = null;
            }
        }

        public List<QueryOperator> AvailableOperators
        {
            get { return _availableOperators; }
            private set { SetNotifyingProperty(() => AvailableOperators, ref _availableOperators, value); }
        }

        public QueryOperator SelectedOperator
        {
            get { return _selectedOperator; }
            set { SetNotifyingProperty(() => SelectedOperator, ref _selectedOperator, value); }
        }

        public object Value1ToSearch
        {
            get { return _value1ToSearch; }
            set { SetNotifyingProperty(() => Value1ToSearch, ref _value1ToSearch, value); }
        }

        /// <summary>
        /// The upper bound of a Between condition.
        /// </summary>
        public object Value2ToSearch
        {
            get { return _value2ToSearch; }
            set { SetNotifyingProperty(() => Value2ToSearch, ref _value2ToSearch, value); }
        }

        public bool ShowAdvancedSearchLink
        {
            get { return _showAdvancedSearchLink; }
            set { SetNotifyingProperty(() => ShowAdvancedSearchLink, ref _showAdvancedSearchLink, value); }
        }

        public bool IsSearchButtonVisible
        {
            get { return _isSearchButtonVisible; }
            set { SetNotifyingProperty(() => IsSearchButtonVisible, ref _isSearchButtonVisible, value); }
        }

        public bool SearchWithinSelectedSiteAndSellerVisible
        {
            get { return _searchWithinSelectedSiteAndSellerVisible; }
            set { SetNotifyingProperty(() => SearchWithinSelectedSiteAndSellerVisible, ref _searchWithinSelectedSiteAndSellerVisible, value); }
        }
        #endregion

        #region Operators
        /// <summary>
        /// Bool gets only Equal to; Number, Amount, Date and any other non-text kind share the
        /// comparison list, which includes Between.
        /// </summary>
        private static List<QueryOperator> GetOperators(DataTypeEnum dataType)
        {
            List<QueryOperator> operators = new List<QueryOperator>();
            switch (dataType)
            {
                case DataTypeEnum.String:
                    operators.Add(new QueryOperator(OperationEnum.Contains, "Contains"));
                    operators.Add(new QueryOperator(OperationEnum.DoesNotContain, "Does not contain"));
                    operators.Add(new QueryOperator(OperationEnum.EqualTo, "Equal to"));
                    operators.Add(new QueryOperator(OperationEnum.NotEqualTo, "Not equal to"));
                    operators.Add(new QueryOperator(OperationEnum.StartingWith, "Starting with"));
                    operators.Add(new QueryOperator(OperationEnum.NotStartingWith, "Not starting with"));
                    operators.Add(new QueryOperator(OperationEnum.EndingWith, "Ending with"));
                    operators.Add(new QueryOperator(OperationEnum.NotEndingWith, "Not ending with"));
                    operators.Add(new QueryOperator(OperationEnum.AnyWordAnyOrder, "Any word, any order"));
                    operators.Add(new QueryOperator(OperationEnum.AllWordsAnyOrder, "All words, any order"));
                    break;
                case DataTypeEnum.Bool:
                    operators.Add(new QueryOperator(OperationEnum.EqualTo, "Equal to"));
                    break;
                default:
                    operators.Add(new QueryOperator(OperationEnum.EqualTo, "Equal to"));
                    operators.Add(new QueryOperator(OperationEnum.NotEqualTo, "Not equal to"));
                    operators.Add(new QueryOperator(OperationEnum.LessThan, "Less than"));
                    operators.Add(new QueryOperator(OperationEnum.LessThanEqualTo, "Less than or equal to"));
                    operators.Add(new QueryOperator(OperationEnum.GreaterThan, "Greater than"));
                    operators.Add(new QueryOperator(OperationEnum.GreaterThanEqualTo, "Greater than or equal to"));
                    operators.Add(new QueryOperator(OperationEnum.Between, "Between"));
                    break;
            }
            // Every kind ends with the two empty checks.
            operators.Add(new QueryOperator(OperationEnum.IsNull, "Is empty"));
            operators.Add(new QueryOperator(OperationEnum.IsNotNull, "Is not empty"));
            return operators;
        }
        #endregion

        #region Building the SQL condition
        /// <summary>
        /// Writes the condition "field operator value(s)" on the field's table. Returns the error
        /// text when the field, operator or values don't make a condition, otherwise null, with
        /// the condition in sqlCondition. Values are checked against the field's kind and written
        /// as literals of that kind; text is quoted with its quotes doubled.
        /// </summary>
        public static string GenerateSearchSqlCondition(QueryFieldDO queryField, QueryOperator queryOperator, object value1, object value2, out string sqlCondition)
        {
            sqlCondition = null;
            if (queryField == null)
            {
                return "Please select the field to search on.";
            }
            if (queryOperator == null)
            {
                return "Please select how the field is to be compared.";
            }
            OperationEnum operation = queryOperator.Operation;
            // Converted with the current culture, which is also the culture ToTypedLiteral parses
            // with.
            string text1 = Convert.ToString(value1, CultureInfo.CurrentCulture);
            string text2 = Convert.ToString(value2, CultureInfo.CurrentCulture);

            // Custom fields are handled before the empty checks and value checks, so every
            // operator and any value, even a blank one, go to the custom search.
            if (queryField.IsCustomField)
            {
                return GenerateCustomFieldCondition(queryField, operation, text1, out sqlCondition);
            }

            // "prefix.Column", bracketed only where the name needs it (ISBN-10), as the
            // transformations (BLManager.TransformSqlCondition*) and the folder editor read it.
            string column = BaseSQLServerDatabaseManagerType.GetTablePrefix(queryField.TableName) + "."
                + (queryField.ColumnName.IndexOf('-') == -1 ? queryField.ColumnName : "[" + queryField.ColumnName + "]");
            if (operation == OperationEnum.IsNull)
            {
                // For text, an empty string counts as empty as well as NULL.
                sqlCondition = queryField.DataType == DataTypeEnum.String
                    ? "(" + column + " IS NULL OR " + column + " = '')"
                    : "(" + column + " IS NULL)";
                return null;
            }
            if (operation == OperationEnum.IsNotNull)
            {
                sqlCondition = queryField.DataType == DataTypeEnum.String
                    ? "(" + column + " IS NOT NULL AND " + column + " != '')"
                    : "(" + column + " IS NOT NULL)";
                return null;
            }
            // A value of only whitespace counts as missing.
            if (string.IsNullOrWhiteSpace(text1))
            {
                return "Please enter the value to search for.";
            }
            if (operation == OperationEnum.Between && string.IsNullOrWhiteSpace(text2))
            {
                return "Please enter both values to search between.";
            }

            if (queryField.DataType == DataTypeEnum.String)
            {
                // Escaped once for the single-value LIKE operators; the word operators escape each
                // word on its own.
                string like = EscapeForLike(text1);
                switch (operation)
                {
                    case OperationEnum.EqualTo: sqlCondition = column + " = " + ToStringLiteral(text1); break;
                    // NULL rows are added explicitly because in SQL a comparison with NULL is
                    // never true, so they would drop out of a "not" match; the NOT LIKE cases
                    // below do the same.
                    case OperationEnum.NotEqualTo: sqlCondition = "(" + column + " IS NULL OR " + column + " != " + ToStringLiteral(text1) + ")"; break;
                    // For example, the text 50%_off gives LIKE N'%50[%][_]off%', matching the
                    // percent sign and underscore literally.
                    case OperationEnum.Contains: sqlCondition = column + " LIKE N'%" + like + "%'"; break;
                    case OperationEnum.DoesNotContain: sqlCondition = "(" + column + " IS NULL OR " + column + " NOT LIKE N'%" + like + "%')"; break;
                    case OperationEnum.StartingWith: sqlCondition = column + " LIKE N'" + like + "%'"; break;
                    case OperationEnum.NotStartingWith: sqlCondition = "(" + column + " IS NULL OR " + column + " NOT LIKE N'" + like + "%')"; break;
                    case OperationEnum.EndingWith: sqlCondition = column + " LIKE N'%" + like + "'"; break;
                    case OperationEnum.NotEndingWith: sqlCondition = "(" + column + " IS NULL OR " + column + " NOT LIKE N'%" + like + "')"; break;
                    case OperationEnum.AnyWordAnyOrder:
                    case OperationEnum.AllWordsAnyOrder:
                        List<string> terms = new List<string>();
                        // Splitting on spaces with empty entries removed makes "red  shoe" under
                        // All words give (col LIKE N'%red%' AND col LIKE N'%shoe%'). The
                        // whitespace check above ensures there is at least one word.
                        foreach (string word in text1.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            terms.Add(column + " LIKE N'%" + EscapeForLike(word) + "%'");
                        }
                        sqlCondition = "(" + string.Join(operation == OperationEnum.AnyWordAnyOrder ? " OR " : " AND ", terms) + ")";
                        break;
                    default: return "'" + queryOperator.Title + "' can't be used on text.";
                }
                // Each condition stands in its own parentheses: "(p.SKU ...)".
                if (!sqlCondition.StartsWith("("))
                {
                    // Conditions that already open with a parenthesis are left as they are.
                    sqlCondition = "(" + sqlCondition + ")";
                }
                return null;
            }

            // literal2 stays null unless the operator is Between.
            string literal1, literal2 = null;
            string error = ToTypedLiteral(queryField, text1, out literal1);
            if (error == null && operation == OperationEnum.Between)
            {
                // The second value is parsed only for Between; any other operator ignores it.
                error = ToTypedLiteral(queryField, text2, out literal2);
            }
            if (error != null)
            {
                return error;
            }
            switch (operation)
            {
                case OperationEnum.EqualTo: sqlCondition = column + " = " + literal1; break;
                case OperationEnum.NotEqualTo: sqlCondition = column + " != " + literal1; break;
                case OperationEnum.LessThan: sqlCondition = column + " < " + literal1; break;
                case OperationEnum.LessThanEqualTo: sqlCondition = column + " <= " + literal1; break;
                case OperationEnum.GreaterThan: sqlCondition = column + " > " + literal1; break;
                case OperationEnum.GreaterThanEqualTo: sqlCondition = column + " >= " + literal1; break;
                // Both bounds are inclusive; for example, 10 and 20 give col >= 10 AND col <= 20.
                case OperationEnum.Between: sqlCondition = column + " >= " + literal1 + " AND " + column + " <= " + literal2; break;
                default: return "'" + queryOperator.Title + "' can't be used on " + queryField.Title + ".";
            }
            sqlCondition = "(" + sqlCondition + ")";
            return null;
        }

        /// <summary>
        /// Custom fields are packed into one column, so the matching rows are found in memory and
        /// the condition names their IDs.
        /// </summary>
        private static string GenerateCustomFieldCondition(QueryFieldDO queryField, OperationEnum operation, string value, out string sqlCondition)
        {
            sqlCondition = null;
            string idColumnName;
            // Only these six tables support custom-field search; any other gives an error.
            switch (queryField.TableName)
            {
                case TableNamesEnum.Products: idColumnName = "ProductID"; break;
                case TableNamesEnum.Listing: idColumnName = "ListingID"; break;
                case TableNamesEnum.ListingTemplates: idColumnName = "ListingTemplateID"; break;
                case TableNamesEnum.Transactions: idColumnName = "OrderLineItemID"; break;
                case TableNamesEnum.Consignors: idColumnName = "ConsignorID"; break;
                case TableNamesEnum.Suppliers: idColumnName = "SupplierID"; break;
                default: return "Custom fields can't be searched here.";
            }
            string ids = BLManager.GetIDsBySeachingOnCustomField(queryField.TableName, queryField.ColumnName, value, operation);
            // No matching row: a condition that matches nothing.
            sqlCondition = string.IsNullOrWhiteSpace(ids)
                ? "1 = 2"
                : BaseSQLServerDatabaseManagerType.GetTablePrefix(queryField.TableName) + "." + idColumnName + " IN (" + ids + ")";
            return null;
        }

        private static string ToTypedLiteral(QueryFieldDO queryField, string text, out string literal)
        {
            literal = null;
            switch (queryField.DataType)
            {
                case DataTypeEnum.Number:
                case DataTypeEnum.Amount:
                    decimal number;
                    // Parsed in the current culture and written in the invariant one, so "1,5"
                    // typed under a comma-decimal culture becomes the literal 1.5;
                    // NumberStyles.Number accepts a sign and thousands separators.
                    if (!decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                    {
                        return queryField.Title + " must be a number.";
                    }
                    literal = number.ToString(CultureInfo.InvariantCulture);
                    return null;
                case DataTypeEnum.Date:
                    DateTime date;
                    if (!DateTime.TryParse(text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                    {
                        return queryField.Title + " must be a date.";
                    }
                    // Quoted in the ISO 8601 form with a T and no fractional seconds, which SQL
                    // Server reads the same under any language setting.
                    literal = "'" + date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'";
                    return null;
                case DataTypeEnum.Bool:
                    bool flag;
                    // bool.TryParse accepts only "true" or "false" in any letter case, so "yes" or
                    // "1" is rejected.
                    if (!bool.TryParse(text.Trim(), out flag))
                    {
                        return queryField.Title + " must be true or false.";
                    }
                    literal = flag ? "'true'" : "'false'";
                    return null;
                default:
                    // Any other kind is compared as quoted Unicode text.
                    literal = ToStringLiteral(text);
                    return null;
            }
        }

        private static string ToStringLiteral(string text)
        {
            // The N prefix makes a Unicode literal, and doubling quotes turns O'Brien into
            // N'O''Brien'.
            return "N'" + text.Replace("'", "''") + "'";
        }

        private static string EscapeForLike(string text)
        {
            // Quotes are doubled for the literal, and the [, % and _ characters are wrapped in
            // brackets so LIKE matches them as themselves. The [ is replaced first; otherwise the
            // brackets added around % and _ would be escaped again. For example, "a_b" becomes
            // "a[_]b".
            return text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }
        #endregion
    }
}
