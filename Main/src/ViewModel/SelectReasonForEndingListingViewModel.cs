using System;
using System.Collections.Generic;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// Lets the user pick the reason eBay is given for ending the selected listings.
    /// </summary>
    public class SelectReasonForEndingListingViewModel : BaseViewModel
    {
        #region Properties

        private List<EndReasonCodeType> _availableReasons;
        /// <summary>
        /// Every reason eBay accepts for ending a listing early.
        /// </summary>
        public List<EndReasonCodeType> AvailableReasons
        {
            get
            {
                return _availableReasons;
            }
            private set
            {
                SetNotifyingProperty(() => AvailableReasons, ref _availableReasons, value);
            }
        }

        private EndReasonCodeType _selectedReason = EndReasonCodeType.NotAvailable;
        public EndReasonCodeType SelectedReason
        {
            get
            {
                return _selectedReason;
            }
            set
            {
                SetNotifyingProperty(() => SelectedReason, ref _selectedReason, value);
            }
        }

        #endregion

        #region Constructor

        public SelectReasonForEndingListingViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Reason for ending listings";
            this.ViewTitle = "Select the reason for ending the selected listings";
            List<EndReasonCodeType> reasons = new List<EndReasonCodeType>();
            foreach (EndReasonCodeType reason in Enum.GetValues(typeof(EndReasonCodeType)))
            {
                // CustomCode is reserved by eBay and is not a reason a seller can give.
                if (reason != EndReasonCodeType.CustomCode)
                {
                    reasons.Add(reason);
                }
            }
            this.AvailableReasons = reasons;
        }

        #endregion

        #region Methods

        internal EndReasonCodeType GetSelectedReason()
        {
            return SelectedReason;
        }

        #endregion
    }
}
