/*
 * Holds the paid feature that a subscribe window is opened for, fixed at construction, and builds
 * the window header from it: "Subscribe to feature", with a data-export suffix appended only when
 * the feature is WLDE.
 */
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;
using Microsoft.Win32;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows;
using DataObject = Main.DataObject;

namespace Main.ViewModel
{
    public class SubscribeToPaidFeaturesViewModel :
        BaseViewModel
    {
        public ChargeableFeaturesEnum FeatureID { get; private set; }

        #region CONSTRUCTOR
        public SubscribeToPaidFeaturesViewModel(BaseViewModel owner,
            ChargeableFeaturesEnum featureID)
            : base(owner)
        {
            Header = "Subscribe to feature";
            this.FeatureID = featureID;
            if (FeatureID == ChargeableFeaturesEnum.WLDE)
            {
                Header += " - Data Export to eCommerce sites";
            }
        }
        #endregion
    }
}
