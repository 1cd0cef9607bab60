using Main.DatabaseManager;

namespace Main.DataObject
{
    /// <summary>
    /// How a column of a table is shown and exported: its title in the grids and its name in
    /// exported files.
    /// </summary>
    public class ColumnProperyDO
    {
        public TableNamesEnum TableName { get; set; }
        public string ColumnName { get; set; }
        public string ColumnTitle { get; set; }
        public string ExportedColumnName { get; set; }
        public bool IsRightAligned { get; set; }

        /// <summary>
        /// The title with each word on its own line, for narrow grid headers.
        /// </summary>
        public string MultiLineColumnTitle
        {
            get { return ColumnTitle == null ? null : ColumnTitle.Replace(" ", System.Environment.NewLine); }
        }

        /// <summary>
        /// The column holds a date-time stored in UTC, which exports show in local time.
        /// </summary>
        public bool IsUTCDateTime { get; set; }
    }
}
