/*
 * Dialog that builds a two-column table, one row per product custom field name with an empty
 * editable value column, and shows it in a grid. It closes with true on apply, and callers read
 * the entered values from dtCustomFields.
 */
namespace Main.View
{
    using System.Data;
    using System.Windows;
    using MahApps.Metro.Controls;

    public partial class BulkEditCustomFieldsDlg : MetroWindow
    {
        internal DataTable dtCustomFields;
        internal DataColumn dcField;
        internal DataColumn dcReplaceWith;

        #region Constructor

        public BulkEditCustomFieldsDlg() 
        {
            InitializeComponent();

            dtCustomFields = new DataTable();
            
            // The name passed to the constructor is replaced by CFName, the key used when filling
            // rows; the column is read-only so users edit only values.
            dcField = new DataColumn("Custom field name", typeof(string));
            dcField.ColumnName = "CFName";
            dcField.ReadOnly = true;
            dtCustomFields.Columns.Add(dcField);

            dcReplaceWith = new DataColumn("Set Value to", typeof(string));
            dcReplaceWith.ColumnName = "CFValue";
            dtCustomFields.Columns.Add(dcReplaceWith);
            
            // If the lookup returns null or no rows, the grid shows an empty table.
            DataTable dtCF = ViewModel.BaseViewModel.DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products);
            if (dtCF!=null && dtCF.Rows.Count>0)
            {
                foreach (DataRow drCF in dtCF.Rows)
                {
                    DataRow dr = dtCustomFields.NewRow();
                    // A non-string source value such as DBNull becomes null through the as cast,
                    // leaving that cell empty.
                    dr[dcField] = drCF["CFName"] as string;
                    dtCustomFields.Rows.Add(dr);
                }
            }
            // The grid is bound to a view over the table, so edits land in dtCustomFields rows
            // that callers read after the dialog closes.
            this.dgCustomFields.ItemsSource = dtCustomFields.AsDataView();
        }

        #endregion

        private void btnApplyChanges_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
