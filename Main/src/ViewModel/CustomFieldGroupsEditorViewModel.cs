using System;
using System.Data;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The custom fields by the group they belong to (products, sales, consignors, suppliers):
    /// the fields of the chosen group; Done closes the dialog.
    /// </summary>
    public class CustomFieldGroupsEditorViewModel : BaseViewModel
    {
        #region Fields
        private CustomFieldTypeEnum _selectedGroup;
        private DataView _customFieldsOfGroup;
        private bool _closeDialog;
        private RelayCommand _doneCommand;
        #endregion

        #region Constructor
        public CustomFieldGroupsEditorViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Custom Field Groups";
            SelectedGroup = CustomFieldTypeEnum.Products;
        }
        #endregion

        #region Properties
        public Array AvailableGroups
        {
            get { return Enum.GetValues(typeof(CustomFieldTypeEnum)); }
        }

        /// <summary>
        /// The group shown; choosing one reads its fields.
        /// </summary>
        public CustomFieldTypeEnum SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                SetNotifyingProperty(() => SelectedGroup, ref _selectedGroup, value);
                DataTable dtCustomFields = DbManager.GetAllCustomFieldsOfType(value);
                CustomFieldsOfGroup = dtCustomFields == null ? null : dtCustomFields.AsDataView();
            }
        }

        public DataView CustomFieldsOfGroup
        {
            get { return _customFieldsOfGroup; }
            private set { SetNotifyingProperty(() => CustomFieldsOfGroup, ref _customFieldsOfGroup, value); }
        }

        /// <summary>
        /// True once the user is done; the dialog closes then.
        /// </summary>
        public bool CloseDialog
        {
            get { return _closeDialog; }
            private set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }

        public RelayCommand DoneCommand
        {
            get { return _doneCommand ?? (_doneCommand = new RelayCommand(p => CloseDialog = true)); }
        }
        #endregion
    }
}
