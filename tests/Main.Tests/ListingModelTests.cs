/*
 * Tests ListingModel.UpdateItem, which copies the seller's variation names and values onto an eBay
 * ItemType, together with each variation's SKU, price, quantity and UPC and the variation
 * pictures. The test reads the item's Variations to check the specifics set, each variation and
 * the picture set. It also checks that UpdateItemWithSiteAndSeller rejects a null item.
 */
using System.Collections.Generic;
using System.Linq;
using eBayAPIManager.ebaySvc;
using Main.Model;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// ListingModel turns the seller's variation input into the eBay item that is sent.
    /// </summary>
    public class ListingModelTests
    {
        [Fact]
        public void VariationsBecomeSpecificsSetVariationsAndPictures()
        {
            ListingModel listing = new ListingModel();
            listing.VariationNamesAndValues = new Dictionary<string, List<string>>
            {
                { "Color", new List<string> { "Red", "Blue" } },
                { "Size", new List<string> { " " } }
            };
            // Red sets Quantity and UPC and Blue sets neither, so the two variations show both the
            // set and the unset case.
            VariationModel red = new VariationModel { SKU = "R1", StartPrice = 9.5, Quantity = 3, UPC = "012" };
            red.VariationNamesAndValues["Color"] = "Red";
            VariationModel blue = new VariationModel { SKU = "B1", StartPrice = 8 };
            blue.VariationNamesAndValues["Color"] = "Blue";
            listing.Variations = new List<VariationModel> { red, blue };
            listing.PictureVariationName = "Color";
            listing.VariationPictures = new Dictionary<string, List<string>> { { "Red", new List<string> { "http://127.0.0.1/r.jpg" } } };
            // The item's currency is set before UpdateItem, and each variation's StartPrice is
            // expected to carry it.
            ItemType item = new ItemType { Currency = CurrencyCodeType.USD };

            listing.UpdateItem(item);

            // A name whose only value is blank is left out of the specifics set.
            Assert.Equal(new[] { "Color" }, item.Variations.VariationSpecificsSet.Select(s => s.Name));
            VariationType first = item.Variations.Variation[0];
            Assert.Equal("Color", first.VariationSpecifics.Single().Name);
            Assert.Equal(new[] { "Red" }, first.VariationSpecifics.Single().Value);
            Assert.Equal(CurrencyCodeType.USD, first.StartPrice.currencyID);
            Assert.True(first.QuantitySpecified);
            Assert.Equal("012", first.VariationProductListingDetails.UPC);
            VariationType second = item.Variations.Variation[1];
            // Blue had no Quantity, so QuantitySpecified stays false, and with no UPC it gets no
            // VariationProductListingDetails.
            Assert.False(second.QuantitySpecified);
            Assert.Null(second.VariationProductListingDetails);
            // PictureVariationName picks the specific the pictures belong to, and
            // VariationPictures is keyed by that specific's values, here Red.
            Assert.Equal("Color", item.Variations.Pictures[0].VariationSpecificName);
            Assert.Equal("Red", item.Variations.Pictures[0].VariationSpecificPictureSet.Single().VariationSpecificValue);
            Assert.Throws<System.ArgumentNullException>(() => listing.UpdateItemWithSiteAndSeller(null));
        }
    }
}
