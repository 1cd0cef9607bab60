using Common.DataObject;
using Main.DatabaseManager;
using System.Collections.Generic;

namespace Main.DataObject
{
    /// <summary>
    /// A field offered in the search screens: the table and column it searches, its title, its data
    /// type and, for fields with fixed values, the options to choose from.
    /// </summary>
    public class QueryFieldDO : BaseDOType
    {
        public TableNamesEnum TableName { get; set; }
        public string ColumnName { get; set; }
        public string Title { get; set; }
        public DataTypeEnum DataType { get; set; }
        public Dictionary<object, object> OptionsList { get; set; }
        public bool IsCustomField { get; set; }

        public QueryFieldDO(TableNamesEnum tableName, string columnName, string title, DataTypeEnum dataType,
            Dictionary<object, object> optionsList = null, bool isCustomField = false)
        {
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.Title = title;
            this.DataType = dataType;
            this.OptionsList = optionsList;
            this.IsCustomField = isCustomField;
        }
    }
}
