/*
 * Holds the clipboard export choices as two pairs of flags: format (XML or tab-delimited) and
 * header (with or without). Turning one flag of a pair on turns its partner off, so each pair acts
 * like a radio group, and the constructor starts with XML and a header.
 */
using Common;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    public class SendToClipboardViewModel : BaseViewModel
    {
        private bool _asXML = false;
        public bool AsXML
        {
            get { return _asXML; }
            set
            {
                SetNotifyingProperty(() => this.AsXML, ref _asXML, value);
                // Setting the partner to false does not call back here, because each setter reacts
                // only to true. Setting a flag to false leaves its partner as it is, so both flags
                // of a pair can be false.
                if (value == true)
                {
                    AsTabDelimited = false;
                }
            }
        }

        private bool _asTabDelimited = false;
        public bool AsTabDelimited
        {
            get { return _asTabDelimited; }
            set
            {
                SetNotifyingProperty(() => this.AsTabDelimited, ref _asTabDelimited, value);
                if (value == true)
                {
                    AsXML = false;
                }
            }
        }

        private bool _withHeader = false;
        public bool WithHeader
        {
            get { return _withHeader; }
            set
            {
                SetNotifyingProperty(() => this.WithHeader, ref _withHeader, value);
                if (value == true)
                {
                    WithoutHeader = false;
                }
            }
        }

        private bool _withoutHeader = false;
        public bool WithoutHeader
        {
            get { return _withoutHeader; }
            set
            {
                SetNotifyingProperty(() => this.WithoutHeader, ref _withoutHeader, value);
                if (value == true)
                {
                    WithHeader = false;
                }
            }
        }
        
        public SendToClipboardViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            // These two assignments switch off AsTabDelimited and WithoutHeader through the
            // pairing rule.
            AsXML = true;
            WithHeader = true;
        }
    }
}
