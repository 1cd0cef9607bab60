/*
 * Lists the custom fields of every type in one grid, adds a new field of a chosen type, and writes
 * back default values edited in that grid. Both commands call DbManager and, on success, reload
 * the list through LoadCustomFields, which replaces the whole DataView. Every outcome, good or
 * bad, is reported by setting Message rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The custom fields of products, sales, consignors and suppliers: adds a field of a type and
    /// saves the default values edited in the grid.
    /// </summary>
    public class CustomFieldsEditorViewModel : BaseViewModel
    {
        #region Fields
        private DataView _customFields;
        private List<DataRowView> _selectedCustomFields;
        private CustomFieldTypeEnum _newCustomFieldType;
        private string _newCustomFieldName;
        private RelayCommand _addCustomFieldCommand;
        private RelayCommand _saveCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// The list is loaded at once, so CustomFields is already set, or null when no table comes
        /// back, before any view binds to it.
        /// </summary>
        public CustomFieldsEditorViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Custom Fields";
            ViewTitle = "Custom Fields";
            LoadCustomFields();
        }
        #endregion

        #region Properties
        /// <summary>
        /// All custom fields, by type and name; the default values are edited in place.
        /// </summary>
        public DataView CustomFields
        {
            get { return _customFields; }
            private set { SetNotifyingProperty(() => CustomFields, ref _customFields, value); }
        }

        /// <summary>
        /// The rows selected in the grid.
        /// </summary>
        public List<DataRowView> SelectedCustomFields
        {
            get { return _selectedCustomFields; }
            set { SetNotifyingProperty(() => SelectedCustomFields, ref _selectedCustomFields, value); }
        }

        public Array AvailableCustomFieldTypes
        {
            get { return Enum.GetValues(typeof(CustomFieldTypeEnum)); }
        }

        public CustomFieldTypeEnum NewCustomFieldType
        {
            get { return _newCustomFieldType; }
            set { SetNotifyingProperty(() => NewCustomFieldType, ref _newCustomFieldType, value); }
        }

        public string NewCustomFieldName
        {
            get { return _newCustomFieldName; }
            set { SetNotifyingProperty(() => NewCustomFieldName, ref _newCustomFieldName, value); }
        }

        public RelayCommand AddCustomFieldCommand
        {
            get { return _addCustomFieldCommand ?? (_addCustomFieldCommand = new RelayCommand(p => AddCustomField())); }
        }

        public RelayCommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(p => SaveCustomFields())); }
        }
        #endregion

        #region Methods
        private void LoadCustomFields()
        {
            DataTable dtCustomFields = DbManager.GetAllCustomFields();
            CustomFields = dtCustomFields == null ? null : dtCustomFields.AsDataView();
        }

        private void AddCustomField()
        {
            // A blank or whitespace-only name is rejected before it is trimmed, so Trim below
            // never runs on null.
            if (string.IsNullOrWhiteSpace(NewCustomFieldName))
            {
                Message = new ErrorMessageType("Custom field name must be entered.");
                return;
            }
            string cfName = NewCustomFieldName.Trim();
            // The lookup uses the trimmed name within the selected type only; any row found counts
            // as a duplicate.
            DataTable dtExisting = DbManager.GetCustomFieldDetails(NewCustomFieldType, cfName);
            if (dtExisting != null && dtExisting.Rows.Count > 0)
            {
                Message = new ErrorMessageType("A " + NewCustomFieldType + " custom field named '" + cfName + "' already exists.");
                return;
            }
            // A new field is saved with no default value, so its default can only be set later
            // through the grid and SaveCommand.
            if (!DbManager.SaveCustomField(cfName, NewCustomFieldType, null, null, null))
            {
                Message = new ErrorMessageType("The custom field could not be saved.");
                return;
            }
            // The name is cleared and the list reloaded only after a successful save; after an
            // error the typed name stays for correction.
            NewCustomFieldName = null;
            LoadCustomFields();
            Message = new InfoMessageType("Custom field '" + cfName + "' added.");
        }

        /// <summary>
        /// Saves the default value of each row changed in the grid.
        /// </summary>
        private void SaveCustomFields()
        {
            // With nothing loaded there is nothing to save, and no message is shown.
            if (_customFields == null)
            {
                return;
            }
            int saved = 0;
            foreach (DataRowView drvCustomField in _customFields)
            {
                // Only rows in the Modified state are written; unchanged rows are skipped.
                if (drvCustomField.Row.RowState != DataRowState.Modified)
                {
                    continue;
                }
                // CFType holds the enum member's name as text, e.g. "Products"; Enum.Parse throws
                // on null or on a name that matches no member.
                CustomFieldTypeEnum cfType = (CustomFieldTypeEnum)Enum.Parse(typeof(CustomFieldTypeEnum), drvCustomField["CFType"] as string);
                string defaultValue = drvCustomField["DefaultValue"] as string;
                // A blank or whitespace-only default is saved as null, so entering spaces clears
                // the default.
                if (!DbManager.SaveCustomField(drvCustomField["CFName"] as string, cfType, string.IsNullOrWhiteSpace(defaultValue) ? null : defaultValue, null, null))
                {
                    Message = new ErrorMessageType("The custom field '" + drvCustomField["CFName"] + "' could not be saved.");
                    // The loop stops at the first failure; rows saved before it stay saved, and
                    // there is no reload, so the grid keeps the unsaved edits.
                    return;
                }
                saved++;
            }
            LoadCustomFields();
            // Two modified rows saved give "2 custom field(s) saved."; with no modified rows the
            // message reads 0.
            Message = new InfoMessageType(saved + " custom field(s) saved.");
        }
        #endregion
    }
}
