/*
 * Plugs ad template tags into the tag handling inherited from ManageTemplateTagsViewModel: the
 * overrides below send its reads and saves to DbManager's ad template tag calls and name the
 * AdTemplateTags table, while CloseDialogCommand sets a notifying flag for the dialog to close on.
 */
using System.Data;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Lists the user defined ad template tags (see ManageTemplateTagsViewModel); its dialog closes
    /// through CloseDialogCommand.
    /// </summary>
    public class ManageAdTemplateTagsViewModel : ManageTemplateTagsViewModel
    {
        private RelayCommand _closeDialogCommand;
        private bool _closeDialog;

        public ManageAdTemplateTagsViewModel(BaseViewModel owner = null)
            : base(owner, "Manage Ad Template Tags")
        {
        }

        public RelayCommand CloseDialogCommand
        {
            get
            {
                if (_closeDialogCommand == null)
                {
                    // Built on first read and reused after that; the command only sets
                    // CloseDialog, so closing depends on the view reacting to that property
                    // change.
                    _closeDialogCommand = new RelayCommand(p => this.CloseDialog = true, false);
                }
                return _closeDialogCommand;
            }
        }

        /// <summary>
        /// True closes the dialog that shows this view model.
        /// </summary>
        public bool CloseDialog
        {
            get { return _closeDialog; }
            set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }

        protected override DataTable GetAllUserDefinedTags()
        {
            return DbManager.GetAllUserDefinedAdTemplateTags();
        }

        /// <summary>
        /// The result and errorMessage come straight from DbManager, with no checks added here.
        /// </summary>
        protected override bool SaveUserDefinedTag(AdTemplateTagDOType templateTagDO, out string errorMessage)
        {
            return DbManager.SaveUserDefinedAdTemplateTag(templateTagDO, out errorMessage);
        }

        protected override TableNamesEnum TagsTableName
        {
            get { return TableNamesEnum.AdTemplateTags; }
        }
    }
}
