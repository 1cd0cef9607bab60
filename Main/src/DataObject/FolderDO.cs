using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// A folder of listings, listing templates or sales: its place in the tree and, for rule based
    /// folders, the SQL that selects its contents and counts them.
    /// </summary>
    public class FolderDO : BaseDOType
    {
        public long FolderID { get; set; }
        public long? ParentFolderID { get; set; }
        public string Title { get; set; }
        public FolderTypeEnum FolderType { get; set; }
        public bool IsSystem { get; set; }
        public bool IsRuleBased { get; set; }
        public int DisplayOrder { get; set; }
        public string SQLStatement { get; set; }
        public string CountSQLStatement { get; set; }
        public string ToolTip { get; set; }
        public bool IsExpanded { get; set; }
        public object Owner { get; set; }

        private int _itemCount;
        /// <summary>
        /// How many items the folder holds, as last counted.
        /// </summary>
        public int ItemCount
        {
            get { return _itemCount; }
            set
            {
                _itemCount = value;
                OnPropertyChanged("ItemCount");
            }
        }

        public FolderDO()
        {
        }

        /// <summary>
        /// owner is the view model whose folders this one belongs to.
        /// </summary>
        public FolderDO(object owner)
        {
            this.Owner = owner;
        }
    }
}
