/*
 * Points the shared template tag screen at invoice tags. Each override routes the base class's
 * read, save and table-name members to the invoice template tag data, and the constructor supplies
 * the screen header.
 */
using System.Data;
using Main.DatabaseManager;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// Lists the user defined invoice template tags (see ManageTemplateTagsViewModel).
    /// </summary>
    public class ManageInvoiceTemplateTagsViewModel : ManageTemplateTagsViewModel
    {
        public ManageInvoiceTemplateTagsViewModel(BaseViewModel owner = null)
            : base(owner, "Manage Invoice Template Tags")
        {
        }

        protected override DataTable GetAllUserDefinedTags()
        {
            return DbManager.GetAllUserDefinedInvoiceTemplateTags();
        }

        protected override bool SaveUserDefinedTag(AdTemplateTagDOType templateTagDO, out string errorMessage)
        {
            // Returns whether the tag was saved; on failure the reason comes back through
            // errorMessage.
            return DbManager.SaveUserDefinedInvoiceTemplateTag(templateTagDO, out errorMessage);
        }

        protected override TableNamesEnum TagsTableName
        {
            get { return TableNamesEnum.InvoiceTemplateTags; }
        }
    }
}
