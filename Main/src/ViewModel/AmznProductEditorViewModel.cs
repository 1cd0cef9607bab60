using System;
using Common;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits the Amazon fields of one product (title, description, bullets, keywords, package
    /// size and weight, ASIN, UPC) and saves them to the product's Amazon record.
    /// </summary>
    public class AmznProductEditorViewModel : BaseViewModel
    {
        private AmznProductDO _amznProduct;

        public AmznProductEditorViewModel(BaseViewModel owner, AmznProductDO amznProduct)
            : base(owner)
        {
            Header = "Amazon Product";
            _amznProduct = amznProduct ?? new AmznProductDO();
        }

        public AmznProductDO AmznProduct
        {
            get { return _amznProduct; }
            set { SetNotifyingProperty(() => AmznProduct, ref _amznProduct, value); }
        }

        /// <summary>
        /// Inserts the product's Amazon record, or updates it when one exists for its ProductID.
        /// </summary>
        public bool Save()
        {
            bool saved = DbManager.SaveAmznProduct(AmznProduct);
            if (saved)
            {
                Message = new InfoMessageType("Amazon product saved.");
            }
            else
            {
                Message = new ErrorMessageType("The Amazon product could not be saved.");
            }
            return saved;
        }
    }
}
