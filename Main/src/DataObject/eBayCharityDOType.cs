/*
 * Holds one charity of a site as settable properties with no logic. SiteID is the only
 * non-nullable member; the others are strings or nullable values that stay null when not given.
 */
using Common.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// A charity registered with eBay for a site.
    /// </summary>
    public class eBayCharityDOType : BaseDOType
    {
        public SiteCodeType SiteID { get; set; }
        public string CharityID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Mission { get; set; }
        public int? CharityRegion { get; set; }
        /// <summary>
        /// The three domain numbers are separate nullable ints, so a charity can carry up to three
        /// domains, each set or left unset on its own.
        /// </summary>
        public int? CharityDomain1 { get; set; }
        public int? CharityDomain2 { get; set; }
        public int? CharityDomain3 { get; set; }
        public string ExternalID { get; set; }
        public string LogoURL { get; set; }
        public string LogoURLSelling { get; set; }
        public int? PopularityIndex { get; set; }
        public string EIN { get; set; }
        public bool? ShowMultipleDonationAmountInCheckout { get; set; }
    }
}
