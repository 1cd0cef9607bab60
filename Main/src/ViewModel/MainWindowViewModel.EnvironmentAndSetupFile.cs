/*
 * Loads the main window view model's start-up configuration from command-line switches, a per-user
 * key=value setup file holding the database connection details, settings rows in the database, and
 * settings and subscription data from the remote WL service. SetupEnvironment runs first. It
 * builds the version strings, calls ReadCommandLineParameters to choose the runtime environment,
 * debug mode, subscription override and setup-file path, then picks the matching eBay endpoints
 * and creates the shared logger. ReadSetupFile, WriteSetupFile and IsFirstRunOnLocalMachine all
 * locate the file through GetSetupFileName, so a /pfn= switch must already have been read.
 * ReadSystemPreferences converts stored setting strings into view-model properties, substitutes a
 * default for each blank value, and finally applies the theme and accent on the UI thread.
 */
using Amazon.Util;
using Main.DataObject;
using Main.Helper;
using Main.View;
using MahApps.Metro;
using MahApps.Metro.Controls;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using NormeVel = Main.NormeVel;
using System.Security.Cryptography;
using Google.Apis.Drive.v3;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using Google.Apis.Http;
using eBayAPIManager.ebaySvc;
using static Main.Helper.NormeVelManager;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Reads every user preference through the caller's connection and transaction and copies
        /// it into a bound property. For each setting, a null, empty or whitespace value selects a
        /// hard-coded default. Settings stored as Hide* flags are inverted into Show* properties,
        /// so a stored "True" hides the element. Unless a try block wraps the read, a value that
        /// does not parse throws out of the method, and every setting after it is left unread.
        /// </summary>
        private void ReadSystemPreferences(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            //Check the View Instructions Warning/Message dlg option.
            string v = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.AreViewInstructionsVisible.ToString(), null, dbConnection, dbTransaction);
            // A missing row and a blank row are treated the same here and fall back to the
            // default.
            if (string.IsNullOrWhiteSpace(v))
            {
                // true.ToString() yields "True", which bool.Parse below accepts, so the default
                // goes through the same parse as a stored value.
                v = true.ToString();
            }
            // bool.Parse accepts only "True" or "False" (ignoring case and surrounding
            // whitespace), so any other stored text throws a FormatException.
            AreViewInstructionsVisible = bool.Parse(v);

            // IsDebugModeEnabled is set by the /debug switch in ReadCommandLineParameters. That
            // switch must therefore be read before this method runs, or full logging is never
            // enabled here.
            if (IsDebugModeEnabled)
            {
                BaseViewModel.LogManager.EnableAll();
            }

            //Error Reporting Option
            string p_v = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.SendErrorReportsToCSOption.ToString(), null, dbConnection, dbTransaction);
            // With no stored choice, the error-report option defaults to Prompt.
            if (string.IsNullOrWhiteSpace(p_v))
            {
                SendErrorReportsTOCSOption = Common.SendErrorReportsToCSEnum.Prompt;
            }
            else
            {
                // Enum.Parse is case-sensitive here and throws an ArgumentException for an unknown
                // name. It also accepts a numeric string, so a stored "1" maps to whichever member
                // has the value 1.
                SendErrorReportsTOCSOption = (Common.SendErrorReportsToCSEnum)Enum.Parse(typeof(Common.SendErrorReportsToCSEnum), p_v);
            }

            //About Folder Separation
            string p_f = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.AllowFolderSeparation, null, dbConnection, dbTransaction);
            // Folder separation is on by default.
            if (string.IsNullOrWhiteSpace(p_f))
            {
                AllowFolderSeparation = true;
            }
            else
            {
                // Convert.ToBoolean(string) accepts only "True" or "False" in any letter case and
                // throws a FormatException on other text, such as "1".
                AllowFolderSeparation = Convert.ToBoolean(p_f);
            }

            // The stored flag is negated: the setting records that immediate upload is disabled,
            // while the property records that it is enabled.
            string p_RP = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.UploadPicturesImmediateDisabled, null, dbConnection, dbTransaction);
            if (string.IsNullOrWhiteSpace(p_RP))
            {
                // With no stored value, immediate upload is enabled.
                UploadPicturesImmediateEnabled = true;
            }
            else
            {
                // A stored "True" gives UploadPicturesImmediateEnabled = false, and a stored
                // "False" gives true.
                UploadPicturesImmediateEnabled = !Convert.ToBoolean(p_RP);
            }

            //Listing Automatin Rules
            string p_ListingAutomationRules = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.EnableListingAutomationRules, null, dbConnection, dbTransaction);

            // Listing automation rules default to enabled.
            if (string.IsNullOrWhiteSpace(p_ListingAutomationRules))
            {
                this.EnableListingAutomationRules = true;
            }
            else
            {
                this.EnableListingAutomationRules = Convert.ToBoolean(p_ListingAutomationRules);
            }

            //Feedback Automation Rules
            string p_FeedbackAutomationRules = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.EnableFeedbackAutomationRules, null, dbConnection, dbTransaction);

            // Feedback automation rules default to enabled.
            if (string.IsNullOrWhiteSpace(p_FeedbackAutomationRules))
            {
                this.EnableFeedbackAutomationRules = true;
            }
            else
            {
                this.EnableFeedbackAutomationRules = Convert.ToBoolean(p_FeedbackAutomationRules);
            }

            // The four DoNotCopy* flags that follow use the same pattern: a blank value gives
            // false, which means the field is copied when an item is duplicated.
            string do_not_copy_pictures = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.DoNotCopyPicturesOnDuplicate, null, dbConnection, dbTransaction);

            //If the preference is not set, the default will be to copy pictures.
            //Which means the value for DoNotCopyPicturesOnDuplicate must be false.
            if (string.IsNullOrWhiteSpace(do_not_copy_pictures))
            {
                this.DoNotCopyPicturesOnDuplicate = false;
            }
            else
            {
                this.DoNotCopyPicturesOnDuplicate = Convert.ToBoolean(do_not_copy_pictures);
            }

            string do_not_copy_title = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.DoNotCopyTitleOnDuplicate, null, dbConnection, dbTransaction);

            //If the preference is not set, the default will be to copy title.
            //Which means the value for DoNotCopyTitleOnDuplicate must be false.
            if (string.IsNullOrWhiteSpace(do_not_copy_title))
            {
                this.DoNotCopyTitleOnDuplicate = false;
            }
            else
            {
                this.DoNotCopyTitleOnDuplicate = Convert.ToBoolean(do_not_copy_title);
            }

            string do_not_copy_description = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.DoNotCopyDescriptionOnDuplicate, null, dbConnection, dbTransaction);

            //If the preference is not set, the default will be to copy description.
            //Which means the value for DoNotCopyDescriptionOnDuplicate must be false.
            if (string.IsNullOrWhiteSpace(do_not_copy_description))
            {
                this.DoNotCopyDescriptionOnDuplicate = false;
            }
            else
            {
                this.DoNotCopyDescriptionOnDuplicate = Convert.ToBoolean(do_not_copy_description);
            }

            string do_not_copy_sku = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.DoNotCopySKUOnDuplicate, null, dbConnection, dbTransaction);

            //If the preference is not set, the default will be to copy SKU.
            //Which means the value for DoNotCopySKUOnDuplicate must be false.
            if (string.IsNullOrWhiteSpace(do_not_copy_sku))
            {
                this.DoNotCopySKUOnDuplicate = false;
            }
            else
            {
                this.DoNotCopySKUOnDuplicate = Convert.ToBoolean(do_not_copy_sku);
            }


            // A random suffix is not appended on duplicate unless it is stored as "True".
            string append_random_string = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.AppendRandomStringOnDuplicate, null, dbConnection, dbTransaction);

            //If the preference is not set, the default value for AppendRandomStringOnDuplicate will be false.
            if (string.IsNullOrWhiteSpace(append_random_string))
            {
                this.AppendRandomStringOnDuplicate = false;
            }
            else
            {
                this.AppendRandomStringOnDuplicate = Convert.ToBoolean(append_random_string);
            }

            // Convert.ToInt32 throws on non-numeric text and does not check the range, so a stored
            // "0" or a negative number is accepted unchanged.
            string maxCharactersForSKU = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.MaxCharsForSKU, null, dbConnection, dbTransaction);

            //If the preference is not set, the default should be 50 characters
            if (string.IsNullOrWhiteSpace(maxCharactersForSKU))
            {
                // A default limit of 50 characters for a SKU.
                MaxCharsForSKU = 50;
            }
            else
            {
                MaxCharsForSKU = Convert.ToInt32(maxCharactersForSKU);
            }

            string maxCharactersForTitle = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.MaxCharsForTitle, null, dbConnection, dbTransaction);

            //If the preference is not set, the default should be 80 characters
            if (string.IsNullOrWhiteSpace(maxCharactersForTitle))
            {
                // A default limit of 80 characters for a title.
                MaxCharsForTitle = 80;
            }
            else
            {
                MaxCharsForTitle = Convert.ToInt32(maxCharactersForTitle);
            }

            //Subtitle
            string maxCharactersForSubTitle = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.MaxCharsForSubTitle, null, dbConnection, dbTransaction);

            //If the preference is not set, the default should be 55 characters
            if (string.IsNullOrWhiteSpace(maxCharactersForSubTitle))
            {
                // A default limit of 55 characters for a subtitle.
                MaxCharsForSubTitle = 55;
            }
            else
            {
                MaxCharsForSubTitle = Convert.ToInt32(maxCharactersForSubTitle);
            }

            //Picture Height and Width
            string pictureHeight = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.PictureHeight, null, dbConnection, dbTransaction);

            // Picture height and width are read independently, and each defaults to 64, so a blank
            // height with a stored width of 120 gives 64 x 120.
            if (string.IsNullOrWhiteSpace(pictureHeight))
            {
                SelectedPictureHeight = 64;
            }
            else
            {
                SelectedPictureHeight = Convert.ToInt32(pictureHeight);
            }

            string pictureWidth = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.PictureWidth, null, dbConnection, dbTransaction);

            if (string.IsNullOrWhiteSpace(pictureWidth))
            {
                SelectedPictureWidth = 64;
            }
            else
            {
                SelectedPictureWidth = Convert.ToInt32(pictureWidth);
            }

            //Customize Sell Item screen

            //SKU
            string hideSKU = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideSKU, null, dbConnection, dbTransaction);

            // Each Hide* setting from here on uses the same rule: blank shows the element, a
            // stored "True" hides it, and a stored "False" shows it.
            if (string.IsNullOrWhiteSpace(hideSKU))
            {
                //If no preference is saved, we show the SKU by default.
                this.ShowSKU = true;
            }
            else
            {
                // Example: a stored "True" gives ShowSKU = !true = false, which hides the SKU
                // field.
                this.ShowSKU = !(Convert.ToBoolean(hideSKU));
            }


            //Condition Description
            string hideConditionDesc = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideConditionDescription, null, dbConnection, dbTransaction);

            if (string.IsNullOrWhiteSpace(hideConditionDesc))
            {
                //If no preference is saved, we show the Condition Desc. by default.
                this.ShowConditionDescription = true;
            }
            else
            {
                this.ShowConditionDescription = !(Convert.ToBoolean(hideConditionDesc));
            }

            //Lot Size
            string hideLotSize = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideLotSize, null, dbConnection, dbTransaction);

            if (string.IsNullOrWhiteSpace(hideLotSize))
            {
                //If no preference is saved, we show the lot size by default.
                this.ShowLotSize = true;
            }
            else
            {
                this.ShowLotSize = !(Convert.ToBoolean(hideLotSize));
            }

            //Average Unit Cost
            string hideAvgUnitCost = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideAvgUnitCost, null, dbConnection, dbTransaction);

            if (string.IsNullOrWhiteSpace(hideAvgUnitCost))
            {
                //If no preference is saved, we show the AvgUnitCost by default.
                this.ShowAvgUnitCost = true;
            }
            else
            {
                this.ShowAvgUnitCost = !(Convert.ToBoolean(hideAvgUnitCost));
            }

            //Pictures
            string hidePictures = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HidePictures, null, dbConnection, dbTransaction);

            // Pictures are shown unless they are explicitly hidden.
            if (string.IsNullOrWhiteSpace(hidePictures))
            {
                this.ShowPictures = true;
            }
            else
            {
                this.ShowPictures = !(Convert.ToBoolean(hidePictures));
            }

            //Theme
            string hideTheme = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideTheme, null, dbConnection, dbTransaction);

            // This flag controls whether the theme element is visible. The selected theme itself
            // is read from SelectedTheme further down.
            if (string.IsNullOrWhiteSpace(hideTheme))
            {
                this.ShowTheme = true;
            }
            else
            {
                this.ShowTheme = !(Convert.ToBoolean(hideTheme));
            }

            //Visitor Counter
            string hideVisitorCounter = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideVisitorCounter, null, dbConnection, dbTransaction);

            // The visitor counter is shown by default.
            if (string.IsNullOrWhiteSpace(hideVisitorCounter))
            {
                this.ShowVisitorCounter = true;
            }
            else
            {
                this.ShowVisitorCounter = !(Convert.ToBoolean(hideVisitorCounter));
            }

            //Notes
            string hideNotes = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideNotes, null, dbConnection, dbTransaction);

            // Notes are shown by default.
            if (string.IsNullOrWhiteSpace(hideNotes))
            {
                this.ShowNotes = true;
            }
            else
            {
                this.ShowNotes = !(Convert.ToBoolean(hideNotes));
            }

            //Storage Location Bin
            string hideStorageLocationBin = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideStorageLocationBin, null, dbConnection, dbTransaction);

            // The storage location bin is shown by default.
            if (string.IsNullOrWhiteSpace(hideStorageLocationBin))
            {
                this.ShowStorageLocationBin = true;
            }
            else
            {
                this.ShowStorageLocationBin = !(Convert.ToBoolean(hideStorageLocationBin));
            }

            //Custom Fields
            string hideCustomFields = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideCustomFields, null, dbConnection, dbTransaction);

            // Custom fields are shown by default.
            if (string.IsNullOrWhiteSpace(hideCustomFields))
            {
                this.ShowCustomFields = true;
            }
            else
            {
                this.ShowCustomFields = !(Convert.ToBoolean(hideCustomFields));
            }

            //Tool Tips
            string hideToolTips = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideToolTips, null, dbConnection, dbTransaction);

            // Tool tips are shown by default.
            if (string.IsNullOrWhiteSpace(hideToolTips))
            {
                this.ShowToolTips = true;
            }
            else
            {
                this.ShowToolTips = !(Convert.ToBoolean(hideToolTips));
            }


            //Current Theme
            string v_theme = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.SelectedTheme, null,
                dbConnection, dbTransaction);

            // The stored theme name is not checked here. It is passed as-is to
            // ThemeManager.GetAppTheme at the end of this method.
            if (string.IsNullOrWhiteSpace(v_theme))
            {
                //If no preference is saved, we use the default theme.
                this.CurrentTheme = DEFAULT_THEME;
            }
            else
            {
                this.CurrentTheme = v_theme;
            }
            //Current Color Scheme
            string v_color_scheme = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.SelectedColorScheme, null,
                dbConnection, dbTransaction);

            // The stored color scheme name is passed unchecked to ThemeManager.GetAccent at the
            // end of this method.
            if (string.IsNullOrWhiteSpace(v_color_scheme))
            {
                //If no preference is saved, we use the default color scheme.
                this.CurrentColorScheme = DEFAULT_COLOR_SCHEME;
            }
            else
            {
                this.CurrentColorScheme = v_color_scheme;
            }
            //Current Font Size
            string v_font_size = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.SelectedFontSize, null,
                dbConnection, dbTransaction);

            // int.Parse throws on non-numeric text. Unlike the Convert calls above, it also throws
            // ArgumentNullException on null, but the blank check already routes null to the
            // default.
            if (string.IsNullOrWhiteSpace(v_font_size))
            {
                //If no preference is saved, we use the default font size.
                this.SelectedFontSize = DEFAULT_FONT_SIZE;
            }
            else
            {
                this.SelectedFontSize = int.Parse(v_font_size);
            }

            //Hide Title Bar
            string hideTitleBar = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideTitleBar, null, dbConnection, dbTransaction);

            // The title bar is shown unless it is hidden.
            if (string.IsNullOrWhiteSpace(hideTitleBar))
            {
                this.ShowTitleBar = true;
            }
            else
            {
                this.ShowTitleBar = !(Convert.ToBoolean(hideTitleBar));
            }

            //Hide Description HTML
            string hideDescriptionHTML = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideDescriptionHTML, null, dbConnection, dbTransaction);

            // The HTML description view is shown by default.
            if (string.IsNullOrWhiteSpace(hideDescriptionHTML))
            {
                this.ShowDescriptionHTML = true;
            }
            else
            {
                this.ShowDescriptionHTML = !(Convert.ToBoolean(hideDescriptionHTML));
            }

            //Hide Description Visual
            string hideDescriptionVisual = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideDescriptionVisual, null, dbConnection, dbTransaction);

            // The visual description view is shown by default.
            if (string.IsNullOrWhiteSpace(hideDescriptionVisual))
            {
                this.ShowDescriptionVisual = true;
            }
            else
            {
                this.ShowDescriptionVisual = !(Convert.ToBoolean(hideDescriptionVisual));
            }

            //Google Drive
            string v_GoogleDrive = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.UseGoogleDrive, null,
                dbConnection, dbTransaction);

            // Google Drive is off unless it is stored as "True".
            if (string.IsNullOrWhiteSpace(v_GoogleDrive))
            {
                this.UseGoogleDrive = false;
            }
            else
            {
                this.UseGoogleDrive = Convert.ToBoolean(v_GoogleDrive);
            }

            string deleteItemSucc = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.DeleteItemIfSuccessfullySubmitted, null,
                dbConnection, dbTransaction);

            // By default, items are kept after they are successfully submitted.
            if (string.IsNullOrWhiteSpace(deleteItemSucc))
            {
                this.DeleteItemIfSuccessfullySubmitted = false;
            }
            else
            {
                this.DeleteItemIfSuccessfullySubmitted = Convert.ToBoolean(deleteItemSucc);
            }

            string donotUpdatePriceOneBay = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.DoNotUpdatePriceOneBay, null,
                dbConnection, dbTransaction);

            // By default, price updates to eBay are not suppressed.
            if (string.IsNullOrWhiteSpace(donotUpdatePriceOneBay))
            {
                this.DoNotUpdatePriceOneBay = false;
            }
            else
            {
                this.DoNotUpdatePriceOneBay = Convert.ToBoolean(donotUpdatePriceOneBay);
            }

            //Tool Bar
            string hideToolBar = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideToolBar, null, null, null);

            // From here on, each read passes null for the connection and transaction instead of
            // the caller's. Any exception, including a Convert.ToBoolean format error, is
            // swallowed, so a bad value leaves the property as it was.
            try
            {
                // No default is assigned for a blank value, so ShowToolBar keeps whatever value it
                // held before this method ran.
                if (!string.IsNullOrWhiteSpace(hideToolBar))
                {
                    this.ShowToolBar = !(Convert.ToBoolean(hideToolBar));
                }
            }
            catch (Exception)
            {
            }

            //Sales Options
            ShowSalesOptions = true;
            // ShowSalesOptions is set to true just before the read, so a blank or unparsable value
            // leaves the sales options visible.
            string hideSalesOptions = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideSalesOptions, null, null, null);

            try
            {
                // Only a non-blank value that parses can override the default of true assigned
                // above.
                if (!string.IsNullOrWhiteSpace(hideSalesOptions))
                {
                    this.ShowSalesOptions = !(Convert.ToBoolean(hideSalesOptions));
                }
            }
            catch (Exception)
            {
            }

            //Inventory Options
            ShowInventoryOptions = false;

            //Consignor
            ShowConsignor = true;
            // As with sales options, the consignor is preset to visible, and only a valid stored
            // "True" hides it.
            string hideConsignor = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideConsignor, null, null, null);

            try
            {
                if (!string.IsNullOrWhiteSpace(hideConsignor))
                {
                    this.ShowConsignor = !(Convert.ToBoolean(hideConsignor));
                }
            }
            catch (Exception ex)
            {
            }

            //Amazon Product Details
            ShowAmznProductDetails = true;
            // Amazon product details are preset to visible, and only a valid stored "True" hides
            // them.
            string hideAmznProductDetails = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideAmznProductDetails, null, null, null);

            try
            {
                if (!string.IsNullOrWhiteSpace(hideAmznProductDetails))
                {
                    this.ShowAmznProductDetails = !(Convert.ToBoolean(hideAmznProductDetails));
                }
            }
            catch (Exception ex)
            {
            }

            //Scheduling Options
            ShowSchedulingOptions = true;

            // Scheduling options are preset to visible, and only a valid stored "True" hides them.
            string hideSchedulingOptions = BaseViewModel.DbManager.GetSettingValue(
                SettingNameEnum.HideSchedulingOptions, null, null, null);

            try
            {
                if (!string.IsNullOrWhiteSpace(hideSchedulingOptions))
                {
                    this.ShowSchedulingOptions = !(Convert.ToBoolean(hideSchedulingOptions));
                }
            }
            catch (Exception ex)
            { }

            // Dispatcher.Invoke runs the lambda on the UI thread and blocks until it finishes.
            // Application-wide style resources belong to that thread, so this works even when the
            // method is called from elsewhere.
            System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    // This step must come after CurrentTheme and CurrentColorScheme are assigned
                    // above, because it reads both properties to pick the accent and the base
                    // theme.
                    ThemeManager.ChangeAppStyle(System.Windows.Application.Current,
                                                ThemeManager.GetAccent(CurrentColorScheme),
                                                ThemeManager.GetAppTheme(CurrentTheme));
                }
            );
        }

        /// <summary>
        /// Copies the settings the server returns into view-model properties, matching each setting
        /// by exact, case-sensitive name. Names not listed here are ignored. Every path that
        /// completes returns true, so a caller learns of a failure only through an exception.
        /// </summary>
        internal bool GetClientSettingsFromServer()
        {
            LogManager.LogDebug("Getting Client Settings from WL Server");
            var response = NormeVelManager.Instance.GetClientSettings();

            // A response with no Settings collection leaves all the related properties unchanged.
            if (response.Settings != null)
            { 
                foreach (var cs in response.Settings)
                {
                    // Each matched branch ends with continue, so an entry is handled at most once.
                    // If the same name appears twice, the later entry wins.
                    if (cs.SettingName == "CustomerSupportEmailId")
                    {
                        WLSupportEmailID = cs.SettingValue;
                        continue;
                    }

                    if (cs.SettingName == "IsGrantedFreeSubsForLife")
                    {
                        // This setting is recognised but deliberately not applied to any property.
                        continue;
                    }

                    if (cs.SettingName == "StopFlagging")
                    {
                        // Only the exact string "1" counts as true. For example, "0", "true" and
                        // "" all give false.
                        StopFlagging = Convert.ToBoolean(cs.SettingValue == "1");
                        continue;
                    }

                    if (cs.SettingName == "MinElapseTimeBetweenFlaggingInSecs")
                    {
                        // Convert.ToInt64 throws on non-numeric text and returns 0 for null.
                        MinElapseTimeBetweenFlaggingInSecs = Convert.ToInt64(cs.SettingValue);
                        continue;
                    }

                    if (cs.SettingName == "IsInsertionOfWLLogoPermitted")
                    {
                        IsInsertionOfWLLogoPermitted = Convert.ToBoolean(cs.SettingValue == "1");
                        continue;
                    }

                    if (cs.SettingName == "IsEmailSyncEnabled")
                    {
                        IsEmailSyncEnabled = Convert.ToBoolean(cs.SettingValue == "1");
                        continue;
                    }

                    if (cs.SettingName == "SubscriptionStartDateForWLDE")
                    {
                        // Convert.ToDateTime parses with the current culture, so the same date
                        // string can read differently on machines with different regional
                        // settings. It returns DateTime.MinValue for null.
                        SubscriptionStartDateForWLDE = Convert.ToDateTime(cs.SettingValue);

                        continue;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Asks the server for the subscription for CustomerId on the given computer and returns
        /// one of three results. It returns the server's subscription; an empty SubscriptionDOType
        /// when the server gives no response but a customer id is stored locally; or null after
        /// setting an error Message.
        /// </summary>
        private NormeVel.SubscriptionDOType GetSubscriptionFromWL(string computerId)
        {
            NormeVel.GetSubscriptionResponse response = NormeVelManager.Instance.GetSubscription(
                CustomerId, computerId);

            // A null response means the service call produced nothing, so the code falls back on
            // the customer id stored in the database.
            if (response == null)
            {
                //On very rare occasions, WL servers are unavailable.
                //On very rare occasions, WL W.S. calls fail due to timeout issues.
                //In such cases, we want WLPE to continue working if customerId is derived from the DB.

                String customerID = BaseViewModel.DbManager.GetSettingValue(
                    SettingNameEnum.CustomerId, null, null, null);

                // With no locally stored customer id, there is nothing to fall back on and the
                // application closes.
                if (string.IsNullOrWhiteSpace(customerID))
                {
                    Message = new Common.ErrorMessageType("Could not connect to Wonder Lister. Please try again after some time. Shutting down...");
                    // The 3-second pause leaves the error message on screen before Shutdown is
                    // called.
                    Thread.Sleep(3000);
                    Shutdown();
                    return null;
                }
                else
                {
                    // The returned placeholder has only default field values, so the app keeps
                    // running without real subscription data from the server.
                    NormeVel.SubscriptionDOType subscription = new NormeVel.SubscriptionDOType();
                    return subscription;
                }
            }
            else if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
            {
                // A non-blank ErrorMessage takes precedence over any Subscription the response may
                // also carry.
                Message = new Common.ErrorMessageType(response.ErrorMessage);
                return null;
            }
            else
                return response.Subscription;
        }

        /// <summary>
        /// Sets process-wide environment state in a fixed order. The command-line switches must be
        /// read before the endpoint block, because it branches on RunTimeEnvironment. They must
        /// also be read before the logger is built, because it takes IsDebugModeEnabled.
        /// </summary>
        private void SetupEnvironment()
        {
            ReleaseType = ReleaseTypeEnum.Production;

            WindowsUserName = GetWindowsUserName();

            // An empty identity name falls back to a fixed user name.
            if (string.IsNullOrWhiteSpace(WindowsUserName))
            {
                WindowsUserName = "WLUser";
            }

            // Every single quote is removed from the name, so an account name containing an
            // apostrophe is stored without it.
            WindowsUserName = WindowsUserName.Replace("'", "");

            //Get the WLPE App Version
            var assembly = Assembly.GetExecutingAssembly();
            // The version comes from the running assembly's metadata, not from any stored setting.
            var version = assembly.GetName().Version;

            MajorVersion = version.Major;
            MinorVersion = version.Minor;
            BuildVersion = version.Build;

            //Version strings may have < 2 digits. Need to pad to be consistent.
            AppVersionString = MajorVersion.ToString().PadLeft(2, '0') + "."
                             + MinorVersion.ToString().PadLeft(2, '0') + "."
                             + BuildVersion.ToString().PadLeft(2, '0');

            // The release type and version string are shared with the customer support helper
            // before anything else can report an error.
            Common.CustomerSupportManager.AppReleaseType = ReleaseType.ToString();
            Common.CustomerSupportManager.AppVersionString = AppVersionString.ToString();

            // ReadCommandLineParameters resets RunTimeEnvironment to Production and then applies
            // any /sandbox or /qa switch, so the branches below see the final choice.
            ReadCommandLineParameters();
            //Production - the Default

            if (BaseViewModel.RunTimeEnvironment == RunTimeEnvironmentEnum.Production)
            {
                // The production endpoints and the eBay application keys used for them.
                _eBayEndPoint = "https://api.ebay.com/wsapi";
                _eBayProductServiceEndPoint = "http://svcs.ebay.com/services/marketplacecatalog/ProductService/v1";
                _eBayProductMetdadataServiceEndPoint = "http://svcs.ebay.com/services/marketplacecatalog/ProductMetadataService/v1";
                _eBayEPSURL = "https://api.ebay.com/ws/api.dll";
                _eBaySellerProfilesManagementServiceEndPoint = "https://svcs.ebay.com/services/selling/v1/SellerProfilesManagementService";
                _eBayShoppingServiceEndPoint = "http://open.api.ebay.com/shopping";
                _eBaySignInEndPoint = "https://signin.ebay.com/ws/eBayISAPI.dll?SignIn&RuName={0}&SessID={1}";
                _bulkDataExchangeServiceEndPoint = "https://webservices.ebay.com/BulkDataExchangeService";
                _fileTransferServiceEndPoint = "https://storage.ebay.com/FileTransferService";
                _eBayAppId = "YOUR_EBAY_PRODUCTION_APP_ID";
                _eBayDevId = "YOUR_EBAY_DEV_ID";
                _eBayCertId = "YOUR_EBAY_PRODUCTION_CERT_ID";
                _ruName = "YOUR_EBAY_PRODUCTION_RUNAME";
            }
            else if (BaseViewModel.RunTimeEnvironment == RunTimeEnvironmentEnum.Sandbox)
            {
                // The sandbox counterparts of the endpoints and keys above. Any other environment,
                // such as QA, matches neither branch and keeps whatever values these fields
                // already held.
                _eBayEndPoint = "https://api.sandbox.ebay.com/wsapi";
                _eBayProductServiceEndPoint = "http://svcs.sandbox.ebay.com/services/marketplacecatalog/ProductService/v1";
                _eBayProductMetdadataServiceEndPoint = "http://svcs.sandbox.ebay.com/services/marketplacecatalog/ProductMetadataService/v1";
                _eBayEPSURL = "https://api.sandbox.ebay.com/ws/api.dll";
                _eBaySellerProfilesManagementServiceEndPoint = "http://svcs.sandbox.ebay.com/services/selling/v1/SellerProfilesManagementService";
                _eBayShoppingServiceEndPoint = "http://open.api.sandbox.ebay.com/shopping";
                _eBaySignInEndPoint = "https://signin.sandbox.ebay.com/ws/eBayISAPI.dll?SignIn&RuName={0}&SessID={1}";
                _bulkDataExchangeServiceEndPoint = "https://webservices.sandbox.ebay.com/BulkDataExchangeService";
                _fileTransferServiceEndPoint = "https://storage.sandbox.ebay.com/FileTransferService";
                _eBayAppId = "YOUR_EBAY_SANDBOX_APP_ID";
                _eBayDevId = "YOUR_EBAY_DEV_ID";
                _eBayCertId = "YOUR_EBAY_SANDBOX_CERT_ID";
                _ruName = "YOUR_EBAY_SANDBOX_RUNAME";
            }

            // The logger is created only once. Later calls keep the existing instance along with
            // its debug setting.
            if (BaseViewModel.LogManager == null)
            {
                String logPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                // Logs go to a CSV file in a folder under the user's profile directory.
                logPath = Path.Combine(logPath, "WonderLister" + "\\" + "Logs" + "\\" + "wlLogs.csv");

                if (SetupCompletedSuccessfully)
                {
                    BaseViewModel.LogManager = new Common.LogManagerType(logPath, IsDebugModeEnabled, false, true);
                }
                else
                {
                    BaseViewModel.LogManager = new Common.LogManagerType(logPath, IsDebugModeEnabled, false, true);
                }
                // These are the first log lines written, so a log always opens with the full
                // four-part assembly version.
                LogManager.LogDebug("Logger successfully initialized.");
                LogManager.LogDebug("App Version: " + version.ToString());
            }
        }

        /// <summary>
        /// Builds the window caption from the version, database, server and optional instance name,
        /// plus the environment when it is not Production. Example: database "Inv" on "PC1" with
        /// instance "SQLEXPRESS" in Sandbox gives "&lt;prefix&gt; - 01.02.15 Connected to: Inv on
        /// PC1\SQLEXPRESS, Environment: Sandbox".
        /// </summary>
        private string CreateWindowTitle()
        {
            string title = "Wonder Lister - " + AppVersionString;

            // DatabaseConnectedTo is kept as a separate property as well as being appended to the
            // title.
            DatabaseConnectedTo = " Connected to: " + DatabaseName + " on " + ComputerName;
            if (!string.IsNullOrWhiteSpace(InstanceName))
            {
                DatabaseConnectedTo = DatabaseConnectedTo + "\\" + InstanceName;
            }
            title = title + DatabaseConnectedTo;

            // Production is the only environment that adds nothing to the title.
            if (BaseViewModel.RunTimeEnvironment != RunTimeEnvironmentEnum.Production)
            {
                title += ", Environment: " + BaseViewModel.RunTimeEnvironment.ToString();
            }

            return title;
        }

        private string GetWindowsUserName()
        {
            string w_name = WindowsIdentity.GetCurrent().Name;
            // Each pass drops everything up to and including the first backslash until none
            // remain. For example, "CORP\sales\jdoe" becomes "sales\jdoe" and then "jdoe".
            for (; w_name.Contains("\\"); w_name = w_name.Substring(w_name.IndexOf("\\") + 1)) ;
            return w_name;
        }

        /// <summary>
        /// Scans the process arguments for switches. It must run before GetSetupFileName is used,
        /// since /pfn= sets the setup-file path.
        /// </summary>
        private void ReadCommandLineParameters()
        {
            // argv[0] is the executable path. It is also checked by the loop, but matches none of
            // the switches.
            String[] argv = Environment.GetCommandLineArgs();
            String executablePath = argv[0];

            // Production is the default. Because the reset happens on every call, a repeated call
            // reflects only the current arguments.
            BaseViewModel.RunTimeEnvironment = RunTimeEnvironmentEnum.Production;

            // Switches are matched case-insensitively in any order. When two switches set the same
            // value, the later one wins, so "/sandbox /qa" selects QA and "/gold /bronze" selects
            // Bronze.
            foreach (String arg in argv)
            {
                if (arg.Equals("/sandbox", StringComparison.CurrentCultureIgnoreCase))
                {
                    BaseViewModel.RunTimeEnvironment = RunTimeEnvironmentEnum.Sandbox;
                }
                else if (arg.Equals("/qa", StringComparison.CurrentCultureIgnoreCase))
                {
                    BaseViewModel.RunTimeEnvironment = RunTimeEnvironmentEnum.QA;
                }
                else if (arg.Equals("/debug", StringComparison.CurrentCultureIgnoreCase))
                {
                    IsDebugModeEnabled = true;
                }
                else if (arg.Equals("/pqe", StringComparison.CurrentCultureIgnoreCase))
                {
                    ProcessQueueEntriesInDebug = true;
                }
                else if (arg.Equals("/useLocalWebSvc", StringComparison.CurrentCultureIgnoreCase))
                {
                    UseLocalWebSvc = true;
                }
                else if (arg.Equals("/freepack", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Each tier switch overrides the subscription level reported for this session.
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.FreePack;
                }
                else if (arg.Equals("/beginner", StringComparison.CurrentCultureIgnoreCase))
                {
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.Beginner;
                }
                else if (arg.Equals("/bronze", StringComparison.CurrentCultureIgnoreCase))
                {
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.Bronze;
                }
                else if (arg.Equals("/silver", StringComparison.CurrentCultureIgnoreCase))
                {
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.Silver;
                }
                else if (arg.Equals("/gold", StringComparison.CurrentCultureIgnoreCase))
                {
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.Gold;
                }
                else if (arg.Equals("/platinum", StringComparison.CurrentCultureIgnoreCase))
                {
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.Platinum;
                }
                else if (arg.Equals("/diamond", StringComparison.CurrentCultureIgnoreCase))
                {
                    OverrideSubscriptionLevel = NormeVel.SubscriptionLevelEnum.Diamond;
                }
                else if (arg.StartsWith("/pfn=", StringComparison.CurrentCultureIgnoreCase))
                {
                    SetupFileName = arg.Replace("/pfn=", "");
                }
                else if (arg.Equals("/IgnoreTrial", StringComparison.CurrentCultureIgnoreCase))
                {
                    IgnoreTrial = true;
                }
            }

            // This raises a change notice for TestMenuOptionVisibility, which is not assigned
            // here, so bindings recompute it after the flags above are set.
            OnPropertyChanged("TestMenuOptionVisibility");
        }

        /// <summary>
        /// Loads the database connection settings from the setup file. Keys are matched
        /// case-insensitively, and unknown keys are ignored.
        /// </summary>
        private void ReadSetupFile()
        {
            string fileName = GetSetupFileName();
            // ReadAllLines throws FileNotFoundException when the file is absent.
            // IsFirstRunOnLocalMachine checks for exactly that case.
            string[] properties = File.ReadAllLines(fileName);

            foreach (string p in properties)
            {
                // The split is capped at two parts, so a value may itself contain '='. For
                // example, "Password=a=b" gives the name "Password" and the value "a=b".
                string[] confParams = p.Split("=".ToCharArray(), 2);
                // Add "=" to determine the parameter.
                string name = confParams[0] + "=";

                if (name.Equals("ComputerName=", StringComparison.CurrentCultureIgnoreCase))
                {
                    ComputerName = confParams[1];
                }
                else if (name.Equals("InstanceName=", StringComparison.CurrentCultureIgnoreCase))
                {
                    InstanceName = confParams[1];
                }
                else if (name.Equals("IsNTAuthentication=", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Boolean.Parse reads back the "True" or "False" that WriteSetupFile writes
                    // through bool.ToString.
                    IsNTAuthentication = Boolean.Parse(confParams[1]);
                }
                else if (name.Equals("Username=", StringComparison.CurrentCultureIgnoreCase))
                {
                    Username = confParams[1];
                }
                else if (name.Equals("Password=", StringComparison.CurrentCultureIgnoreCase))
                {
                    Password = confParams[1];
                }
                else if (name.Equals("DatabaseName=", StringComparison.CurrentCultureIgnoreCase))
                {
                    DatabaseName = confParams[1];
                }
            }
        }

        /// <summary>
        /// Written by the setup wizard and Switch Database under the names ReadSetupFile reads;
        /// the login only for SQL Server authentication.
        /// </summary>
        internal void WriteSetupFile()
        {
            // Each save rewrites the whole file, so ReadSetupFile later sees only the keys written
            // here.
            string fileName = GetSetupFileName();
            System.Collections.Generic.List<string> properties = new System.Collections.Generic.List<string>();
            properties.Add("ComputerName=" + ComputerName);
            // A null InstanceName is written as "InstanceName=", which reads back as an empty
            // string and so adds no instance suffix to the window title.
            properties.Add("InstanceName=" + InstanceName);
            // This key is written before the login keys, and ReadSetupFile reads keys in any
            // order.
            properties.Add("IsNTAuthentication=" + IsNTAuthentication.ToString());
            if (!IsNTAuthentication)
            {
                properties.Add("Username=" + Username);
                properties.Add("Password=" + Password);
            }
            properties.Add("DatabaseName=" + DatabaseName);

            // CreateDirectory creates any missing folders on the path and does nothing if they
            // already exist, so the first save works on a fresh profile.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            // WriteAllLines replaces any existing file.
            File.WriteAllLines(fileName, properties);
        }

        /// <summary>
        /// The presence of the setup file is the only test for a first run. Deleting the file, or
        /// pointing /pfn= at a path that does not exist, counts as a first run.
        /// </summary>
        private bool IsFirstRunOnLocalMachine()
        {
            string fileName = GetSetupFileName();
            return !File.Exists(fileName);
        }

        /// <summary>
        /// An explicit /pfn= path takes precedence. Otherwise the file sits in a folder under the
        /// user profile, the same folder tree the log uses.
        /// </summary>
        private string GetSetupFileName()
        {
            string fileName = null;
            // A whitespace-only SetupFileName is treated as unset.
            if (String.IsNullOrWhiteSpace(SetupFileName))
            {
                //Username\WonderLister
                fileName = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                fileName = Path.Combine(fileName, "WonderLister" + "\\" + "WLSetup.properties");
            }
            else
            {
                fileName = SetupFileName;
            }
            return fileName;
        }

        /// <summary>
        /// Copies the shared managers into the static fields of the exception handler and the
        /// use-case handler base class. It must run after BaseViewModel's DbManager, LogManager and
        /// ApiManager are assigned, otherwise null is copied.
        /// </summary>
        private void InitializeBaseViewModelAndUseCaseHandler()
        {
            // The handler's managers are assigned before GetInstance is called.
            WLExceptionHandler.DbManager = BaseViewModel.DbManager;
            WLExceptionHandler.LogManager = BaseViewModel.LogManager;
            _wlExceptionHandler = WLExceptionHandler.GetInstance();

            Main.UseCaseHandlers.BaseUseCaseHandler.ApiManager = BaseViewModel.ApiManager;
            Main.UseCaseHandlers.BaseUseCaseHandler.DbManager = BaseViewModel.DbManager;
            Main.UseCaseHandlers.BaseUseCaseHandler.LogManager = BaseViewModel.LogManager;
        }

        /// <summary>
        /// Treats setup as complete once the database lists at least one configured site.
        /// </summary>
        private bool VerifyIfAllConfigurationTasksAreCompleted()
        {
            //This means the user has not logged into eBay.
            //Or has not logged into eBay with eBay specific account.

            string[] list = BaseViewModel.DbManager.GetSitesConfigured(false, null, null);
            // A null result and an empty array both count as not configured.
            if (list == null || list.Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the login dialog modally on the UI thread, then reports whether a customer id has
        /// been saved to the database.
        /// </summary>
        private bool AskUserToLoginToWLAccount()
        {
            // Staying at 0 means no login was recorded. The lambda assigns this captured local,
            // and the caller reads it after Invoke returns.
            long customerID = 0;

            // Invoke with Send priority runs synchronously, so this method does not return until
            // the dialog has closed.
            System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                LoginToWLAccountViewModel vm = new LoginToWLAccountViewModel(this);
                LoginToWLAccountDlg loginToWLAccount = new LoginToWLAccountDlg();
                loginToWLAccount.DataContext = vm;
                // ShowDialog blocks until the user closes the dialog. The customer id is read only
                // after that.
                loginToWLAccount.ShowDialog();
                customerID = DbManager.GetCustomerId(null, null);

            }), System.Windows.Threading.DispatcherPriority.Send);

            // Only a positive id counts as logged in, so a dialog closed without logging in gives
            // false.
            return customerID > 0;
        }
    }
}
