/*
 * Dialog that lists the user-created values of one item specific, each beside an editable new
 * value, for renaming them. The constructor builds a two-column DataTable from
 * ItemSpecificsDOType.ValuesAvailable. Each new value is pre-filled from MapOfNewValueByOldValue,
 * or from the old value when unmapped. The table is exposed as AvailableValues, with the dialog
 * itself as DataContext. Save and Cancel only set DialogResult; nothing is written back to the
 * ItemSpecificsDOType here.
 */
using System.Windows;
using Main.DataObject;
using System.Data;
using Main.ViewModel;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetVariationNewValuesDlg.xaml
    /// </summary>
    public partial class GetVariationNewValuesDlg
    {
        /// <summary>
        /// Bindable array of user created values and their new names
        /// </summary>
        public DataView AvailableValues
        {
            get;
            set;
        }

        readonly ItemSpecificsDOType _isdo;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isdo">ItemSpecificsDOType object with existing values available (no new names may necessarily exist)</param>
        public GetVariationNewValuesDlg(ItemSpecificsDOType isdo)
        {
            InitializeComponent();
            _isdo = isdo;

            // The null check comes after InitializeComponent, so a null argument throws only once
            // the XAML has loaded.
            if (null == _isdo)
            {
                throw new System.ArgumentNullException("ItemSpecificsDOType");
            }

            var valuesTable = new DataTable();
            valuesTable.Columns.Add("Value", typeof(string));
            valuesTable.Columns.Add("NewValue", typeof(string));

            // Add only those that are user created
            foreach (DataRowView drv in _isdo.ValuesAvailable)
            {
                // A missing or non-bool IsUserCreated gives null and the row is skipped, just as a
                // false one is.
                var isUserCreated = drv["IsUserCreated"] as bool?;
                if (isUserCreated.HasValue)
                {
                    if (isUserCreated.Value == true)
                    {
                        var value = drv["Value"] as string;
                        var newRow = valuesTable.NewRow();
                        newRow["Value"] = value;
                        // Example: if the map holds "Red" to "Crimson", the row shows Value "Red"
                        // and NewValue "Crimson"; an unmapped "Blue" shows "Blue" in both columns.
                        if (_isdo.MapOfNewValueByOldValue.ContainsKey(value))
                        {
                            newRow["NewValue"] = _isdo.MapOfNewValueByOldValue[value];
                        }
                        else
                        {
                            newRow["NewValue"] = value;
                        }
                        valuesTable.Rows.Add(newRow);
                    }
                }
            }

            this.AvailableValues = valuesTable.AsDataView();
            this.DataContext = this;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("btnCancel");
                this.UnregisterName("btnSave");
                e.Handled = true;
            }
        }
    }
}
