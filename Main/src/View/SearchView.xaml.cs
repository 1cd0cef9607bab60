/*
 * Opens the advanced-search dialog for whichever manage screen owns a SearchViewModel, then loads
 * that screen's results list with the resulting SQL. The button handler only forwards its view
 * model. The static AdvancedSearchCommand picks a view type from the owner's runtime type and
 * shows the dialog modally; if the user confirms, it builds the SQL and initializes the owner's
 * results view model on a background task.
 */
using Main.DataObject;
using Main.DatabaseManager;
using eBayAPIManager.ebaySvc;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SearchView.xaml
    /// </summary>
    public partial class SearchView : UserControl
    {
        public SearchView()
        {
            InitializeComponent();
        }

        #region button click event handlers

        private void AdvancedSearchCommand_Click(object sender, RoutedEventArgs e)
        {
            // The click is marked handled before any checks, so it stops routing even when no
            // search can run. A DataContext that is not a SearchViewModel becomes null and is
            // ignored by AdvancedSearchCommand.
            e.Handled = true;

            if (DataContext == null)
            {
                return;
            }

            AdvancedSearchCommand(DataContext as SearchViewModel);
        }

        #endregion button click event handlers

        internal static void AdvancedSearchCommand(SearchViewModel svm)
        {
            if (svm == null)
            {
                return;
            }

            var viewType = ViewTypeEnum.ActiveListingItemView;
            // Only the four known owner types get a dialog; any other owner returns here before
            // anything is shown, so the initial view type is replaced on every path that
            // continues.
            switch (svm.Owner)
            {
                case ManageListingTemplatesViewModel _: viewType = ViewTypeEnum.ListingTemplateView; break;
                case ManageListingsViewModel _: viewType = ViewTypeEnum.AllActiveListing; break;
                case ManageSalesViewModel _: viewType = ViewTypeEnum.SoldListingView; break;
                case ManageShopifyProductsViewModel _: viewType = ViewTypeEnum.ShopifyProductView; break;
                default: return;
            }

            var asvm = new AdvancedSearchViewModel(viewType);
            var dlg = new AdvancedSearchDlg(asvm);
            var result = dlg.ShowDialog();
            if (result == true)
            {
                // Building the SQL and initializing the results run on a thread-pool task, so the
                // caller returns as soon as the dialog closes. svm.Owner is matched again inside
                // the task to get typed access to the owner.
                Task.Run(() =>
                {
                    var sql = asvm.GetFinalSql();
                    switch (svm.Owner)
                    {
                        case ManageListingTemplatesViewModel mltvm:
                        {
                            // Unless archived items were requested, a clause is appended that
                            // keeps only rows whose IsArchived is NULL or 'false'. With a table
                            // prefix T, the added text is " AND (T.IsArchived IS NULL OR
                            // T.IsArchived = 'false' )".
                            if (!asvm.IncludeArchived)
                            {
                                var prefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ListingTemplateTable);
                                sql += " AND (" + prefix + ".IsArchived IS NULL OR " + prefix + ".IsArchived = 'false' )";
                            }

                            mltvm.ShowListingTemplatesViewModelObj.ViewTitle = "Search results";
                            mltvm.ShowListingTemplatesViewModelObj.Initialize(sql, null, null, null, true);
                            break;
                        }
                        case ManageListingsViewModel mlivm:
                        {
                            if (!asvm.IncludeArchived)
                            {
                                var prefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ListingTable);
                                sql += " AND (" + prefix + ".IsArchived IS NULL OR " + prefix + ".IsArchived = 'false' )";
                            }

                            mlivm.ShowListingsViewModelObj.ViewTitle = "Search results";
                            mlivm.ShowListingsViewModelObj.Initialize(sql, null, null, true);
                            break;
                        }
                        case ManageSalesViewModel msvm:
                        {
                            if (!asvm.IncludeArchived)
                            {
                                var prefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.OrderTable);
                                sql += " AND (" + prefix + ".IsArchived IS NULL OR " + prefix + ".IsArchived = 'false' )";
                            }

                            msvm.ShowSalesViewModelObj.ViewTitle = "Search results";
                            msvm.ShowSalesViewModelObj.Initialize(sql, null, null, null);
                            break;
                        }
                        // Shopify products get no archived filter, so IncludeArchived has no
                        // effect for this owner.
                        case ManageShopifyProductsViewModel shopifyVm:
                        {
                            shopifyVm.ViewTitle = "Search results";
                            shopifyVm.Initialize(sql, null);
                            break;
                        }
                    }
                });
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // This view registers no names to remove; it only marks the event handled when
                // ViewHelper reports an unload.
                e.Handled = true;
            }
        }
    }
}
