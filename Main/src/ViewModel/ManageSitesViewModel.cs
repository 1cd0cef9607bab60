/*
 * Lets the user choose which marketplace sites are configured, holding one boolean flag per
 * SiteCodeType value. The constructor reads the configured site names from the shared database
 * manager, keeps that list as a snapshot, and sets the matching flag for each name. Save turns the
 * set flags back into a comma-separated setting, stores it, and broadcasts a sites-changed event.
 * In first-time setup mode it then removes the view model. Otherwise it compares the re-read site
 * list with the snapshot, runs the refresh use-case handlers for any newly added sites, and
 * closes. Closing this view during first-time setup also shuts down the main window view model.
 */
using Common;
using eBayAPIManager.ebaySvc;
using Main.UseCaseHandlers;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Main.ViewModel
{
    public class ManageSitesViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Created on first read and reused afterwards. It ignores the command parameter and passes
        /// the view model itself to Save as the progress handler, so progress from the refresh
        /// handlers is reported back through this instance.
        /// </summary>
        private Main.Helper.RelayCommand _saveSitesCommand = null;
        public Main.Helper.RelayCommand SaveSitesCommand
        {
            get
            {
                if (this._saveSitesCommand == null)
                {
                    this._saveSitesCommand = new Main.Helper.RelayCommand(param => this.Save(this));
                }

                return this._saveSitesCommand;
            }
        }

        /// <summary>
        /// Each flag stands for one SiteCodeType member, and SelectSite and Save map between them
        /// branch by branch. A new site therefore needs a new flag plus a branch in both methods.
        /// The order of the checks in Save fixes the order of names in the stored setting.
        /// </summary>
        public bool IsSelected_Australia { get; set; }
        public bool IsSelected_Austria { get; set; }
        public bool IsSelected_BelgiumDutch { get; set; }
        public bool IsSelected_BelgiumFrench { get; set; }
        public bool IsSelected_Canada { get; set; }
        public bool IsSelected_CanadaFrench { get; set; }
        public bool IsSelected_eBayMotors { get; set; }
        public bool IsSelected_France { get; set; }
        public bool IsSelected_Germany { get; set; }
        public bool IsSelected_HongKong { get; set; }
        public bool IsSelected_India { get; set; }
        public bool IsSelected_Ireland { get; set; }
        public bool IsSelected_Italy { get; set; }
        public bool IsSelected_Malaysia { get; set; }
        public bool IsSelected_Netherlands { get; set; }
        public bool IsSelected_Philippines { get; set; }
        public bool IsSelected_Poland { get; set; }
        public bool IsSelected_Singapore { get; set; }
        public bool IsSelected_Spain { get; set; }
        public bool IsSelected_Switzerland { get; set; }
        public bool IsSelected_UK { get; set; }
        public bool IsSelected_US { get; set; }

        /// <summary>
        /// Site names that were configured when this view model was built. Save compares the
        /// freshly saved list against this snapshot to decide which sites are new. Nothing
        /// reassigns it after construction.
        /// </summary>
        private string[] existingSelectedSites;

        #endregion Properties

        #region Constructors

        public ManageSitesViewModel(BaseViewModel owner = null) : base(owner)
        {
            this.Header = "Manage eBay Sites";

            // Any flag whose site is not in the returned list keeps its default of false, so the
            // checkboxes start out mirroring the stored configuration.
            this.existingSelectedSites = BaseViewModel.DbManager.GetSitesConfigured(false);

            foreach (String existingSelectedSite in this.existingSelectedSites)
            {
                this.SelectSite(existingSelectedSite);
            }
        }

        #endregion Constructors

        #region Privates

        /// <summary>
        /// Compares the name with each member's ToString text using ordinary case-sensitive string
        /// equality. For example, "Belgium_Dutch" sets IsSelected_BelgiumDutch. A name that matches
        /// no branch changes nothing, and the method only ever sets flags to true and never clears
        /// them.
        /// </summary>
        internal void SelectSite(String selectedSite)
        {
            if (selectedSite == SiteCodeType.Australia.ToString())
            {
                this.IsSelected_Australia = true;
            }
            else if (selectedSite == SiteCodeType.Austria.ToString())
            {
                this.IsSelected_Austria = true;
            }
            else if (selectedSite == SiteCodeType.Belgium_Dutch.ToString())
            {
                this.IsSelected_BelgiumDutch = true;
            }
            else if (selectedSite == SiteCodeType.Belgium_French.ToString())
            {
                this.IsSelected_BelgiumFrench = true;
            }
            else if (selectedSite == SiteCodeType.Canada.ToString())
            {
                this.IsSelected_Canada = true;
            }
            else if (selectedSite == SiteCodeType.CanadaFrench.ToString())
            {
                this.IsSelected_CanadaFrench = true;
            }
            else if (selectedSite == SiteCodeType.eBayMotors.ToString())
            {
                this.IsSelected_eBayMotors = true;
            }
            else if (selectedSite == SiteCodeType.France.ToString())
            {
                this.IsSelected_France = true;
            }
            else if (selectedSite == SiteCodeType.Germany.ToString())
            {
                this.IsSelected_Germany = true;
            }
            else if (selectedSite == SiteCodeType.HongKong.ToString())
            {
                this.IsSelected_HongKong = true;
            }
            else if (selectedSite == SiteCodeType.India.ToString())
            {
                this.IsSelected_India = true;
            }
            else if (selectedSite == SiteCodeType.Ireland.ToString())
            {
                this.IsSelected_Ireland = true;
            }
            else if (selectedSite == SiteCodeType.Italy.ToString())
            {
                this.IsSelected_Italy = true;
            }
            else if (selectedSite == SiteCodeType.Malaysia.ToString())
            {
                this.IsSelected_Malaysia = true;
            }
            else if (selectedSite == SiteCodeType.Netherlands.ToString())
            {
                this.IsSelected_Netherlands = true;
            }
            else if (selectedSite == SiteCodeType.Philippines.ToString())
            {
                this.IsSelected_Philippines = true;
            }
            else if (selectedSite == SiteCodeType.Poland.ToString())
            {
                this.IsSelected_Poland = true;
            }
            else if (selectedSite == SiteCodeType.Singapore.ToString())
            {
                this.IsSelected_Singapore = true;
            }
            else if (selectedSite == SiteCodeType.Spain.ToString())
            {
                this.IsSelected_Spain = true;
            }
            else if (selectedSite == SiteCodeType.Switzerland.ToString())
            {
                this.IsSelected_Switzerland = true;
            }
            else if (selectedSite == SiteCodeType.UK.ToString())
            {
                this.IsSelected_UK = true;
            }
            else if (selectedSite == SiteCodeType.US.ToString())
            {
                this.IsSelected_US = true;
            }
        }

        /// <summary>
        /// A null handler is replaced with this view model, so the refresh handlers further down
        /// always receive a handler. Nothing is written when no site is selected. After a failed
        /// save, only the error message is set.
        /// </summary>
        internal void Save(IProgressMessageHandler progressMessageHandler)
        {
            if (progressMessageHandler == null)
            {
                progressMessageHandler = this;
            }

            // Each selected site adds its name followed by a comma, in the fixed order of the
            // checks below. For example, Germany and US selected gives "Germany,US," at this
            // stage.
            String selectedSites = String.Empty;
            if (this.IsSelected_Australia)
            {
                selectedSites = selectedSites + SiteCodeType.Australia.ToString() + ",";
            }
            if (this.IsSelected_Austria)
            {
                selectedSites = selectedSites + SiteCodeType.Austria.ToString() + ",";
            }
            if (this.IsSelected_BelgiumDutch)
            {
                selectedSites = selectedSites + SiteCodeType.Belgium_Dutch.ToString() + ",";
            }
            if (this.IsSelected_BelgiumFrench)
            {
                selectedSites = selectedSites + SiteCodeType.Belgium_French.ToString() + ",";
            }
            if (this.IsSelected_Canada)
            {
                selectedSites = selectedSites + SiteCodeType.Canada.ToString() + ",";
            }
            if (this.IsSelected_CanadaFrench)
            {
                selectedSites = selectedSites + SiteCodeType.CanadaFrench.ToString() + ",";
            }
            if (this.IsSelected_eBayMotors)
            {
                selectedSites = selectedSites + SiteCodeType.eBayMotors.ToString() + ",";
            }
            if (this.IsSelected_France)
            {
                selectedSites = selectedSites + SiteCodeType.France.ToString() + ",";
            }
            if (this.IsSelected_Germany)
            {
                selectedSites = selectedSites + SiteCodeType.Germany.ToString() + ",";
            }
            if (this.IsSelected_HongKong)
            {
                selectedSites = selectedSites + SiteCodeType.HongKong.ToString() + ",";
            }
            if (this.IsSelected_India)
            {
                selectedSites = selectedSites + SiteCodeType.India.ToString() + ",";
            }
            if (this.IsSelected_Ireland)
            {
                selectedSites = selectedSites + SiteCodeType.Ireland.ToString() + ",";
            }
            if (this.IsSelected_Italy)
            {
                selectedSites = selectedSites + SiteCodeType.Italy.ToString() + ",";
            }
            if (this.IsSelected_Malaysia)
            {
                selectedSites = selectedSites + SiteCodeType.Malaysia.ToString() + ",";
            }
            if (this.IsSelected_Netherlands)
            {
                selectedSites = selectedSites + SiteCodeType.Netherlands.ToString() + ",";
            }
            if (this.IsSelected_Philippines)
            {
                selectedSites = selectedSites + SiteCodeType.Philippines.ToString() + ",";
            }
            if (this.IsSelected_Poland)
            {
                selectedSites = selectedSites + SiteCodeType.Poland.ToString() + ",";
            }
            if (this.IsSelected_Singapore)
            {
                selectedSites = selectedSites + SiteCodeType.Singapore.ToString() + ",";
            }
            if (this.IsSelected_Spain)
            {
                selectedSites = selectedSites + SiteCodeType.Spain.ToString() + ",";
            }
            if (this.IsSelected_Switzerland)
            {
                selectedSites = selectedSites + SiteCodeType.Switzerland.ToString() + ",";
            }
            if (this.IsSelected_UK)
            {
                selectedSites = selectedSites + SiteCodeType.UK.ToString() + ",";
            }
            if (this.IsSelected_US)
            {
                selectedSites = selectedSites + SiteCodeType.US.ToString() + ",";
            }

            // The string stays empty only when no flag is set, because every selected site appends
            // a non-empty name. In that case the user sees an error and nothing is stored.
            if (String.IsNullOrWhiteSpace(selectedSites))
            {
                this.Message = new ErrorMessageType("At least one site must be selected.");
            }
            else
            {
                // Drops the trailing comma added by the last selected site, so "Germany,US,"
                // becomes "Germany,US". This is safe here because the empty case was handled
                // above.
                selectedSites = selectedSites.Remove(selectedSites.Length - 1);

                // The whole selection is stored as a single settings record under the
                // SelectedSites name, with the comma-separated names as its value.
                DataObject.SettingsDOType settingsDO = new DataObject.SettingsDOType();
                settingsDO.SettingName = DataObject.SettingNameEnum.SelectedSites;
                settingsDO.SettingValue = selectedSites;

                DatabaseManager.MySqlResponseType mysqlResponse = BaseViewModel.DbManager.SaveSettings(settingsDO, null);
                if (mysqlResponse.HasErrors())
                {
                    // On a database error, the first error message is shown and the method stops:
                    // no event is fired and no refresh or close happens.
                    this.Message = new ErrorMessageType(mysqlResponse.GetFirstErrorMessage);
                }
                else
                {
                    // The event is sent only after a successful save, so listeners that re-read
                    // the configured sites see the new list.
                    this.FireEventListOfSitesChanged();

                    this.Message = new InfoMessageType("Saved successfully");

                    // In first-time setup mode the view model is removed straight away. The
                    // refresh handlers and the close command below are skipped.
                    if (BaseViewModel.IsInFirstTimeSetupMode)
                    {
                        BaseViewModel.RemoveViewModel(this);
                    }
                    else
                    {
                        // The list is re-read from the database rather than split from
                        // selectedSites, so the comparison uses exactly what the store now
                        // returns.
                        String[] sitesConfigured = BaseViewModel.DbManager.GetSitesConfigured(false);

                        List<SiteCodeType> newlySelectedSites = new List<SiteCodeType>();

                        foreach (String aSite in sitesConfigured)
                        {
                            // A site counts as new unless it appears in the construction-time
                            // snapshot. For example, a snapshot of {US} and a saved list of {US,
                            // UK} gives newlySelectedSites = [UK]. Sites that were deselected are
                            // not collected at all.
                            Boolean isNewlySelected = true;

                            foreach (String existingSelectedSite in this.existingSelectedSites)
                            {
                                if (existingSelectedSite.Equals(aSite))
                                {
                                    isNewlySelected = false;
                                    break;
                                }
                            }

                            if (isNewlySelected)
                            {
                                // Enum.Parse is case-sensitive here and throws ArgumentException
                                // for a name that is not a SiteCodeType member. The stored names
                                // are written from SiteCodeType.ToString above, so they map back
                                // to the same members.
                                SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), aSite);
                                newlySelectedSites.Add(siteCodeType);
                            }
                        }

                        // Refreshing is limited to the new sites. The handlers are called one
                        // after another in this order, each passed the same list and the same
                        // progress handler.
                        if (newlySelectedSites.Count > 0)
                        {
                            RefresheBayDetailsUseCaseHandler refresheBayDetailsUseCaseHandler = new RefresheBayDetailsUseCaseHandler();
                            refresheBayDetailsUseCaseHandler.RefresheBayDetails(newlySelectedSites, true, progressMessageHandler);

                            RefreshCategoriesUseCaseHandler refreshCategoriesUseCaseHandler = new RefreshCategoriesUseCaseHandler();
                            refreshCategoriesUseCaseHandler.RefreshCategories(newlySelectedSites, true, progressMessageHandler);

                            RefreshCompatibilitiesUseCaseHandler refreshCompatibilitiesUseCaseHandler = new RefreshCompatibilitiesUseCaseHandler();
                            refreshCompatibilitiesUseCaseHandler.RefreshCompatibilities(newlySelectedSites, null, true, progressMessageHandler);

                            RefreshCharitiesUseCaseHandler refreshCharitiesUseCaseHandler = new RefreshCharitiesUseCaseHandler();
                            refreshCharitiesUseCaseHandler.RefreshCharities(newlySelectedSites, true, progressMessageHandler);

                            RefreshDescriptionTemplatesUseCaseHandler refreshTemplatesUseCaseHandler = new RefreshDescriptionTemplatesUseCaseHandler();
                            refreshTemplatesUseCaseHandler.RefreshDescriptionTemplates(newlySelectedSites, null, true, progressMessageHandler);

                            foreach (SiteCodeType newlySelectedSite in newlySelectedSites)
                            {
                                // GetSellerProfiles takes a single site, so a separate handler is
                                // created and called for each new site.
                                GetSellerProfilesUseCaseHandler getSellerProfilesUseCaseHandler = new GetSellerProfilesUseCaseHandler();
                                getSellerProfilesUseCaseHandler.GetSellerProfiles(null, newlySelectedSite, progressMessageHandler);
                            }
                        }

                        // Runs whether or not any site was new, closing the view on the calling
                        // thread once the refresh calls have returned.
                        this.CloseCommand.ExecuteInCallingThread(null);
                    }
                }
            }
        }

        /// <summary>
        /// Sends a new, empty event object through the shared event bus, with this view model as
        /// the sender.
        /// </summary>
        private void FireEventListOfSitesChanged()
        {
            EventBus<ListOfSitesChangedEventObj>.Instance.SendMessage(this, new ListOfSitesChangedEventObj());
        }

        /// <summary>
        /// The base close logic runs first. Then, if the main window view model exists and
        /// first-time setup is still active, it is shut down.
        /// </summary>
        protected override void OnRequestClose(Object args = null)
        {
            base.OnRequestClose(args);

            if (MainWindowViewModel.Instance != null && BaseViewModel.IsInFirstTimeSetupMode)
            {
                MainWindowViewModel.Instance.Shutdown();
            }
        }

        #endregion Privates
    }
}
