using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// A tag that a description template can hold, with the HTML it stands for.
    /// </summary>
    public class AdTemplateTagDOType : BaseDOType
    {
        public string TagName { get; set; }
        public string Description { get; set; }
        public string HTMLContent { get; set; }
        public bool IsSystem { get; set; }

        public AdTemplateTagDOType()
        {
        }

        public AdTemplateTagDOType(string tagName, string description, string htmlContent, bool isSystem)
        {
            this.TagName = tagName;
            this.Description = description;
            this.HTMLContent = htmlContent;
            this.IsSystem = isSystem;
        }
    }
}
