using System;
using System.Collections.Generic;
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// The values of the product custom fields for one listing or template. They travel as text,
    /// one "Name=Value" line per field with a value (the CFNamesAndValues column).
    /// </summary>
    public class CustomFieldValuesEditorViewModel : BaseViewModel
    {
        private const string NAME_COL = "CFName";
        private const string VALUE_COL = "CFValue";

        private DataView _customFieldsAndValues = null;
        /// <summary>
        /// One row per field: the name (column 0) and its value (column 1).
        /// </summary>
        public DataView CustomFieldsAndValues
        {
            get
            {
                return _customFieldsAndValues;
            }
            private set
            {
                SetNotifyingProperty(() => CustomFieldsAndValues, ref _customFieldsAndValues, value);
            }
        }

        /// <summary>
        /// The product custom fields are loaded with their default values.
        /// </summary>
        public CustomFieldValuesEditorViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Custom Fields";

            DataTable dt = new DataTable("CustomFieldValues");
            dt.Columns.Add(NAME_COL, typeof(string));
            dt.Columns.Add(VALUE_COL, typeof(string));
            DataTable dtCustomFields = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products);
            if (dtCustomFields != null)
            {
                foreach (DataRow drCustomField in dtCustomFields.Rows)
                {
                    dt.Rows.Add(drCustomField["CFName"] as string, drCustomField["DefaultValue"] as string);
                }
            }
            this.CustomFieldsAndValues = dt.DefaultView;
        }

        /// <summary>
        /// "Name=Value" lines, in field order, for the fields that have a value.
        /// </summary>
        public string GetCustomFieldNamesAndTheirValuesAsString()
        {
            List<string> lines = new List<string>();
            foreach (DataRowView drv in this.CustomFieldsAndValues)
            {
                string value = drv[VALUE_COL] as string;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    lines.Add(drv[NAME_COL] + "=" + value);
                }
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Takes all values from "Name=Value" lines: a field not named there is left without a
        /// value, and a name that is no field gets a row of its own so its value is kept.
        /// </summary>
        public void SetCustomFieldValuesAsString(string cfNamesAndValues)
        {
            Dictionary<string, string> valuesByName = BLManager.CreateMapOfCustomFieldValuesByName(cfNamesAndValues);
            foreach (DataRowView drv in this.CustomFieldsAndValues)
            {
                string name = drv[NAME_COL] as string;
                string value;
                drv[VALUE_COL] = valuesByName.TryGetValue(name, out value) ? value : null;
                valuesByName.Remove(name);
            }
            foreach (KeyValuePair<string, string> nameAndValue in valuesByName)
            {
                this.CustomFieldsAndValues.Table.Rows.Add(nameAndValue.Key, nameAndValue.Value);
            }
        }

        /// <summary>
        /// The field's value, or null when it has none or there is no such field.
        /// </summary>
        public string GetCustomFieldValue(string cfName)
        {
            DataRowView drv = FindField(cfName);
            return drv == null ? null : drv[VALUE_COL] as string;
        }

        /// <summary>
        /// Returns whether the value changed; a name that is no field gets a row of its own.
        /// </summary>
        public bool SetCustomFieldValue(string cfName, string value)
        {
            DataRowView drv = FindField(cfName);
            if (drv == null)
            {
                this.CustomFieldsAndValues.Table.Rows.Add(cfName, value);
                return true;
            }
            if (string.Equals(drv[VALUE_COL] as string, value))
            {
                return false;
            }
            drv[VALUE_COL] = value;
            return true;
        }

        private DataRowView FindField(string cfName)
        {
            foreach (DataRowView drv in this.CustomFieldsAndValues)
            {
                if (cfName.Equals(drv[NAME_COL] as string))
                {
                    return drv;
                }
            }
            return null;
        }
    }
}
