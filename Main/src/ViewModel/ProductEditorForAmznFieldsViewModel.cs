/*
 * Gives an editor view a separate binding surface for the Amzn product fields, without holding any
 * product state of its own. Every property reads from and writes to the same-named property on the
 * wrapped ProductEditorViewModel, so edits made here and in the main editor land on one object.
 * None of the setters here raise a change notification themselves.
 */
namespace Main.ViewModel {
    public class ProductEditorForAmznFieldsViewModel : BaseViewModel {

        /// <summary>
        /// The only field: set once by the constructor and never replaced, so a null argument makes
        /// the first property access throw.
        /// </summary>
        ProductEditorViewModel _productEditorViewModelObj;

        /// <summary>
        /// SKU, ASIN and Mfg pass straight through, as does every property below; reading returns
        /// whatever the wrapped editor currently holds.
        /// </summary>
        public string SKU {
            get { return this._productEditorViewModelObj.SKU; }
            set { this._productEditorViewModelObj.SKU = value; }
        }

        public string ASIN {
            get { return this._productEditorViewModelObj.ASIN; }
            set { this._productEditorViewModelObj.ASIN = value; }
        }

        public string Mfg {
            get { return this._productEditorViewModelObj.Mfg; }
            set { this._productEditorViewModelObj.Mfg = value; }
        }


        /// <summary>
        /// The title and description are forwarded as-is, with no trimming or length check here.
        /// </summary>
        public string AmznTitle {
            get {
                return _productEditorViewModelObj.AmznTitle;
            }

            set {
                _productEditorViewModelObj.AmznTitle = value;
              
            }
        }

        public string AmznDescription {
            get {
                return _productEditorViewModelObj.AmznDescription;
            }

            set {
                _productEditorViewModelObj.AmznDescription = value;
              
            }
        }


        /// <summary>
        /// The five bullets map one-to-one to Bullet1 through Bullet5 on the wrapped editor; a
        /// bullet reads back as whatever that editor holds, which may be null.
        /// </summary>
        public string Bullet1 { 
            get {
                return _productEditorViewModelObj.Bullet1;
            }

            set {
                _productEditorViewModelObj.Bullet1 = value;
              
            }
        }
        public string Bullet2 {
            get {
                return _productEditorViewModelObj.Bullet2;
            }

            set {
                _productEditorViewModelObj.Bullet2 = value;
              
            }
        }
        public string Bullet3 {
            get {
                return _productEditorViewModelObj.Bullet3;
            }

            set {
                _productEditorViewModelObj.Bullet3 = value;
              
            }
        }
        public string Bullet4 {
            get {
                return _productEditorViewModelObj.Bullet4;
            }

            set {
                _productEditorViewModelObj.Bullet4 = value;
              
            }
        }
        public string Bullet5 {
            get {
                return _productEditorViewModelObj.Bullet5;
            }

            set {
                _productEditorViewModelObj.Bullet5 = value;
              
            }
        }

        /// <summary>
        /// Platinum1 to Platinum5 follow the same one-to-one forwarding as the bullets.
        /// </summary>
        public string Platinum1  {
            get {
                return _productEditorViewModelObj.Platinum1;
            }

            set {
                _productEditorViewModelObj.Platinum1 = value;
              
            }
        }
        public string Platinum2 {
            get {
                return _productEditorViewModelObj.Platinum2;
            }

            set {
                _productEditorViewModelObj.Platinum2 = value;
              
            }
        }
        public string Platinum3 {
            get {
                return _productEditorViewModelObj.Platinum3;
            }

            set {
                _productEditorViewModelObj.Platinum3 = value;
              
            }
        }
        public string Platinum4 {
            get {
                return _productEditorViewModelObj.Platinum4;
            }

            set {
                _productEditorViewModelObj.Platinum4 = value;
              
            }
        }
        public string Platinum5 {
            get {
                return _productEditorViewModelObj.Platinum5;
            }

            set {
                _productEditorViewModelObj.Platinum5 = value;
              
            }
        }

      

        /// <summary>
        /// Keyword1 to Keyword5 likewise forward to their numbered counterparts.
        /// </summary>
        public string Keyword1 {
            get {
                return _productEditorViewModelObj.Keyword1;
            }


            set {
                _productEditorViewModelObj.Keyword1 = value;
              
            }
        }
        public string Keyword2 {
            get {
                return _productEditorViewModelObj.Keyword2;
            }

            set {
                _productEditorViewModelObj.Keyword2 = value;
              
            }
        }
        public string Keyword3 {
            get {
                return _productEditorViewModelObj.Keyword3;
            }

            set {
                _productEditorViewModelObj.Keyword3 = value;
              
            }
        }
        public string Keyword4 {
            get {
                return _productEditorViewModelObj.Keyword4;
            }

            set {
                _productEditorViewModelObj.Keyword4 = value;
              
            }
        }
        public string Keyword5 {
            get {
                return _productEditorViewModelObj.Keyword5;
            }

            set {
                _productEditorViewModelObj.Keyword5 = value;
              
            }
        }

        /// <summary>
        /// A single string forwarded unchanged; no splitting, or joining with the numbered
        /// keywords, happens here.
        /// </summary>
        public string GenericKeywords {
            get {
                return _productEditorViewModelObj.GenericKeywords;
            }

            set {
                _productEditorViewModelObj.GenericKeywords = value;
              
            }
        }

        /// <summary>
        /// No owner is passed, so the base constructor is called implicitly without one, unlike the
        /// other view models, which take an owner.
        /// </summary>
        public ProductEditorForAmznFieldsViewModel(ProductEditorViewModel productEditorViewModelObj) {
            this._productEditorViewModelObj = productEditorViewModelObj;
        }
    }
}
