/*
 * Tests the static builders that turn eBay ItemType objects into records for the database, most of
 * them returning a dictionary keyed by ItemID. Each test builds an ItemType by hand with
 * NameValues, calls one builder, and checks the records it gives. The records cover item
 * specifics, compatibilities, shipping profiles, variations and product pictures. The tests also
 * check what each builder gives for an item lacking its section: an empty entry, no key, or null.
 */
using System.Linq;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The builders that turn the items eBay returns into the records saved to the database.
    /// </summary>
    public class ListingBuilderTests
    {
        /// <summary>
        /// Builds one name with any number of values, the shape used here for item specifics,
        /// variation specifics and compatibility pairs.
        /// </summary>
        private static NameValueListType NameValues(string name, params string[] values)
        {
            return new NameValueListType { Name = name, Value = values };
        }

        [Fact]
        public void ItemSpecificsGiveOneRecordPerValueAndAddVariationNamesNotYetPresent()
        {
            ItemType item = new ItemType
            {
                ItemID = "110",
                ItemSpecifics = new[] { NameValues("Brand", "Acme"), NameValues("Color", "Red", "Blue") },
                Variations = new VariationsType
                {
                    VariationSpecificsSet = new[] { NameValues("Color", "Red"), NameValues("Size", "M", "L") }
                }
            };

            // Indexing by "110" picks the list built for this item.
            var records = eBayListingItemSpecificsBuilderType.CreateListingItemSpecificDOs(new[] { item })["110"];

            // Each value gets its own record, so Color's two values give two records. From the
            // variation set, Color is already present and only Size's M and L are appended, after
            // the item specifics.
            Assert.Equal(new[] { "Brand=Acme", "Color=Red", "Color=Blue", "Size=M", "Size=L" },
                records.Select(r => r.Name + "=" + r.Value));
            Assert.All(records, r => Assert.Equal("110", r.eBayItemID));
            // IsUsedByVariations stays null for records from ItemSpecifics, Color included, even
            // though Color also appears in the variation set; it is true only for the two Size
            // records added from that set.
            Assert.Equal(new bool?[] { null, null, null, true, true }, records.Select(r => r.IsUsedByVariations));
            // One entry per item: an ItemID met twice is an error, not a merge.
            Assert.Throws<System.ArgumentException>(() => eBayListingItemSpecificsBuilderType.CreateListingItemSpecificDOs(new[] { item, item }));
        }

        [Fact]
        public void CompatibilitiesKeepTheFirstValueOfNamedPairsAndMarkDeletesOnlyWhenSpecified()
        {
            ItemType item = new ItemType
            {
                ItemID = "120",
                ItemCompatibilityList = new ItemCompatibilityListType
                {
                    Compatibility = new[]
                    {
                        new ItemCompatibilityType
                        {
                            CompatibilityNotes = "fits",
                            NameValueList = new[] { NameValues("Make", "A", "B"), NameValues(null, "x"), NameValues("Model", "C") }
                        },
                        new ItemCompatibilityType { Delete = true, NameValueList = new NameValueListType[0] },
                        new ItemCompatibilityType { Delete = true, DeleteSpecified = true, NameValueList = new NameValueListType[0] }
                    }
                }
            };

            var records = eBayListingCompatibilityBuilderType.CreateListingCompatibilityDOs(new[] { item })["120"];

            // Only the first value of each pair is kept (Make=A, not B) and the pair with a null
            // name is dropped; each kept pair is written as name=value followed by "||".
            Assert.Equal("Make=A||Model=C||", records[0].CompatibilityNamesAndValues);
            Assert.Equal("fits", records[0].CompatibilityNotes);
            // isDeleted is true only for the third compatibility, where DeleteSpecified is set;
            // Delete = true on its own leaves it false.
            Assert.Equal(new[] { false, false, true }, records.Select(r => r.isDeleted));
            // An item with no ItemCompatibilityList still gets an entry, holding an empty list.
            Assert.Empty(eBayListingCompatibilityBuilderType.CreateListingCompatibilityDOs(new[] { new ItemType { ItemID = "121" } })["121"]);
        }

        [Fact]
        public void ShippingProfilesSkipItemsWithoutShippingDetailsAndListExcludedLocations()
        {
            ItemType withShipping = new ItemType
            {
                ItemID = "130",
                ShippingDetails = new ShippingDetailsType { ExcludeShipToLocation = new[] { "US", "CA" } }
            };

            var profiles = eBayListingShippingProfileBuilderType.CreateListingShippingProfileDOs(
                new[] { withShipping, new ItemType { ItemID = "131" } });

            // Only item 130 has ShippingDetails, so item 131 gets no key at all, unlike the
            // compatibility builder, which keeps an empty entry.
            Assert.Equal(new[] { "130" }, profiles.Keys);
            // Excluded locations are joined with a comma after each one, the last included.
            Assert.Equal("US,CA,", profiles["130"].ExcludeShipToLocation);
            Assert.Null(profiles["130"].GlobalShipping);
        }

        [Fact]
        public void VariationsKeepTheFirstValueOfEachSpecificAndAreNullWithoutVariations()
        {
            ItemType item = new ItemType
            {
                ItemID = "140",
                Variations = new VariationsType
                {
                    Variation = new[]
                    {
                        new VariationType
                        {
                            SKU = "S1",
                            StartPrice = new AmountType { Value = 5 },
                            Quantity = 4,
                            QuantitySpecified = true,
                            VariationSpecifics = new[] { NameValues("Color", "Red", "Blue"), NameValues("Size", "M") }
                        }
                    }
                }
            };

            var variation = eBayListingVariationsBuilderType.CreateListingVariationDO(item).Single();

            // The same encoding as for compatibilities: Color keeps only Red, then Size=M, each
            // followed by "||".
            Assert.Equal("Color=Red||Size=M||", variation.VariationSpecifics);
            // Quantity is copied because QuantitySpecified is set; UnitsAvailable has no value in
            // the variation and stays null.
            Assert.Equal(4, variation.Quantity);
            Assert.Null(variation.UnitsAvailable);
            // Unlike the dictionary builders, this builder takes a single item and returns null
            // when the item has no Variations.
            Assert.Null(eBayListingVariationsBuilderType.CreateListingVariationDO(new ItemType { ItemID = "141" }));
        }

        [Fact]
        public void ProductPicturesPairEachUploadedPathWithAnEmptyLocalPath()
        {
            ItemType withPictures = new ItemType { ItemID = "150", PictureDetails = new PictureDetailsType { PictureURL = new[] { "u1", "u2" } } };

            var pictures = ProductPicturesBuilderType.CreateProductPictureDOs(new[] { withPictures, new ItemType { ItemID = "151" } });

            // Each picture URL becomes an uploaded path paired with an empty local path at the
            // same index, and item 151, which has no PictureDetails, gets empty lists.
            Assert.Equal(new[] { "u1", "u2" }, pictures["150"].UploadedPaths);
            Assert.Equal(new[] { "", "" }, pictures["150"].LocalPaths);
            Assert.Empty(pictures["151"].UploadedPaths);
        }
    }
}
