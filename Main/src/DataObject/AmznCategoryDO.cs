using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// An Amazon browse node (category) of a marketplace, with its path, children, attributes and
    /// refinements.
    /// </summary>
    public class AmznCategoryDO : BaseDOType
    {
        public string MarketplaceId { get; set; }
        public string NodeId { get; set; }
        public string NodeName { get; set; }
        public string NodeStoreContextName { get; set; }
        public string PathById { get; set; }
        public string PathByName { get; set; }
        public string ProductTypeDefinitions { get; set; }
        public string ChildNodeIdsAsCSV { get; set; }
        public string AttributesAsCSV { get; set; }
        public string RefinementsInformationAsCSV { get; set; }
    }
}
