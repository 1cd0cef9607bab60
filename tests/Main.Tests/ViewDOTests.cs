/*
 * Checks the built-in grid layouts. The listing-templates view with product identifiers must keep
 * display indices running 0, 1, 2… with no gaps, hold each table-and-column pair once, and add
 * columns beyond the plain overview. The product overview must hold 29 columns.
 */
using System.Linq;
using Main.DataObject;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The built-in grid layouts the program writes to a new database.
    /// </summary>
    public class ViewDOTests
    {
        [Fact]
        public void AppendedViewsSkipColumnsAlreadyPresentAndKeepIndicesGapless()
        {
            ViewDO overview = ViewDO.CreateListingTemplatesView_Overview();
            ViewDO withIdentifiers = ViewDO.CreateListingTemplatesView_OverviewWithProductIdentifiers();

            Assert.Equal("Overview + Product Identifiers", withIdentifiers.ViewName);
            Assert.Equal(Enumerable.Range(0, withIdentifiers.ViewColumns.Count), withIdentifiers.ViewColumns.Select(c => c.DisplayIndex));
            // Joining table and column name with a dot means that two columns of the same name
            // from different tables count as different.
            Assert.Equal(withIdentifiers.ViewColumns.Count,
                withIdentifiers.ViewColumns.Select(c => c.TableName + "." + c.ColumnName).Distinct().Count());
            Assert.True(withIdentifiers.ViewColumns.Count > overview.ViewColumns.Count);
            Assert.Equal(29, ViewDO.CreateProductView_Overview().ViewColumns.Count);
        }
    }
}
