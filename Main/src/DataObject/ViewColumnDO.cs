/*
 * Describes one grid column of a saved layout. The three constructors chain, so each later one
 * builds on the one before it. The parameterless one makes a column editable by default, and the
 * longest one can then turn that off.
 */
using Common.DataObject;
using Main.DatabaseManager;

namespace Main.DataObject
{
    /// <summary>
    /// One column of a saved grid layout: the table and column it shows, its title, position and
    /// whether it is hidden or editable.
    /// </summary>
    public class ViewColumnDO : BaseDOType
    {
        public TableNamesEnum TableName { get; set; }
        public string ColumnName { get; set; }
        public string ColumnTitle { get; set; }
        public string ExportAsColumnName { get; set; }
        public int DisplayIndex { get; set; }
        public bool IsHidden { get; set; }
        public bool IsEditableInGrid { get; set; }
        public bool IsCustomField { get; set; }

        public ViewColumnDO()
        {
            // Set here so that both chained constructors inherit it. IsHidden and IsCustomField
            // keep their default of false.
            this.IsEditableInGrid = true;
        }

        public ViewColumnDO(TableNamesEnum tableName, string columnName, int displayIndex)
            : this()
        {
            this.TableName = tableName;
            this.ColumnName = columnName;
            this.DisplayIndex = displayIndex;
        }

        public ViewColumnDO(TableNamesEnum tableName, string columnName, int displayIndex, string columnTitle,
            bool isHidden, bool isEditableInGrid)
            : this(tableName, columnName, displayIndex)
        {
            this.ColumnTitle = columnTitle;
            this.IsHidden = isHidden;
            // Assigned after the chained calls, so this explicit value replaces the true set by
            // the parameterless constructor.
            this.IsEditableInGrid = isEditableInGrid;
        }
    }
}
