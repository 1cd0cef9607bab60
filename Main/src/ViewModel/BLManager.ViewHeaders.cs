/*
 * Matches each column of a WPF DataGrid to the stored columns of a named view, then takes the
 * column's title from the cached column properties of the view's table and shows or hides the
 * column by the view's IsHidden flag.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.DatabaseManager;
using Main.DataObject;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        #region Grid headers

        /// <summary>
        /// Gives each generated column of the grid the title of its column in the view (the
        /// column's name when it has no stored title) and hides the columns the view hides.
        /// </summary>
        internal static void SetViewHeaders(ViewTypeEnum viewType, string viewName, DataGrid dataGrid)
        {
            if (dataGrid == null)
            {
                return;
            }

            DataTable dtViewColumns = DbManager.GetViewColumns(viewType, viewName);
            foreach (DataGridColumn column in dataGrid.Columns)
            {
                // SortMemberPath is the only key compared with the view's ColumnName, so a column
                // whose SortMemberPath matches no stored name keeps its header and visibility
                // untouched.
                string columnName = column.SortMemberPath;
                foreach (DataRow drViewColumn in dtViewColumns.Rows)
                {
                    // string.Equals here is ordinal and case-sensitive, and a DBNull ColumnName
                    // becomes null, which matches no named column.
                    if (!string.Equals(drViewColumn["ColumnName"] as string, columnName))
                    {
                        continue;
                    }

                    TableNamesEnum tableName;
                    // A TableName that is not a TableNamesEnum member leaves the header as it is,
                    // but the visibility below is still set.
                    if (Enum.TryParse(drViewColumn["TableName"] as string, out tableName))
                    {
                        ColumnProperyDO columnProperty = ColumnPropertiesCache.Instance.GetColumnProperty(tableName, columnName);
                        if (columnProperty != null)
                        {
                            column.Header = columnProperty.MultiLineColumnTitle;
                        }
                    }
                    // A DBNull IsHidden counts as not hidden, so every matched column ends up
                    // either Collapsed or explicitly Visible.
                    column.Visibility = (drViewColumn["IsHidden"] != DBNull.Value && Convert.ToBoolean(drViewColumn["IsHidden"])) ? Visibility.Collapsed : Visibility.Visible;
                    // Only the first view row with this name counts for the column.
                    break;
                }
            }
        }

        #endregion Grid headers
    }
}
