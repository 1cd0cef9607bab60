/*
 * Holds one listing's status for display. Initialize copies the columns of a listing DataRow into
 * read-only properties, and each property raises a change notification only when its value
 * actually changes. ShowListingDetails is computed from ListingID, so the ListingID setter
 * announces both. ViewItemCommand hands ViewItemURL to the operating system to open. Until
 * Initialize receives a row, every property keeps its default and ShowListingDetails reports
 * Collapsed.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class DisplayListingStatusViewModel : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Created on the first read of ViewItemCommand and reused afterwards, so every binding
        /// sees the same command instance.
        /// </summary>
        private RelayCommand _viewItemCommand;
        private Int64 _listingID;
        private string _itemID;
        private Nullable<DateTime> _startTime;
        private Nullable<DateTime> _endTime;
        private Nullable<Boolean> _hasPublicMessages;
        private Nullable<Boolean> _hasUnAnsweredQuestions;
        private string _relistedItemID;
        private string _viewItemURL;
        private Nullable<Boolean> _adminEnded;
        private Nullable<Int32> _bidCount;
        private string _listingStatus;
        private Nullable<Boolean> _reserveMet;
        private Nullable<Boolean> _secondChanceEligible;

        #endregion

        #region Public Properties

        public RelayCommand ViewItemCommand
        {
            get
            {
                if (_viewItemCommand == null)
                {
                    // The first lambda ignores the command parameter and runs ViewItem; the second
                    // decides whether the command is enabled.
                    _viewItemCommand = new RelayCommand(p1 => ViewItem(), p2 => CanViewItem());
                }
                return _viewItemCommand;
            }
        }

        public string ShowListingDetails
        {
            get
            {
                // Returned as the name of a Visibility value, "Visible" or "Collapsed", for a
                // binding to convert. A ListingID of 0 or less, including the unset default, hides
                // the details.
                if (ListingID > 0) return Visibility.Visible.ToString(); else return Visibility.Collapsed.ToString();
            }
        }

        public Int64 ListingID
        {
            get
            {
                return _listingID;
            }
            // The setter is private, so only Initialize changes the value.
            private set
            {
                if (_listingID != value)
                {
                    _listingID = value;
                    OnPropertyChanged("ListingID");
                    // ShowListingDetails has no backing field and is derived from ListingID, so it
                    // must be announced again whenever ListingID changes.
                    OnPropertyChanged("ShowListingDetails");
                }
            }
        }

        public string ItemID
        {
            get
            {
                return _itemID;
            }
            private set
            {
                if (_itemID != value)
                {
                    _itemID = value;
                    OnPropertyChanged("ItemID");
                }
            }
        }

        public Nullable<DateTime> StartTime
        {
            get
            {
                return _startTime;
            }
            private set
            {
                if (_startTime != value)
                {
                    _startTime = value;
                    OnPropertyChanged("StartTime");
                }
            }
        }

        public Nullable<DateTime> EndTime
        {
            get
            {
                return _endTime;
            }
            private set
            {
                if (_endTime != value)
                {
                    _endTime = value;
                    OnPropertyChanged("EndTime");
                }
            }
        }

        public Nullable<Boolean> HasPublicMessages
        {
            get
            {
                return _hasPublicMessages;
            }
            private set
            {
                if (_hasPublicMessages != value)
                {
                    _hasPublicMessages = value;
                    OnPropertyChanged("HasPublicMessages");
                }
            }
        }

        public Nullable<Boolean> HasUnAnsweredQuestions
        {
            get
            {
                return _hasUnAnsweredQuestions;
            }
            private set
            {
                if (_hasUnAnsweredQuestions != value)
                {
                    _hasUnAnsweredQuestions = value;
                    OnPropertyChanged("HasUnAnsweredQuestions");
                }
            }
        }

        public string RelistedItemID
        {
            get
            {
                return _relistedItemID;
            }
            private set
            {
                if (_relistedItemID != value)
                {
                    _relistedItemID = value;
                    OnPropertyChanged("RelistedItemID");
                }
            }
        }

        public string ViewItemURL
        {
            get
            {
                return _viewItemURL;
            }
            private set
            {
                if (_viewItemURL != value)
                {
                    _viewItemURL = value;
                    OnPropertyChanged("ViewItemURL");
                }
            }
        }

        public Nullable<Boolean> AdminEnded
        {
            get
            {
                return _adminEnded;
            }
            private set
            {
                if (_adminEnded != value)
                {
                    _adminEnded = value;
                    OnPropertyChanged("AdminEnded");
                }
            }
        }

        public Nullable<Int32> BidCount
        {
            get
            {
                return _bidCount;
            }
            private set
            {
                if (_bidCount != value)
                {
                    _bidCount = value;
                    OnPropertyChanged("BidCount");
                }
            }
        }

        public string ListingStatus
        {
            get
            {
                return _listingStatus;
            }
            private set
            {
                if (_listingStatus != value)
                {
                    _listingStatus = value;
                    OnPropertyChanged("ListingStatus");
                }
            }
        }

        public Nullable<Boolean> ReserveMet
        {
            get
            {
                return _reserveMet;
            }
            private set
            {
                if (_reserveMet != value)
                {
                    _reserveMet = value;
                    OnPropertyChanged("ReserveMet");
                }
            }
        }

        public Nullable<Boolean> SecondChanceEligible
        {
            get
            {
                return _secondChanceEligible;
            }
            private set
            {
                if (_secondChanceEligible != value)
                {
                    _secondChanceEligible = value;
                    OnPropertyChanged("SecondChanceEligible");
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayListingStatusViewModel(BaseViewModel owner)
            : base(owner)
        {
            // Sets the title text inherited from BaseViewModel.
            Header = "Display Listing Status";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null row leaves every property untouched, so calling Initialize() with no argument
        /// does nothing.
        /// </summary>
        public void Initialize(DataRow drListing = null)
        {
            if (drListing == null)
            {
                return;
            }
            
            // The "ListingID" column must hold an Int64. With DBNull, the as-cast yields null and
            // the explicit conversion to Int64 then throws InvalidOperationException.
            ListingID = (Int64)(drListing["ListingID"] as Nullable<Int64>);
            ItemID = drListing["eBayItemID"] as string;
            // These four columns are assigned only when they hold a value. A DBNull here keeps
            // whatever the property held before instead of clearing it.
            if ((drListing["StartTime"] as Nullable<DateTime>).HasValue) StartTime = (Nullable<DateTime>)drListing["StartTime"];
            if ((drListing["EndTime"] as Nullable<DateTime>).HasValue) EndTime = (Nullable<DateTime>)drListing["EndTime"];
            if ((drListing["HasPublicMessages"] as Nullable<Boolean>).HasValue) HasPublicMessages = (Nullable<Boolean>)drListing["HasPublicMessages"];
            if ((drListing["HasUnAnsweredQuestions"] as Nullable<Boolean>).HasValue) HasUnAnsweredQuestions = (Nullable<Boolean>)drListing["HasUnAnsweredQuestions"];
            // The remaining columns are assigned unconditionally. The as-casts turn DBNull, or a
            // value of another type, into null, which clears the property and notifies if it held
            // something.
            RelistedItemID = drListing["RelistedItemID"] as string;
            ViewItemURL = drListing["ViewItemURL"] as string;
            AdminEnded = drListing["AdminEnded"] as Nullable<Boolean>;
            BidCount = drListing["BidCount"] as Nullable<Int32>;
            ListingStatus = drListing["ListingStatus"] as string;
            ReserveMet = drListing["ReserveMet"] as Nullable<Boolean>;
            SecondChanceEligible = drListing["SecondChanceEligible"] as Nullable<Boolean>;
        }

        #endregion

        #region Relay Command

        /// <summary>
        /// Always true, so the view-item command is enabled even when ViewItemURL is null.
        /// </summary>
        private bool CanViewItem()
        {
            return true;
        }

        /// <summary>
        /// Passes ViewItemURL to Process.Start, which asks the shell to open it. Any exception,
        /// such as the one raised for a null URL, is caught and discarded, so a launch that fails
        /// shows nothing to the user.
        /// </summary>
        private void ViewItem()
        {
            try
            {
                Process.Start(ViewItemURL);
            }
            catch (Exception)
            { }
        }

        #endregion
    }
}
