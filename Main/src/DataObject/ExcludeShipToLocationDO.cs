using Common.DataObject;
using System.Collections.Generic;

namespace Main.DataObject
{
    /// <summary>
    /// A location that shipping can exclude; a region holds the locations in it as children.
    /// </summary>
    public class ExcludeShipToLocationDO : BaseDOType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public List<ExcludeShipToLocationDO> Children { get; set; }

        public ExcludeShipToLocationDO()
        {
            this.Children = new List<ExcludeShipToLocationDO>();
        }
    }
}
