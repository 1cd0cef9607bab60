/*
 * A view model for editing HTML description templates. It loads every template and every
 * insertable tag into DataViews, copies the chosen template row into editable fields, and splices
 * a picked tag into the HTML at the caret. Save checks the title, the content, the required
 * [[Description]] tag and every [[...]] tag against the loaded tag list before writing through
 * DbManager. Delete refuses any template that a product still uses. After a successful save or
 * delete, InitUI reloads the template list and clears the edit fields.
 */
using Common;
using Main.DatabaseManager;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Main.ViewModel
{
    public class ManageAdTemplatesViewModel : BaseViewModel
    {
        /// <summary>
        /// Each command is created lazily on first read and then reused, so bindings always get the
        /// same instance.
        /// </summary>
        private RelayCommand _addNewTemplateCommand;
        public RelayCommand AddNewTemplateCommand
        {
            get
            {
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

        /// <summary>
        /// The selected row is the source of the edit fields. Its values are copied into
        /// TemplateID, Title and HTMLContent, so edits never touch the row itself.
        /// </summary>
        private DataRowView _selectedTemplate;
        public DataRowView SelectedTemplate
        {
            get => _selectedTemplate;
            set
            {
                SetNotifyingProperty(() => SelectedTemplate, ref _selectedTemplate, value);

                // A DBNull Title or HTMLContent becomes null through the "as string" cast.
                if (value != null)
                {
                    TemplateID = Convert.ToInt64(value["TemplateID"]);
                    Title = value["Title"] as string;
                    HTMLContent = value["HTMLContent"] as string;
                }
                else
                {
                    // Resetting to 0 and nulls is how AddNewTemplate starts a blank template. Save
                    // then passes TemplateID 0.
                    TemplateID = 0;
                    Title = null;
                    HTMLContent = null;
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
            set
            {
                SetNotifyingProperty(() => SelectedTag, ref _selectedTag, value);

                // The insert runs on every non-null assignment, whether or not the value changed.
                if (value != null)
                {
                    InsertTagIntoHTMLContent(value["TagName"] as string);
                }
            }
        }

        /// <summary>
        /// This is the caret offset into HTMLContent, used as the insert index. It must lie between
        /// 0 and the content length, or String.Insert throws.
        /// </summary>
        private int _selectionStart;
        public int SelectionStart
        {
            get => _selectionStart;
            set => SetNotifyingProperty(() => SelectionStart, ref _selectionStart, value);
        }

        public ManageAdTemplatesViewModel(BaseViewModel owner = null) : base(owner)
        {
            Header = "Manage Description Templates";
            AvailableTemplates = DbManager.GetAllAdTemplates().AsDataView();
            AvailableTags = DbManager.GetAllTagsUsableInListingTemplate().AsDataView();
        }

        private void AddNewTemplate()
        {
            SelectedTemplate = null;
        }

        private void Save()
        {
            // The checks run in order and stop at the first failure, so only one error message is
            // shown.
            if (string.IsNullOrWhiteSpace(Title))
            {
                Message = new ErrorMessageType("Template Title name must be entered.");
            }
            else if (string.IsNullOrWhiteSpace(HTMLContent))
            {
                Message = new ErrorMessageType("HTML content for the template must be entered");
            }
            else if (!HTMLContent.Contains("[[Description]]"))
            {
                Message = new ErrorMessageType("HTML content for the template must contain at least the Description tag");
            }
            else
            {
                Message = new InfoMessageType("Verifying Description Template tags used");
                var verified = ValidateTagsUsed();

                // ValidateTagsUsed has already set its own error message, so Save just stops here.
                if (!verified)
                    return;

                Message = new InfoMessageType("Saving Description Template. Please stand by...");

                if (DbManager.SaveAdTemplate(TemplateID, Title, HTMLContent))
                {
                    InitUI(new InfoMessageType("Description Template successfully saved"));
                }
                else
                {
                    Message = new ErrorMessageType("An error occurred while saving the Description Template. Please try again later.");
                }
            }
        }

        /// <summary>
        /// The method scans for each "[[", finds the next "]]" and checks the text between them
        /// against the tag names. For example, "&lt;p&gt;[[ClickablePicture1]]&lt;/p&gt;" gives
        /// startIndex 3 and endIndex 22. That yields Substring(5, 17) = "ClickablePicture1", which
        /// becomes "Picture1" before the lookup. It stops at the first unclosed or unknown tag.
        /// </summary>
        private bool ValidateTagsUsed()
        {
            HashSet<string> tagNames = new HashSet<string>();

            foreach (DataRowView drv in AvailableTags)
            {
                tagNames.Add(drv["TagName"] as string);
            }

            // HTML comments are removed first, so tags inside them are not checked. Positions in
            // error messages refer to this stripped text.
            var str = BLManager.StripOffHTMLComments(HTMLContent);

            int startIndex = -1;
            int endIndex = 0;
            bool retval = true;

            // Starting from -1 makes the first search begin at index 0. Each later search resumes
            // one character past the previous "[[".
            while ((startIndex = str.IndexOf("[[", startIndex + 1)) != -1)
            {
                endIndex = str.IndexOf("]]", startIndex);

                if (endIndex == -1)
                {
                    Message = new ErrorMessageType("Tag starting at position " + startIndex + " is not closed.");
                    retval = false;
                    break;
                }

                var tagName = str.Substring(startIndex + 2, endIndex - startIndex - 2);

                // InsertTagIntoHTMLContent adds this prefix to Picture tags, so it is removed
                // before the lookup.
                if (tagName.StartsWith("Clickable"))
                {
                    tagName = tagName.Replace("Clickable", "");
                }

                if (!tagNames.Contains(tagName))
                {
                    Message = new ErrorMessageType("Tag name: " + tagName + " is not defined.");
                    retval = false;
                    break;
                }
            }

            return retval;
        }

        private void Delete()
        {
            if (SelectedTemplate == null)
                return;

            Message = new InfoMessageType("Deleting selected template...");

            // Deletion is blocked before the row is touched, so the local table stays unchanged.
            if (CheckIfTemplateIsInUse(SelectedTemplate))
            {
                Message = new ErrorMessageType("Template is currently in use, so can not be deleted.");
                return;
            }

            // The row is marked deleted in AvailableTemplates.Table before SaveChanges. This lets
            // the deletion be included when that table is written back.
            SelectedTemplate.Delete();
            DbManager.SaveChanges(AvailableTemplates.Table, TableNamesEnum.AdTemplates.ToString());

            Message = new InfoMessageType("Template successfully deleted...");
            InitUI(Message);
        }

        private bool CheckIfTemplateIsInUse(DataRowView drv)
        {
            // Any returned row counts as a use. A null result is treated as not in use.
            var templateID = Convert.ToInt64(drv["TemplateID"]);
            var dt = DbManager.GetAllProductsUsingTemplate(templateID);

            if (dt != null && dt.Rows.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// The method reloads only the template list, since tags are not edited here, then clears
        /// the edit fields and the caret.
        /// </summary>
        private void InitUI(AbstractMessageType message = null)
        {
            AvailableTemplates = DbManager.GetAllAdTemplates().AsDataView();

            Message = message;

            TemplateID = 0;
            Title = null;
            HTMLContent = null;
            SelectionStart = 0;
        }

        private void InsertTagIntoHTMLContent(string tagName)
        {
            // Whitespace-only content is discarded, so the tag becomes the whole content.
            // SelectionStart must then be 0.
            if (string.IsNullOrWhiteSpace(HTMLContent))
            {
                HTMLContent = string.Empty;
            }

            // For example, "Picture1" is stored as "[[ClickablePicture1]]". Inserting it at
            // SelectionStart 3 turns "<p></p>" into "<p>[[ClickablePicture1]]</p>".
            if (tagName.StartsWith("Picture"))
            {
                tagName = $"Clickable{tagName}";
            }

            HTMLContent = HTMLContent.Insert(SelectionStart, $"[[{tagName}]]");
        }
    }
}
