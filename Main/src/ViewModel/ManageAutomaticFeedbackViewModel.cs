/*
 * Loads three settings into editable properties and writes them back when SaveCommand runs. The
 * feedback comments are stored as one string joined with the separator and shown as one comment
 * per line. The constructor splits the stored string and rejoins it with line breaks, and Save
 * reverses this after trimming and dropping blank lines. Save checks the subscription feature and
 * the separator before writing anything, then saves all three settings and asks the view to close.
 */
using System;
using System.Linq;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits the automatic feedback settings: whether feedback is left for buyers by itself,
    /// whether it waits for the buyer's positive feedback, and the comments it picks from. The
    /// comments are kept separated by ";|;", the form LeaveAutomaticFeedbackUseCaseHandler reads.
    /// </summary>
    public class ManageAutomaticFeedbackViewModel : BaseViewModel
    {
        /// <summary>
        /// A comment containing this sequence would split into two when read back, which is why
        /// Save rejects such comments.
        /// </summary>
        private const string CommentsSeparator = ";|;";

        #region Fields
        private RelayCommand _saveCommand;
        private bool _isAutomaticFeedbackEnabled;
        private bool _isAfterReceivingPositiveFeedback;
        private string _feedbackComments;
        #endregion

        #region Constructor
        public ManageAutomaticFeedbackViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Manage Automatic Feedback";

            IsAutomaticFeedbackEnabled = ReadBoolSetting(SettingNameEnum.AutomaticFeedback);
            IsAfterReceivingPositiveFeedback = ReadBoolSetting(SettingNameEnum.AutomaticFeedback_AfterReceivingPositiveFeedback);
            string comments = DbManager.GetSettingValue(SettingNameEnum.AutomaticFeedbackComments);
            // Empty pieces are dropped, so a stored 'Great buyer;|;;|;Thanks' shows as two lines.
            FeedbackComments = string.IsNullOrWhiteSpace(comments)
                ? string.Empty
                : string.Join(Environment.NewLine, comments.Split(new[] { CommentsSeparator }, StringSplitOptions.RemoveEmptyEntries));
        }
        #endregion

        #region Commands
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(p => Save(), false);
                }
                return _saveCommand;
            }
        }
        #endregion

        #region Properties
        public bool IsAutomaticFeedbackEnabled
        {
            get { return _isAutomaticFeedbackEnabled; }
            set { SetNotifyingProperty(() => IsAutomaticFeedbackEnabled, ref _isAutomaticFeedbackEnabled, value); }
        }

        /// <summary>
        /// True: feedback is left only once the buyer has left positive feedback.
        /// </summary>
        public bool IsAfterReceivingPositiveFeedback
        {
            get { return _isAfterReceivingPositiveFeedback; }
            set { SetNotifyingProperty(() => IsAfterReceivingPositiveFeedback, ref _isAfterReceivingPositiveFeedback, value); }
        }

        /// <summary>
        /// One comment a line.
        /// </summary>
        public string FeedbackComments
        {
            get { return _feedbackComments; }
            set { SetNotifyingProperty(() => FeedbackComments, ref _feedbackComments, value); }
        }
        #endregion

        #region Methods
        private bool ReadBoolSetting(SettingNameEnum settingName)
        {
            bool result;
            // A missing or unparsable value reads as false. bool.TryParse accepts the 'True' and
            // 'False' that Save writes through bool.ToString.
            return bool.TryParse(DbManager.GetSettingValue(settingName), out result) && result;
        }

        /// <summary>
        /// Automatic feedback is part of the feedback automation rules, which the subscription
        /// must include.
        /// </summary>
        private void Save()
        {
            // Nothing is written when the feature is not available; the user only gets the
            // message.
            if (!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ListingAndFeedbackAutomationRules))
            {
                Message = new ErrorMessageType("Your subscription level does not include feedback automation. Please upgrade your subscription before proceeding.");
                return;
            }

            // '\r\n' is listed before '\n', so a Windows line break splits once without leaving a
            // stray carriage return. Lines are trimmed and blank ones dropped: '  Thanks! \n\n
            // Fast pay \r\n' becomes 'Thanks!' and 'Fast pay', stored as 'Thanks!;|;Fast pay'. No
            // lines at all saves an empty string.
            string[] comments = (FeedbackComments ?? string.Empty)
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Trim())
                .Where(c => c.Length > 0)
                .ToArray();
            if (comments.Any(c => c.Contains(CommentsSeparator)))
            {
                Message = new ErrorMessageType("The comments may not contain '" + CommentsSeparator + "'.");
                return;
            }

            // The flags are stored through bool.ToString, in the form ReadBoolSetting parses back.
            DbManager.SaveSettings(SettingNameEnum.AutomaticFeedback.ToString(), IsAutomaticFeedbackEnabled.ToString());
            DbManager.SaveSettings(SettingNameEnum.AutomaticFeedback_AfterReceivingPositiveFeedback.ToString(), IsAfterReceivingPositiveFeedback.ToString());
            DbManager.SaveSettings(SettingNameEnum.AutomaticFeedbackComments.ToString(), string.Join(CommentsSeparator, comments));

            Message = new InfoMessageType("Automatic feedback settings saved.");
            // The close request follows the save, so the window closes only after the settings are
            // written.
            OnRequestClose();
        }
        #endregion
    }
}
