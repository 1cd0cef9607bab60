using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits a description's HTML in its own dialog. The caller reads HTMLContent back only when
    /// ContentUpdated is set, which happens when the user saves; closing otherwise keeps the
    /// caller's text.
    /// </summary>
    public class DescriptionBuilderViewModel : BaseViewModel
    {
        #region Properties

        private string _htmlContent = null;
        public string HTMLContent
        {
            get
            {
                return _htmlContent;
            }
            set
            {
                SetNotifyingProperty(() => HTMLContent, ref _htmlContent, value);
            }
        }

        private bool _contentUpdated = false;
        public bool ContentUpdated
        {
            get
            {
                return _contentUpdated;
            }
            private set
            {
                SetNotifyingProperty(() => ContentUpdated, ref _contentUpdated, value);
            }
        }

        private bool _isSaveAllowed = false;
        /// <summary>
        /// When false the builder only shows the HTML and the save command is disabled.
        /// </summary>
        public bool IsSaveAllowed
        {
            get
            {
                return _isSaveAllowed;
            }
            private set
            {
                SetNotifyingProperty(() => IsSaveAllowed, ref _isSaveAllowed, value);
            }
        }

        private RelayCommand _saveCommand = null;
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(param => this.Save(), param => this.IsSaveAllowed, false);
                }
                return _saveCommand;
            }
        }

        #endregion

        #region Constructor

        public DescriptionBuilderViewModel(string htmlContent, bool isSaveAllowed)
        {
            this.Header = "Description Builder";
            this.ViewTitle = "Description Builder";
            this.HTMLContent = htmlContent;
            this.IsSaveAllowed = isSaveAllowed;
        }

        #endregion

        private void Save()
        {
            this.ContentUpdated = true;
            OnRequestClose();
        }
    }
}
