/*
 * Holds eight on/off listing preferences, each backed by a Settings row under the SettingNameEnum
 * name of the same name. The constructor loads every value through ReadSetting into its field. The
 * bound properties then change only the fields. Nothing reaches the database until SaveCommand
 * runs Save, which writes all eight back as "True" or "False" strings and can then ask the owner
 * to close the screen.
 */
using System;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The listing screens' preferences: which optional parts of the listing editor are hidden and
    /// whether charity listings are enabled. Each preference is read from the Settings table when
    /// the view model is created and written back on Save.
    /// </summary>
    public class ManagePreferencesViewModel : BaseViewModel
    {
        #region fields

        /// <summary>
        /// Built on the first read of SaveCommand and reused after that.
        /// </summary>
        private RelayCommand _saveCommand;

        /// <summary>
        /// Each field mirrors the setting of the same name in SettingNameEnum and holds unsaved
        /// edits until Save writes them.
        /// </summary>
        private bool _hideSubTitle;
        private bool _hideUniqueIDs;
        private bool _hideSecondCategory;
        private bool _hideBestOffer;
        private bool _hideVariations;
        private bool _hideDimensions;
        private bool _hideWeight;
        private bool _enableCharityListings;

        #endregion fields

        #region Constructor

        public ManagePreferencesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Preferences";
            ViewTitle = "Preferences";

            // The fields are set directly rather than through the properties, so no change
            // notifications are raised while the view model is being built.
            _hideSubTitle = ReadSetting(SettingNameEnum.HideSubTitle);
            _hideUniqueIDs = ReadSetting(SettingNameEnum.HideUniqueIDs);
            _hideSecondCategory = ReadSetting(SettingNameEnum.HideSecondCategory);
            _hideBestOffer = ReadSetting(SettingNameEnum.HideBestOffer);
            _hideVariations = ReadSetting(SettingNameEnum.HideVariations);
            _hideDimensions = ReadSetting(SettingNameEnum.HideDimensions);
            _hideWeight = ReadSetting(SettingNameEnum.HideWeight);
            _enableCharityListings = ReadSetting(SettingNameEnum.EnableCharityListings);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Closes the screen after a successful save.
        /// </summary>
        public bool AutoCloseOnSave { get; set; }

        /// <summary>
        /// Like the seven properties after it, this changes only the field through
        /// SetNotifyingProperty; the database is untouched until Save.
        /// </summary>
        public bool HideSubTitle
        {
            get { return _hideSubTitle; }
            set { SetNotifyingProperty(() => HideSubTitle, ref _hideSubTitle, value); }
        }

        public bool HideUniqueIDs
        {
            get { return _hideUniqueIDs; }
            set { SetNotifyingProperty(() => HideUniqueIDs, ref _hideUniqueIDs, value); }
        }

        public bool HideSecondCategory
        {
            get { return _hideSecondCategory; }
            set { SetNotifyingProperty(() => HideSecondCategory, ref _hideSecondCategory, value); }
        }

        public bool HideBestOffer
        {
            get { return _hideBestOffer; }
            set { SetNotifyingProperty(() => HideBestOffer, ref _hideBestOffer, value); }
        }

        public bool HideVariations
        {
            get { return _hideVariations; }
            set { SetNotifyingProperty(() => HideVariations, ref _hideVariations, value); }
        }

        public bool HideDimensions
        {
            get { return _hideDimensions; }
            set { SetNotifyingProperty(() => HideDimensions, ref _hideDimensions, value); }
        }

        public bool HideWeight
        {
            get { return _hideWeight; }
            set { SetNotifyingProperty(() => HideWeight, ref _hideWeight, value); }
        }

        public bool EnableCharityListings
        {
            get { return _enableCharityListings; }
            set { SetNotifyingProperty(() => EnableCharityListings, ref _enableCharityListings, value); }
        }

        public RelayCommand SaveCommand
        {
            get
            {
                // Lazy creation keeps one command instance, so every binding that reads
                // SaveCommand shares it.
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(p => this.Save(), false);
                }

                return _saveCommand;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// A preference never saved reads as false.
        /// </summary>
        private static bool ReadSetting(SettingNameEnum settingName)
        {
            // Null, empty or whitespace values count as false without parsing. Otherwise
            // Convert.ToBoolean accepts only "True" or "False" in any letter case and throws
            // FormatException on anything else, such as "1" or "yes". For example, the "True"
            // stored by Save reads back as true.
            string value = DbManager.GetSettingValue(settingName);
            return !String.IsNullOrWhiteSpace(value) && Convert.ToBoolean(value);
        }

        private void Save()
        {
            // bool.ToString writes "True" or "False", the form ReadSetting parses back. All eight
            // preferences are written each time, one call apiece, whether changed or not.
            DbManager.SaveSettings(SettingNameEnum.HideSubTitle.ToString(), HideSubTitle.ToString());
            DbManager.SaveSettings(SettingNameEnum.HideUniqueIDs.ToString(), HideUniqueIDs.ToString());
            DbManager.SaveSettings(SettingNameEnum.HideSecondCategory.ToString(), HideSecondCategory.ToString());
            DbManager.SaveSettings(SettingNameEnum.HideBestOffer.ToString(), HideBestOffer.ToString());
            DbManager.SaveSettings(SettingNameEnum.HideVariations.ToString(), HideVariations.ToString());
            DbManager.SaveSettings(SettingNameEnum.HideDimensions.ToString(), HideDimensions.ToString());
            DbManager.SaveSettings(SettingNameEnum.HideWeight.ToString(), HideWeight.ToString());
            DbManager.SaveSettings(SettingNameEnum.EnableCharityListings.ToString(), EnableCharityListings.ToString());

            // The message is set before the close request, so it is in place whether or not the
            // screen stays open.
            Message = new InfoMessageType("Preferences saved.");
            if (AutoCloseOnSave)
            {
                OnRequestClose();
            }
        }

        #endregion Methods
    }
}
