/*
 * Builds a lookup of column titles and export names from the built-in views, keyed by table and
 * column. One shared instance fills it when first read, and BuildCache clears and refills it on
 * demand. The first view in the list that gives a column a non-blank title decides its entry.
 */
using System;
using System.Collections.Generic;
using Main.DatabaseManager;

namespace Main.DataObject
{
    /// <summary>
    /// The title and the export name of each column the built-in views show, by table and column,
    /// collected from those views when first read and again on BuildCache.
    /// </summary>
    public class ColumnPropertiesCache
    {
        /// <summary>
        /// Lazy creates the instance, and so runs the first BuildCache, only when Instance is first
        /// read; its default mode runs that constructor once even across threads.
        /// </summary>
        private static readonly Lazy<ColumnPropertiesCache> _instance = new Lazy<ColumnPropertiesCache>(() => new ColumnPropertiesCache());

        /// <summary>
        /// A plain Dictionary with no locking, which BuildCache empties before it refills it, so a
        /// lookup during a rebuild can miss.
        /// </summary>
        private readonly Dictionary<string, ColumnProperyDO> _columnPropertiesByKey = new Dictionary<string, ColumnProperyDO>();

        public static ColumnPropertiesCache Instance
        {
            get { return _instance.Value; }
        }

        private ColumnPropertiesCache()
        {
            BuildCache();
        }

        public void BuildCache()
        {
            // Clearing first drops entries for columns the views no longer show.
            _columnPropertiesByKey.Clear();
            ViewDO[] builtInViews = new ViewDO[]
            {
                ViewDO.CreateProductView_Overview(),
                ViewDO.CreateListingTemplatesView_Overview(),
                ViewDO.CreateListingView_Overview(),
                ViewDO.CreateListingTemplatesView_OverviewWithProductIdentifiers(),
                ViewDO.CreateListingView_OverviewWithProductIdentifiers(),
                ViewDO.CreateListingTemplatesView_OverviewWithOptions(),
                ViewDO.CreateListingView_OverviewWithOptions(),
                ViewDO.CreateListingTemplatesView_OverviewWithAutoListRuleDetails(),
                ViewDO.CreateListingView_OverviewWithRuleDetails(),
                ViewDO.CreateTransactionView_Overview(),
                ViewDO.CreateAmznTransactionView_Overview()
            };

            foreach (ViewDO view in builtInViews)
            {
                foreach (ViewColumnDO viewColumn in view.ViewColumns)
                {
                    string key = GetKey(viewColumn.TableName, viewColumn.ColumnName);
                    // The first view that names a column with a title gives its properties.
                    if (String.IsNullOrWhiteSpace(viewColumn.ColumnTitle) || _columnPropertiesByKey.ContainsKey(key))
                    {
                        continue;
                    }
                    // IsRightAligned and IsUTCDateTime are not set here and stay false.
                    _columnPropertiesByKey[key] = new ColumnProperyDO
                    {
                        TableName = viewColumn.TableName,
                        ColumnName = viewColumn.ColumnName,
                        ColumnTitle = viewColumn.ColumnTitle,
                        ExportedColumnName = viewColumn.ExportAsColumnName
                    };
                }
            }
        }

        /// <summary>
        /// Null for a column no built-in view shows.
        /// </summary>
        public ColumnProperyDO GetColumnProperty(TableNamesEnum tableName, string columnName)
        {
            ColumnProperyDO columnProperty;
            // On a miss TryGetValue leaves columnProperty null; the key match is exact and
            // case-sensitive.
            _columnPropertiesByKey.TryGetValue(GetKey(tableName, columnName), out columnProperty);
            return columnProperty;
        }

        private static string GetKey(TableNamesEnum tableName, string columnName)
        {
            // The enum's member name, a dot, then the column name, the same shape used when
            // building and when looking up.
            return tableName + "." + columnName;
        }
    }
}
