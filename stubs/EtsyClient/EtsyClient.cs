// Stands in for Etsy's listing service: creating listings in the seller's Etsy shop, whose listings are kept in memory
using System;
using System.Collections.Generic;

namespace Etsy
{
    /// <summary>
    /// A listing of the Etsy shop
    /// </summary>
    public class EtsyListing
    {
        public long ListingId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public decimal? Price { get; set; }
        public long? Quantity { get; set; }
        public string SKU { get; set; }
        public List<string> ImageUrls { get; } = new List<string>();
    }

    /// <summary>
    /// Creates listings in the shop, refusing those Etsy would refuse
    /// </summary>
    public class EtsyClient
    {
        private static readonly object syncLock = new object();
        private static long lastListingId;

        /// <summary>
        /// The shop's listings, by id
        /// </summary>
        public static Dictionary<long, EtsyListing> Listings { get; } = new Dictionary<long, EtsyListing>();

        /// <summary>
        /// Checks the listing as Etsy does, gives it a new id and adds it to the shop.
        /// </summary>
        public EtsyListing CreateListing(EtsyListing listing)
        {
            if (listing == null)
            {
                throw new ArgumentNullException(nameof(listing));
            }
            if (string.IsNullOrWhiteSpace(listing.Title))
            {
                throw new InvalidOperationException("Etsy refused the listing: a title is required.");
            }
            if (listing.Price == null || listing.Price <= 0)
            {
                throw new InvalidOperationException("Etsy refused the listing \"" + listing.Title + "\": the price must be more than 0.");
            }
            if (listing.Quantity == null || listing.Quantity <= 0)
            {
                throw new InvalidOperationException("Etsy refused the listing \"" + listing.Title + "\": the quantity must be more than 0.");
            }
            lock (syncLock)
            {
                listing.ListingId = ++lastListingId;
                Listings[listing.ListingId] = listing;
            }
            return listing;
        }
    }
}
