/*
 * Shows one consignor row as editable properties and saves them back to the Consignors table.
 * Initialize fills every property from a row, or clears them all and the ID for a new consignor.
 * SaveCommand runs SaveConsignor, which checks the name and fetches the stored row by ID, or
 * builds a new one when none is found. It copies the trimmed fields in, with blank ones as NULL,
 * and saves. After that it keeps the new ID, announces the change on the EventBus and closes
 * unless HideCloseButton is set.
 */
using System;
using System.Data;
using Common;
using Main.DatabaseManager;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits one consignor (name, address, contacts and notes), or a new one when none is given.
    /// Saving tells the other screens that the consignors changed.
    /// </summary>
    public class ConsignorEditorViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Null until a stored consignor is loaded or a new one is saved; it picks the row
        /// SaveConsignor updates.
        /// </summary>
        private long? _consignorID;
        private string _consignorName;
        private string _addressLine1;
        private string _addressLine2;
        private string _addressLine3;
        private string _city;
        private string _state;
        private string _zipCode;
        private string _country;
        private string _tel01;
        private string _tel02;
        private string _email01;
        private string _email02;
        private string _webPage;
        private string _notes;
        private RelayCommand _saveCommand;
        #endregion

        #region Constructor
        public ConsignorEditorViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Consignor Editor";
            ViewTitle = "Consignor Editor";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set when the editor is part of another screen: saving then keeps it open.
        /// </summary>
        public bool HideCloseButton { get; set; }

        public RelayCommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(p => SaveConsignor())); }
        }

        public string ConsignorName
        {
            get { return _consignorName; }
            set { SetNotifyingProperty(() => ConsignorName, ref _consignorName, value); }
        }

        public string AddressLine1
        {
            get { return _addressLine1; }
            set { SetNotifyingProperty(() => AddressLine1, ref _addressLine1, value); }
        }

        public string AddressLine2
        {
            get { return _addressLine2; }
            set { SetNotifyingProperty(() => AddressLine2, ref _addressLine2, value); }
        }

        public string AddressLine3
        {
            get { return _addressLine3; }
            set { SetNotifyingProperty(() => AddressLine3, ref _addressLine3, value); }
        }

        public string City
        {
            get { return _city; }
            set { SetNotifyingProperty(() => City, ref _city, value); }
        }

        public string State
        {
            get { return _state; }
            set { SetNotifyingProperty(() => State, ref _state, value); }
        }

        public string ZipCode
        {
            get { return _zipCode; }
            set { SetNotifyingProperty(() => ZipCode, ref _zipCode, value); }
        }

        public string Country
        {
            get { return _country; }
            set { SetNotifyingProperty(() => Country, ref _country, value); }
        }

        public string Tel01
        {
            get { return _tel01; }
            set { SetNotifyingProperty(() => Tel01, ref _tel01, value); }
        }

        public string Tel02
        {
            get { return _tel02; }
            set { SetNotifyingProperty(() => Tel02, ref _tel02, value); }
        }

        public string Email01
        {
            get { return _email01; }
            set { SetNotifyingProperty(() => Email01, ref _email01, value); }
        }

        public string Email02
        {
            get { return _email02; }
            set { SetNotifyingProperty(() => Email02, ref _email02, value); }
        }

        public string WebPage
        {
            get { return _webPage; }
            set { SetNotifyingProperty(() => WebPage, ref _webPage, value); }
        }

        public string Notes
        {
            get { return _notes; }
            set { SetNotifyingProperty(() => Notes, ref _notes, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the consignor of the row; a null row starts a new consignor.
        /// </summary>
        internal void Initialize(DataRow drConsignor)
        {
            // Convert.ToInt64 accepts whichever integer type the column holds. A null row clears
            // the ID, so the next save inserts.
            _consignorID = drConsignor == null ? (long?)null : Convert.ToInt64(drConsignor["ConsignorID"]);
            // Every field goes through its property so the view is notified. A column holding
            // DBNull becomes null through 'as string'.
            ConsignorName = drConsignor == null ? null : drConsignor["ConsignorName"] as string;
            AddressLine1 = drConsignor == null ? null : drConsignor["AddressLine1"] as string;
            AddressLine2 = drConsignor == null ? null : drConsignor["AddressLine2"] as string;
            AddressLine3 = drConsignor == null ? null : drConsignor["AddressLine3"] as string;
            City = drConsignor == null ? null : drConsignor["City"] as string;
            State = drConsignor == null ? null : drConsignor["State"] as string;
            ZipCode = drConsignor == null ? null : drConsignor["ZipCode"] as string;
            Country = drConsignor == null ? null : drConsignor["Country"] as string;
            Tel01 = drConsignor == null ? null : drConsignor["Tel01"] as string;
            Tel02 = drConsignor == null ? null : drConsignor["Tel02"] as string;
            Email01 = drConsignor == null ? null : drConsignor["Email01"] as string;
            Email02 = drConsignor == null ? null : drConsignor["Email02"] as string;
            WebPage = drConsignor == null ? null : drConsignor["WebPage"] as string;
            Notes = drConsignor == null ? null : drConsignor["Notes"] as string;
            // Clears any message left from an earlier consignor shown in the same editor.
            Message = null;
        }

        private void SaveConsignor()
        {
            if (string.IsNullOrWhiteSpace(ConsignorName))
            {
                Message = new ErrorMessageType("Consignor name must be entered.");
                return;
            }

            // Without an ID, -1 is looked up. Whether a row is added depends only on what the
            // lookup returns, so a loaded ID whose row is no longer found is saved as a new
            // consignor.
            DataTable dtConsignor = DbManager.GetConsignorByID(_consignorID ?? -1, null, null);
            bool addRow = dtConsignor.Rows.Count == 0;
            DataRow drConsignor = addRow ? dtConsignor.NewRow() : dtConsignor.Rows[0];

            // The name was checked as not blank above, so Trim cannot meet null here. Unlike the
            // other fields, the name is never stored as NULL.
            drConsignor["ConsignorName"] = ConsignorName.Trim();
            SetValue(drConsignor, "AddressLine1", AddressLine1);
            SetValue(drConsignor, "AddressLine2", AddressLine2);
            SetValue(drConsignor, "AddressLine3", AddressLine3);
            SetValue(drConsignor, "City", City);
            SetValue(drConsignor, "State", State);
            SetValue(drConsignor, "ZipCode", ZipCode);
            SetValue(drConsignor, "Country", Country);
            SetValue(drConsignor, "Tel01", Tel01);
            SetValue(drConsignor, "Tel02", Tel02);
            SetValue(drConsignor, "Email01", Email01);
            SetValue(drConsignor, "Email02", Email02);
            SetValue(drConsignor, "WebPage", WebPage);
            SetValue(drConsignor, "Notes", Notes);

            bool saved;
            if (addRow)
            {
                dtConsignor.Rows.Add(drConsignor);
                // Only an insert names "ConsignorID". The row's ConsignorID is read back once the
                // save succeeds.
                saved = DbManager.SaveChanges(dtConsignor, TableNamesEnum.Consignors.ToString(), null, null, "ConsignorID");
            }
            else
            {
                saved = DbManager.SaveChanges(dtConsignor, TableNamesEnum.Consignors.ToString(), null, null);
            }
            if (!saved)
            {
                Message = new ErrorMessageType("The consignor could not be saved.");
                return;
            }
            // Keeping the new ID means a second save from the same editor finds the row and
            // updates it instead of adding another consignor.
            if (drConsignor["ConsignorID"] != DBNull.Value)
            {
                _consignorID = Convert.ToInt64(drConsignor["ConsignorID"]);
            }

            Message = new InfoMessageType("Consignor saved.");
            // Other screens receive the saved row itself, carrying its ID when one was set.
            EventBus<ConsignorChangedEventObj>.Instance.SendMessage(this, new ConsignorChangedEventObj(drConsignor));
            if (!HideCloseButton)
            {
                OnRequestClose(true);
            }
        }

        /// <summary>
        /// Blank text is stored as NULL.
        /// </summary>
        private static void SetValue(DataRow dr, string columnName, string value)
        {
            // For example, "  Leeds " is stored as "Leeds", and "" or "   " as DBNull.Value, so
            // these columns never get blank text from this editor.
            dr[columnName] = string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value.Trim();
        }
        #endregion
    }
}
