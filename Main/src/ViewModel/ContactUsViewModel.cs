/*
 * Sends a support message with the listed files attached through the configured SMTP server. Send
 * checks the subject, body, attachment paths and mail settings on the calling thread, then starts
 * a background worker whose DoWork builds and sends the mail. DoWork catches SMTP, format and I/O
 * failures and stores their text in _sendError, and RunWorkerCompleted reports the outcome and
 * allows sending again. _canSend, which the command's can-execute returns, is false while a send
 * is running, so only one send is in progress at a time.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Mail;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Sends a message, with any attached files, to customer support through the mail server
    /// configured in the SMTP settings. Sending runs on a background worker.
    /// </summary>
    public class ContactUsViewModel : BaseViewModel
    {
        #region Fields
        private RelayCommand _sendCommand;
        /// <summary>
        /// Cleared when a send starts and set again when the worker completes.
        /// </summary>
        private bool _canSend = true;
        private string _subject;
        private string _body;
        /// <summary>
        /// Text of a failure caught in DoWork; reset before each send and read in
        /// RunWorkerCompleted.
        /// </summary>
        private string _sendError;
        #endregion

        #region Constructor
        public ContactUsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Contact Us";
            // Starts empty so that the Split calls in Send and DoWork have a string to work on; an
            // empty string gives no files.
            Attachments = string.Empty;
        }
        #endregion

        #region Commands
        public RelayCommand SendCommand
        {
            get
            {
                if (_sendCommand == null)
                {
                    _sendCommand = new RelayCommand(p => Send(), p => _canSend, false);
                }
                return _sendCommand;
            }
        }
        #endregion

        #region Properties
        public string Subject
        {
            get { return _subject; }
            set { SetNotifyingProperty(() => Subject, ref _subject, value); }
        }

        public string Body
        {
            get { return _body; }
            set { SetNotifyingProperty(() => Body, ref _body, value); }
        }

        /// <summary>
        /// The paths of the files to attach, separated by ';'; set by the view.
        /// </summary>
        public string Attachments { get; set; }
        #endregion

        #region Methods
        private void Send()
        {
            if (string.IsNullOrWhiteSpace(Subject) || string.IsNullOrWhiteSpace(Body))
            {
                Message = new ErrorMessageType("Please enter a subject and a message.");
                return;
            }

            // For example, "a.txt;;b.pdf;" yields "a.txt" and "b.pdf": RemoveEmptyEntries drops
            // the empty pieces.
            foreach (string fileName in Attachments.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!File.Exists(fileName))
                {
                    Message = new ErrorMessageType("The attached file " + fileName + " does not exist.");
                    return;
                }
            }

            EmailConfigDOType emailConfig = BLManager.ReadEmailConfig();
            if (emailConfig == null)
            {
                Message = new ErrorMessageType("Please configure the SMTP settings before sending a message.");
                return;
            }
            // The sender is the main window's email address when it is set, else the SMTP user
            // name, as DoWork chooses; with both blank there is no sender.
            if (string.IsNullOrWhiteSpace(MainWindowViewModel.EmailAddress) && string.IsNullOrWhiteSpace(emailConfig.UserName))
            {
                Message = new ErrorMessageType("Please enter the user name of your mail account in the SMTP settings; it is the sender of the message.");
                return;
            }

            // Set before the worker starts so the command is disabled for the whole send;
            // RunWorkerCompleted enables it again.
            _canSend = false;
            _sendError = null;
            Message = new InfoMessageType("Sending your message. Please stand by...");
            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync();
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            EmailConfigDOType emailConfig = BLManager.ReadEmailConfig();
            string from = string.IsNullOrWhiteSpace(MainWindowViewModel.EmailAddress) ? emailConfig.UserName : MainWindowViewModel.EmailAddress;

            try
            {
                // MailMessage throws FormatException for a malformed sender or recipient address,
                // which the catch below turns into _sendError.
                using (MailMessage mailMessage = new MailMessage(from, MainWindowViewModel.WLSupportEmailID, Subject, Body))
                using (SmtpClient smtpClient = new SmtpClient(emailConfig.ServerName, Convert.ToInt32(emailConfig.Port)))
                {
                    foreach (string fileName in Attachments.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // A file removed after Send checked it makes Attachment throw an
                        // IOException, also caught below.
                        mailMessage.Attachments.Add(new Attachment(fileName));
                    }

                    smtpClient.EnableSsl = emailConfig.UseSSL;
                    // Without a user name no credentials are set, and the client sends without
                    // logging in.
                    if (!string.IsNullOrWhiteSpace(emailConfig.UserName))
                    {
                        smtpClient.Credentials = new NetworkCredential(emailConfig.UserName, emailConfig.Password);
                    }
                    smtpClient.Send(mailMessage);
                }
            }
            catch (Exception ex) when (ex is SmtpException || ex is FormatException || ex is IOException)
            {
                LogManagerType.LogError(LogManager, "Contact us: the message could not be sent: " + ex.Message);
                // Other exception types are not caught here and reach RunWorkerCompleted as
                // e.Error.
                _sendError = ex.Message;
            }
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);
            _canSend = true;

            // If DoWork threw an uncaught exception, e.Error is set while _sendError stays null,
            // so neither branch below shows a message.
            if (e.Error == null && _sendError == null)
            {
                Message = new InfoMessageType("Your message was sent. We will get back to you soon.");
            }
            else if (_sendError != null)
            {
                Message = new ErrorMessageType("Your message could not be sent: " + _sendError);
            }
        }
        #endregion
    }
}
