/*
 * Edits invoice templates through four editable properties that mirror the selected row. Choosing
 * a template copies its columns into TemplateID, Title, HTMLContent and IsDefault, and clearing
 * the selection resets them, which is how a new template starts. Save validates and writes those
 * four values, and Delete marks the selected row deleted and writes the table back. Both then
 * reload the template list and clear the fields through InitUI. The tag list is loaded once in the
 * constructor and only read by GetSelectedTagContent.
 */
using Common;
using Main.DatabaseManager;
using Main.Helper;
using System;
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits the invoice templates. Choosing a tag hands its HTML to the view, which inserts it
    /// into the editor at the caret; system templates can be copied but not changed or deleted.
    /// </summary>
    public class ManageInvoiceTemplatesViewModel : BaseViewModel
    {
        private RelayCommand _addNewTemplateCommand;
        public RelayCommand AddNewTemplateCommand
        {
            get
            {
                // Commands are created on first use, so the view binds to a single instance of
                // each.
                if (_addNewTemplateCommand == null)
                    _addNewTemplateCommand = new RelayCommand(p => AddNewTemplate(), false);

                return _addNewTemplateCommand;
            }
        }

        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                    _saveCommand = new RelayCommand(p => Save(), false);

                return _saveCommand;
            }
        }

        private RelayCommand _deleteCommand;
        public RelayCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                    _deleteCommand = new RelayCommand(p => Delete(), false);

                return _deleteCommand;
            }
        }

        private DataView _availableTemplates;
        public DataView AvailableTemplates
        {
            get => _availableTemplates;
            private set => SetNotifyingProperty(() => AvailableTemplates, ref _availableTemplates, value);
        }

        private DataRowView _selectedTemplate;
        public DataRowView SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                SetNotifyingProperty(() => SelectedTemplate, ref _selectedTemplate, value);

                // Clearing the selection sets TemplateID to 0 and empties the fields.
                // AddNewTemplate relies on this, and Save then passes that 0 on with the new title
                // and content.
                if (value != null)
                {
                    TemplateID = Convert.ToInt64(value["TemplateID"]);
                    // The 'as string' casts turn a database null into null rather than throwing.
                    Title = value["Title"] as string;
                    HTMLContent = value["HTMLContent"] as string;
                    IsDefault = Convert.ToBoolean(value["IsDefault"]);
                }
                else
                {
                    TemplateID = 0;
                    Title = null;
                    HTMLContent = null;
                    IsDefault = false;
                }
            }
        }

        private long _templateID;
        public long TemplateID
        {
            get => _templateID;
            set => SetNotifyingProperty(() => TemplateID, ref _templateID, value);
        }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetNotifyingProperty(() => Title, ref _title, value);
        }

        private string _htmlContent;
        public string HTMLContent
        {
            get => _htmlContent;
            set => SetNotifyingProperty(() => HTMLContent, ref _htmlContent, value);
        }

        private bool _isDefault;
        public bool IsDefault
        {
            get => _isDefault;
            set => SetNotifyingProperty(() => IsDefault, ref _isDefault, value);
        }

        private DataView _availableTags;
        public DataView AvailableTags
        {
            get => _availableTags;
            private set => SetNotifyingProperty(() => AvailableTags, ref _availableTags, value);
        }

        private DataRowView _selectedTag;
        public DataRowView SelectedTag
        {
            get => _selectedTag;
            set => SetNotifyingProperty(() => SelectedTag, ref _selectedTag, value);
        }

        public ManageInvoiceTemplatesViewModel(BaseViewModel owner = null) : base(owner)
        {
            Header = "Manage Invoice Templates";
            AvailableTemplates = DbManager.GetAllInvoiceTemplates().AsDataView();
            AvailableTags = DbManager.GetAllInvoiceTemplateTags().AsDataView();
        }

        /// <summary>
        /// The HTML the selected tag stands for; empty when no tag is selected.
        /// </summary>
        internal string GetSelectedTagContent()
        {
            if (SelectedTag == null)
                return string.Empty;

            // A null HTMLContent column gives an empty string, so the view always has text to
            // insert.
            return SelectedTag["HTMLContent"] as string ?? string.Empty;
        }

        private void AddNewTemplate()
        {
            SelectedTemplate = null;
        }

        private void Save()
        {
            // Both checks run before the database is touched, and whitespace-only text counts as
            // missing.
            if (string.IsNullOrWhiteSpace(Title))
            {
                Message = new ErrorMessageType("Template Title name must be entered.");
                return;
            }
            if (string.IsNullOrWhiteSpace(HTMLContent))
            {
                Message = new ErrorMessageType("HTML content for the template must be entered");
                return;
            }

            // Shown while the save runs, and replaced by the success or error message that
            // follows.
            Message = new InfoMessageType("Saving Invoice Template. Please stand by...");

            AbstractMessageType errorMessage;
            if (DbManager.SaveInvoiceTemplate(TemplateID, Title, HTMLContent, IsDefault, out errorMessage))
            {
                // After a successful save, the list is reloaded so the grid shows the saved row,
                // and the editor is emptied.
                InitUI(new InfoMessageType("Invoice Template successfully saved"));
            }
            else
            {
                Message = errorMessage;
            }
        }

        private void Delete()
        {
            // With nothing selected there is nothing to delete, and no message is shown.
            if (SelectedTemplate == null)
                return;

            // System templates are refused here, before the row is touched.
            if (Convert.ToBoolean(SelectedTemplate["IsSystem"]))
            {
                Message = new ErrorMessageType("A system defined template can not be deleted.");
                return;
            }

            // The row is marked deleted in the view's table, and SaveChanges then writes that
            // table back; a deleted default hands the default on.
            SelectedTemplate.Delete();
            DbManager.SaveChanges(AvailableTemplates.Table, TableNamesEnum.InvoiceTemplates.ToString());
            DbManager.SetDefaultInvoiceTemplateIfNoneExists();

            InitUI(new InfoMessageType("Template successfully deleted..."));
        }

        private void InitUI(AbstractMessageType message = null)
        {
            // Only the templates are reloaded; the tag list keeps the rows it got in the
            // constructor. The fields are cleared directly, so SelectedTemplate is not changed
            // here.
            AvailableTemplates = DbManager.GetAllInvoiceTemplates().AsDataView();

            Message = message;

            TemplateID = 0;
            Title = null;
            HTMLContent = null;
            IsDefault = false;
        }
    }
}
