using Common;
using Common.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// An item specific of a category (a row of eBayCategorySpecificsNames) as used for variations:
    /// its rules, the values available and chosen, and its parent and child specifics. Names in
    /// ParentNames and ChildrenNames are separated by ";|;".
    /// </summary>
    public class ItemSpecificsDOType : BaseDOType
    {
        public SiteCodeType SiteID { get; set; }
        public string CategoryID { get; set; }
        public string Name { get; set; }
        public string OldName { get; set; }
        public int MinValues { get; set; }
        public int MaxValues { get; set; }
        public string SelectionMode { get; set; }
        public string ValueType { get; set; }
        public string VariationSpecifics { get; set; }
        public bool IsUserCreated { get; set; }
        public bool? IsInUseByVariations { get; set; }
        public string ParentNames { get; set; }
        public string ChildrenNames { get; set; }
        public List<string> Parents { get; set; }
        public List<string> Children { get; set; }
        public DataView ValuesAvailable { get; set; }
        public MyObservableCollection<string> CurrentValues { get; set; }

        /// <summary>
        /// The name before the last Rename.
        /// </summary>
        public string previousName;

        /// <summary>
        /// New values given to values already in use, by old value.
        /// </summary>
        public Dictionary<string, string> mapOfNewValueByOldValue = new Dictionary<string, string>();

        public Dictionary<string, string> MapOfNewValueByOldValue
        {
            get { return this.mapOfNewValueByOldValue; }
        }

        public ItemSpecificsDOType()
        {
            this.CurrentValues = MyObservableCollection<string>.CreateObservableCollection();
        }

        public ItemSpecificsDOType(SiteCodeType siteID, string categoryID)
            : this()
        {
            this.SiteID = siteID;
            this.CategoryID = categoryID;
        }

        public void ExtractSetOfChildren(string childrenNames)
        {
            this.Children = SplitNames(childrenNames);
        }

        public void ExtractSetOfParents(string parentNames)
        {
            this.Parents = SplitNames(parentNames);
        }

        /// <summary>
        /// Gives the specific a new name. previousName holds the name it had; OldName keeps the
        /// first name, the one eBay knows, through several renames.
        /// </summary>
        public void Rename(string newName)
        {
            this.previousName = this.Name;
            if (string.IsNullOrWhiteSpace(this.OldName))
            {
                this.OldName = this.Name;
            }
            this.Name = newName;
        }

        private static List<string> SplitNames(string names)
        {
            if (string.IsNullOrWhiteSpace(names))
            {
                return new List<string>();
            }
            return new List<string>(names.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
