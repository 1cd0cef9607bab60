/*
 * Sets up the picture search screen with five query fields. Four are on the Pictures table and one
 * is on ProductPictures, for finding a product's pictures. The advanced-search link and
 * site/seller scoping are hidden. The view model acts as its own comparer, so the list is sorted
 * by display title before it is assigned.
 */
using System;

using System.Collections.Generic;
using Common;
using Main.DataObject;
using DatabaseManager = Main.DatabaseManager;

namespace Main.ViewModel {
    public class PicturesQueryViewModel : SearchViewModel, IComparer<QueryFieldDO> {

        public PicturesQueryViewModel(BaseViewModel owner) : base(owner) {

            this.ShowAdvancedSearchLink = false;
            this.SearchWithinSelectedSiteAndSellerVisible = false;

            this.AvailableQueryFields = BuildQueryFields();
        }

        private List<QueryFieldDO> BuildQueryFields() {
            List<QueryFieldDO> retList = new List<QueryFieldDO>();

            retList.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Pictures, "PictureID", "Picture ID", DataTypeEnum.Number, null));
            retList.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Pictures, "Title", "Title", DataTypeEnum.String, null));
            retList.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Pictures, "LocalComputerName", "Local Computer Name", DataTypeEnum.String, null));
            retList.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Pictures, "LocalPath", "Local Path", DataTypeEnum.String, null));
            
            retList.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.ProductPictures, "ProductID", "All pictures for Product ID of product", DataTypeEnum.Number, null));

            retList.Sort(this);
            return retList;
        }

        /// <summary>
        /// Culture-sensitive comparison of Title; a null Title on x throws.
        /// </summary>
        public int Compare(QueryFieldDO x, QueryFieldDO y) {
            return x.Title.CompareTo(y.Title);
        }
    }


}
