using System.Data;
using System.Reflection;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.UseCaseHandlers;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// A product saved on its own updates the stored product found by its SKU, a stored product
    /// reused for a listing keeps its ISBN, and the products with pictures are found through
    /// ProductPictures.
    /// </summary>
    public class ProductSaveTests
    {
        private static DataTable ProductsWithSKU(params long[] productIDs)
        {
            DataTable table = new DataTable();
            table.Columns.Add("ProductID", typeof(long));
            table.Columns.Add("SKU", typeof(string));
            foreach (long productID in productIDs)
            {
                table.Rows.Add(productID, "SKU-1");
            }
            return table;
        }

        [Fact]
        public void AProductSavedOnItsOwnUpdatesTheProductWithItsSKU()
        {
            // Add Product's first save stored nothing yet: the product with the SKU is updated.
            Assert.Equal(5, SaveListingUseCaseHandler.GetProductIDToUpdate(ProductsWithSKU(5), 0));
            // Update Products from CSV File and a second save: the editor's own product.
            Assert.Equal(9, SaveListingUseCaseHandler.GetProductIDToUpdate(ProductsWithSKU(5, 9), 9));
            // Several products with the SKU and none the editor's: the first.
            Assert.Equal(5, SaveListingUseCaseHandler.GetProductIDToUpdate(ProductsWithSKU(5, 9), null));
        }

        [Fact]
        public void WithNoProductOfItsSKUTheEditorsOwnProductIsUpdatedAndOnlyANewOneIsStored()
        {
            // The SKU was changed in the editor: the product it holds, not another one.
            Assert.Equal(7, SaveListingUseCaseHandler.GetProductIDToUpdate(ProductsWithSKU(), 7));
            Assert.Equal(0, SaveListingUseCaseHandler.GetProductIDToUpdate(ProductsWithSKU(), null));
        }

        [Fact]
        public void AListingWithoutISBNThatReusesAStoredProductKeepsTheProductsISBN()
        {
            // The update IsaMatch runs after a match, called directly: IsaMatch's comparison goes
            // through BLManager, which needs WPF. The blank ISBN_13 matched the missing ISBN.
            QueueProcessorTests.InMemoryDatabaseManager db = new QueueProcessorTests.InMemoryDatabaseManager();
            DataTable products = db.Tables.Tables.Add("Products");
            foreach (string name in new[] { "ProductID", "UPC", "ISBN", "ISBN_13", "EAN", "Brand", "MPN" })
            {
                products.Columns.Add(name);
            }
            DataRow product = products.Rows.Add("1", null, "0306406152");
            BaseUseCaseHandler.DbManager = db;
            FindExactSameProduct finder = new FindExactSameProduct(new ItemType { Title = "A Book" }, null, null, null, null, 0, false, false,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            typeof(FindExactSameProduct).GetMethod("UpdateMiscFieldsFromItemIfMissing", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(finder, new object[] { product, null, null });

            Assert.Equal("0306406152", product["ISBN"]);
        }

        [Fact]
        public void TheFirstProductWithPicturesIsReadFromProductPictures()
        {
            string sql = BaseSQLServerDatabaseManagerType.GetFirstProductWithPicturesSQL();

            Assert.Equal("SELECT TOP 1 pp.ProductID FROM ProductPictures pp INNER JOIN Pictures p ON p.PictureID = pp.PictureID WHERE pp.ProductID > 0", sql);
        }
    }
}
