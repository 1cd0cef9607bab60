/*
 * Builds a modal dialog whose grid holds search/replace pairs for listing fields. A DataTable has
 * one row per field: five fixed fields followed by every product custom field from the database.
 * The user fills the SearchFor and ReplaceWith cells, and Replace or Cancel sets DialogResult; the
 * caller then reads the internal dtSearchReplace. Dispose releases the table and its three
 * columns.
 */
using Common;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SearchReplaceDlg.xaml
    /// </summary>
    public partial class SearchReplaceDlg : Window, IDisposable
    {
        internal DataTable dtSearchReplace;
        private readonly DataColumn dcField;
        private readonly DataColumn dcSearchFor;
        private readonly DataColumn dcReplaceWith;

        public SearchReplaceDlg()
        {
            InitializeComponent();

            dtSearchReplace = new DataTable();
            // The initializer's ColumnName replaces the name given to the constructor, so the
            // columns are addressed as FieldName, SearchFor and ReplaceWith. FieldName is
            // read-only, so only the search and replace cells can be edited.
            dcField = new DataColumn("Field", typeof(string)) { ColumnName = "FieldName", ReadOnly = true };
            dtSearchReplace.Columns.Add(dcField);
            dcSearchFor = new DataColumn("Search for", typeof(string)) { ColumnName = "SearchFor" };
            dtSearchReplace.Columns.Add(dcSearchFor);
            dcReplaceWith = new DataColumn("Replace with", typeof(string)) { ColumnName = "ReplaceWith" };
            dtSearchReplace.Columns.Add(dcReplaceWith);
            var dr = dtSearchReplace.NewRow();
            dr[dcField] = "Title";
            dtSearchReplace.Rows.Add(dr);
            dr = dtSearchReplace.NewRow();
            dr[dcField] = "Sub Title";
            dtSearchReplace.Rows.Add(dr);
            dr = dtSearchReplace.NewRow();
            dr[dcField] = "Description";
            dtSearchReplace.Rows.Add(dr);
            dr = dtSearchReplace.NewRow();
            dr[dcField] = "Condition Description";
            dtSearchReplace.Rows.Add(dr);
            dr = dtSearchReplace.NewRow();
            dr[dcField] = "SKU";
            dtSearchReplace.Rows.Add(dr);

            // Custom fields are appended after the fixed rows under their CFName. A null or empty
            // result simply leaves the five fixed rows.
            var dt = BaseViewModel.DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow customField in dt.Rows)
                    {
                        dr = dtSearchReplace.NewRow();
                        dr[dcField] = customField["CFName"] as string;
                        dtSearchReplace.Rows.Add(dr);
                    }
                }
            }

            // The grid binds to a DataView over the table, so edits made in the grid land in the
            // dtSearchReplace rows that the caller reads.
            dgSearchReplace.ItemsSource = dtSearchReplace.AsDataView();
        }

        private void btnReplace_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and makes
            // ShowDialog return this value.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        public void Dispose()
        {
            if (dtSearchReplace != null)
            {
                dtSearchReplace.Dispose();
            }

            if (dcField != null)
            {
                dcField.Dispose();
            }

            if (dcSearchFor != null)
            {
                dcSearchFor.Dispose();
            }

            if (dcReplaceWith != null)
            {
                dcReplaceWith.Dispose();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                UnregisterName("dgSearchReplace");
                e.Handled = true;
            }
        }
    }
}
