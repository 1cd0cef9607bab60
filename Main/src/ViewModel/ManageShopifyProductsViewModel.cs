using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    /// <summary>
    /// The Shopify products kept in the database: all of them when the screen opens, or those a
    /// search selects.
    /// </summary>
    public class ManageShopifyProductsViewModel : BaseViewModel
    {
        private DataView _products;

        public ManageShopifyProductsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Shopify Products";
            Initialize("SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProduct, null);
        }

        public DataView Products
        {
            get { return _products; }
            set { SetNotifyingProperty(() => Products, ref _products, value); }
        }

        /// <summary>
        /// Shows the products the query returns; its values @p1, @p2, ... are parameterValues in
        /// order.
        /// </summary>
        public void Initialize(string sql, List<object> parameterValues)
        {
            DbParameter[] parameters = null;
            if (parameterValues != null && parameterValues.Count > 0)
            {
                parameters = DbManager.GetDbParameters(parameterValues.Count);
                for (int i = 0; i < parameterValues.Count; i++)
                {
                    parameters[i].Value = parameterValues[i] ?? DBNull.Value;
                }
            }
            Products = DbManager.ExecuteSelectSQL(sql, parameters).AsDataView();
        }
    }
}
