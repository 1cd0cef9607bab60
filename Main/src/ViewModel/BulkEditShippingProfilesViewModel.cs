/*
 * Gives a list of shipping profiles one handling time. The constructor loads a profile editor for
 * the first profile only to offer its handling times. On save, each profile is loaded into an
 * editor of its own, and the handling time with the same ExtraInfo text is looked up among that
 * profile's own choices. That time is set and the editor's save command is run; a profile counts
 * as failed when no choice matches or the editor does not set CloseDialog. One summary message
 * reports the count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Gives the selected shipping profiles one handling time and saves each of them on the
    /// marketplace.
    /// </summary>
    public class BulkEditShippingProfilesViewModel : BaseViewModel
    {
        #region Fields
        private readonly List<DataRowView> _profiles;
        private DataView _availableHandlingTimes;
        private DataRowView _handlingTime;
        private RelayCommand _saveCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// profiles must hold at least one row, because profiles[0] is read here and indexing an
        /// empty list throws.
        /// </summary>
        public BulkEditShippingProfilesViewModel(List<DataRowView> profiles)
            : base(null)
        {
            Header = "Bulk Edit Shipping Profiles";
            _profiles = profiles;

            // The handling times offered are those of the first profile's site.
            AddShippingProfileViewModel asp = new AddShippingProfileViewModel(this);
            asp.Initialize(profiles[0], null);
            AvailableHandlingTimes = asp.DomesticShippingProfileViewModel.AvailableHandlingTimes;
        }
        #endregion

        #region Properties
        public DataView AvailableHandlingTimes
        {
            get { return _availableHandlingTimes; }
            private set { SetNotifyingProperty(() => AvailableHandlingTimes, ref _availableHandlingTimes, value); }
        }

        public DataRowView HandlingTime
        {
            get { return _handlingTime; }
            set { SetNotifyingProperty(() => HandlingTime, ref _handlingTime, value); }
        }
        #endregion

        #region Commands
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null) _saveCommand = new RelayCommand(p1 => Save(), false);
                return _saveCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each profile is read into a profile editor, given the handling time of the same value on
        /// its own site, and saved.
        /// </summary>
        private void Save()
        {
            if (HandlingTime == null)
            {
                Message = new ErrorMessageType("Please select a handling time");
                return;
            }

            // The chosen row's ExtraInfo text is what each profile's own handling times are
            // matched on, not the row itself, so profiles on other sites can take the same value.
            string dispatchTimeMax = HandlingTime["ExtraInfo"] as string;
            int numFailed = 0;
            foreach (DataRowView drv in _profiles)
            {
                AddShippingProfileViewModel asp = new AddShippingProfileViewModel(this);
                asp.Initialize(drv, null);

                DataRowView handlingTime = null;
                foreach (DataRowView drvHandlingTime in asp.DomesticShippingProfileViewModel.AvailableHandlingTimes)
                {
                    // The comparison ignores case under the current culture, and the first
                    // matching row wins.
                    if ((drvHandlingTime["ExtraInfo"] as string).Equals(dispatchTimeMax, StringComparison.CurrentCultureIgnoreCase))
                    {
                        handlingTime = drvHandlingTime;
                        break;
                    }
                }
                // A profile whose choices hold no handling time with this value is left unsaved
                // and counted as failed.
                if (handlingTime == null)
                {
                    numFailed++;
                    continue;
                }

                asp.DomesticShippingProfileViewModel.HandlingTime = handlingTime;
                asp.SaveCommand.Execute(null);
                // CloseDialog after Execute is read as the editor's sign of success. For example,
                // 5 profiles with one unmatched and one unsaved give "2 of 5 profiles could not be
                // updated."
                if (!asp.CloseDialog) numFailed++;
            }

            if (numFailed > 0)
                Message = new WarningMessageType(numFailed + " of " + _profiles.Count + " profiles could not be updated.");
            else
                Message = new InfoMessageType(_profiles.Count + " profiles successfully updated.");
        }
        #endregion
    }
}
