using System;
using System.Collections.Generic;
using Common;
using Common.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// Lets the user tick some of the eBay sites configured in the database; the refresh screens
    /// show it and read the ticked sites with GetSelectedSites.
    /// </summary>
    public class SelectSitesViewModel : BaseViewModel
    {
        /// <summary>
        /// One configured site and whether it is ticked (BaseDOType.IsSelected).
        /// </summary>
        public class SiteSelectionType : BaseDOType
        {
            public SiteCodeType Site { get; private set; }

            public SiteSelectionType(SiteCodeType site)
            {
                this.Site = site;
            }
        }

        public SelectSitesViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Select Sites";
            this.Sites = MyObservableCollection<SiteSelectionType>.CreateObservableCollection();
            foreach (string site in DbManager.GetSitesConfigured(false))
            {
                this.Sites.Add(new SiteSelectionType((SiteCodeType)Enum.Parse(typeof(SiteCodeType), site)));
            }
        }

        public MyObservableCollection<SiteSelectionType> Sites { get; private set; }

        public MyObservableCollection<SiteCodeType> GetSelectedSites()
        {
            MyObservableCollection<SiteCodeType> selectedSites = MyObservableCollection<SiteCodeType>.CreateObservableCollection();
            foreach (SiteSelectionType siteSelection in this.Sites)
            {
                if (siteSelection.IsSelected)
                {
                    selectedSites.Add(siteSelection.Site);
                }
            }
            return selectedSites;
        }
    }
}
