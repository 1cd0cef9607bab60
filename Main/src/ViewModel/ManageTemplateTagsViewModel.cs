/*
 * Keeps a grid of one kind's user defined template tags plus an editing form of name, description
 * and HTML content. RefreshTags reloads the grid from the derived class's GetAllUserDefinedTags at
 * construction and after every save or delete. Selecting exactly one row copies it into the form.
 * SaveTag passes the form to the derived SaveUserDefinedTag, while DeleteSelectedTags marks the
 * selected rows deleted in the grid's DataTable and writes that table to TagsTableName through
 * DbManager.SaveChanges.
 */
using System.Collections.Generic;
using System.Data;
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Lists the user defined tags of a kind of template (ad or invoice); a tag is added or changed
    /// through its name, description and HTML content, and the selected tags can be deleted. System
    /// tags are neither shown nor written. Each kind supplies where its tags are read and saved.
    /// </summary>
    public abstract class ManageTemplateTagsViewModel : BaseViewModel
    {
        private RelayCommand _saveTagCommand;
        private RelayCommand _deleteSelectedTagsCommand;

        private string _viewTitle;
        private DataView _tags;
        /// <summary>
        /// Set from the view's multi-selection; it may hold several rows, none, or be null.
        /// </summary>
        private List<DataRowView> _selectedTags;
        private string _tagName;
        private string _description;
        private string _htmlContent;

        protected ManageTemplateTagsViewModel(BaseViewModel owner, string header)
            : base(owner)
        {
            this.Header = header;
            this.ViewTitle = this.Header;
            // The derived GetAllUserDefinedTags runs here, before any derived constructor body, so
            // an override can rely only on state already set by then.
            RefreshTags();
        }

        #region Properties

        public RelayCommand SaveTagCommand
        {
            get
            {
                if (_saveTagCommand == null)
                {
                    _saveTagCommand = new RelayCommand(p => SaveTag(), false);
                }
                return _saveTagCommand;
            }
        }

        public RelayCommand DeleteSelectedTagsCommand
        {
            get
            {
                if (_deleteSelectedTagsCommand == null)
                {
                    _deleteSelectedTagsCommand = new RelayCommand(p => DeleteSelectedTags(), false);
                }
                return _deleteSelectedTagsCommand;
            }
        }

        /// <summary>
        /// The title the view shows above the tags; empty when a dialog shows it in its caption.
        /// </summary>
        public string ViewTitle
        {
            get { return _viewTitle; }
            set { SetNotifyingProperty(() => ViewTitle, ref _viewTitle, value); }
        }

        public DataView Tags
        {
            get { return _tags; }
            set { SetNotifyingProperty(() => Tags, ref _tags, value); }
        }

        /// <summary>
        /// Selecting one tag puts it into the editing fields.
        /// </summary>
        public List<DataRowView> SelectedTags
        {
            get { return _selectedTags; }
            set
            {
                SetNotifyingProperty(() => SelectedTags, ref _selectedTags, value);
                // With zero or several rows selected the form keeps its last values, so a save
                // then writes those values rather than the selection.
                if (value != null && value.Count == 1 && value[0] != null)
                {
                    this.TagName = value[0]["TagName"] as string;
                    this.Description = value[0]["Description"] as string;
                    this.HTMLContent = value[0]["HTMLContent"] as string;
                }
            }
        }

        public string TagName
        {
            get { return _tagName; }
            set { SetNotifyingProperty(() => TagName, ref _tagName, value); }
        }

        public string Description
        {
            get { return _description; }
            set { SetNotifyingProperty(() => Description, ref _description, value); }
        }

        public string HTMLContent
        {
            get { return _htmlContent; }
            set { SetNotifyingProperty(() => HTMLContent, ref _htmlContent, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The user defined tags of this kind; null on a database error.
        /// </summary>
        protected abstract DataTable GetAllUserDefinedTags();

        protected abstract bool SaveUserDefinedTag(AdTemplateTagDOType templateTagDO, out string errorMessage);

        protected abstract TableNamesEnum TagsTableName { get; }

        private void RefreshTags()
        {
            // On a null table the previous Tags view is kept, so the grid may show old rows under
            // the error message.
            DataTable dtTags = GetAllUserDefinedTags();
            if (dtTags == null)
            {
                this.Message = new ErrorMessageType("An unexpected database error has occurred. Please try again after some time.");
                return;
            }
            this.Tags = dtTags.AsDataView();
        }

        private void SaveTag()
        {
            if (string.IsNullOrWhiteSpace(this.TagName))
            {
                this.Message = new ErrorMessageType("The tag name must be entered.");
                return;
            }

            // The name is trimmed, so " footer " is saved as "footer". A null HTML content becomes
            // empty, while a null description is passed on as it is.
            AdTemplateTagDOType templateTagDO = new AdTemplateTagDOType(this.TagName.Trim(), this.Description, this.HTMLContent ?? string.Empty, false);
            string errorMessage;
            if (!SaveUserDefinedTag(templateTagDO, out errorMessage))
            {
                // A blank errorMessage from the derived class falls back to a generic text.
                this.Message = new ErrorMessageType(string.IsNullOrWhiteSpace(errorMessage) ? "The tag could not be saved." : errorMessage);
                return;
            }
            // Set before RefreshTags, so a failed reload replaces this with its database error.
            this.Message = new InfoMessageType("Tag '" + templateTagDO.TagName + "' saved.");
            RefreshTags();
        }

        private void DeleteSelectedTags()
        {
            if (this.SelectedTags == null || this.SelectedTags.Count == 0)
            {
                this.Message = new ErrorMessageType("At least one tag must be selected");
                return;
            }
            // The count comes from the selection list, which Delete does not change, so it reports
            // how many rows were asked to go.
            int nbrOfTags = this.SelectedTags.Count;
            foreach (DataRowView drv in this.SelectedTags)
            {
                // Delete only marks rows in the Tags table; nothing leaves the database until
                // SaveChanges writes the whole table.
                drv.Delete();
            }
            if (!DbManager.SaveChanges(this.Tags.Table, TagsTableName.ToString()))
            {
                this.Message = new ErrorMessageType("The tags could not be deleted.");
                // Reloading drops the rows marked deleted but not saved and shows the table as the
                // database now holds it.
                RefreshTags();
                return;
            }
            // An empty list clears the selection without touching the form, since the setter
            // copies values only for exactly one row.
            this.SelectedTags = new List<DataRowView>();
            this.Message = new InfoMessageType(nbrOfTags + " tag(s) deleted.");
            RefreshTags();
        }

        #endregion Methods
    }
}
