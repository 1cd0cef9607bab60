/*
 * Code-behind for the listing editor's action buttons, each working on the CreateListingViewModel
 * held in DataContext. Preview saves the listing and expands its template to HTML through
 * BLManager. It writes that HTML to a file in the user's documents folder and opens it, disabling
 * the UI and showing a stand-by message meanwhile. Both submit buttons share Submit, which decides
 * whether to show a scheduling dialog, copies the chosen options back into the editor's scheduling
 * view model, then runs the submit or submit-and-close command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using System.Diagnostics;
using Main.ViewModel;
using Main.Helper;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingButtonsView.xaml
    /// </summary>
    public partial class CreateListingButtonsView : UserControl
    {
        public CreateListingButtonsView()
        {
            InitializeComponent();
        }

        #region BUTTONS COMMAND EVENTS

        private void PreviewListing_Click(object sender, RoutedEventArgs e)
        {
            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;

            if (clvm == null)
            {
                return;
            }

            InfoMessageType standByMessage = new InfoMessageType("Generating Preview. Please stand by...");

            try
            {
                // The UI is disabled and the stand-by message set first; every return below still
                // passes through finally, which re-enables the UI.
                clvm.IsUIEnabled = false;
                clvm.Message = standByMessage;

                // Lets pending dispatcher work run, so the disabled state and the message are
                // drawn before the save starts.
                UtilsType.DoEvents();
                                
                if (clvm.SelectSiteAndSellerAccountViewModelObj == null)
                {
                    clvm.Message = new ErrorMessageType("Please select a site first");
                    return;
                }

                if (String.IsNullOrWhiteSpace(clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID))
                {
                    clvm.Message = new ErrorMessageType("Please select an eBay account first");
                    return;
                }

                // The result is an object array: element 0 holds the success flag and element 1
                // the listing ID.
                object[] output = clvm.SaveListingOrTemplate(false, true, true, false);
                bool success = Convert.ToBoolean(output[0]);
                Int64 ListingID = Convert.ToInt64(output[1]);

                // On failure the handler just returns; any message other than the stand-by one
                // survives the finally block.
                if (!success)
                {
                    return;
                }
                
                string html = BLManager.ExpandListingTemplate(clvm);

                // Save HTML code somewhere and send it to a browser to open it
                string Filename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DateTime.Now.Ticks.ToString() + ".html");
                // The name is the current tick count plus .html under the Personal folder, so each
                // preview writes a new file.
                using (var writer = System.IO.File.CreateText(Filename))
                {
                    try
                    {
                        byte[] victimBytes = System.Text.Encoding.UTF8.GetBytes(html);
                        string victimString = System.Text.Encoding.UTF8.GetString(victimBytes);
                        writer.Write(victimString);
                    }
                    catch (Exception ex)
                    {
                        // A write error is shown and logged, but the file is still opened below.
                        clvm.Message = new ErrorMessageType(ex.Message);
                        LogManagerType.LogException(BaseViewModel.LogManager, ex);
                    }
                }

                // Opens the file through the shell, so the program registered for .html shows the
                // preview.
                Process.Start(Filename);
            }
            catch (Exception ex)
            {
                // Other failures are only logged; finally then removes the stand-by message and no
                // error text is shown.
                LogManagerType.LogException(BaseViewModel.LogManager, ex);
            }
            finally
            {
                // The reference comparison clears only the stand-by message, so validation errors
                // set above stay visible after the UI is re-enabled.
                if (ReferenceEquals(clvm.Message, standByMessage))
                {
                    clvm.Message = null;
                }
                clvm.IsUIEnabled = true;
            }
        }

        private void SubmitListingCommand_Click(object sender, RoutedEventArgs e)
        {
            Submit();
        }

        private void SubmitListingAndCloseCommand_Click(object sender, RoutedEventArgs e)
        {
            Submit(true);
        }

        private void Submit(bool closeEditor = false)
        {
            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;

            if (clvm == null)
            {
                return;
            }

            bool submitUIFlag = true;
            // When scheduling options are hidden, no dialog is shown and the listing is submitted
            // without scheduling, unless the revise check below turns the dialog back on.
            if (clvm.HideSchedulingOptions)
            {
                submitUIFlag = false;
            }

            // For an active listing being revised, the outcome depends on the stored start time.
            // With no start time the dialog is shown. If the start time, converted to local time,
            // is already past, the dialog is suppressed. A future start time shows the dialog with
            // the WL scheduling option disabled.
            if(clvm.InitializedUsingListingMode == ListingModesEnum.Revise
                && clvm.ListingStatusCode == eBayAPIManager.ebaySvc.ListingStatusCodeType.Active)// revise mode select active update submit UI
            {
                if (clvm.DrListing["StartTime"] != DBNull.Value)
                {
                    if (Convert.ToDateTime(clvm.DrListing["StartTime"]).ToLocalTime() < DateTime.Now)
                    {
                        submitUIFlag = false;
                    }
                    else
                    {
                        clvm.CreateListingForSchedulingViewModelObj.UseWLSchedulingEnabled = false;
                        submitUIFlag = true;
                    }
                }
                else
                {
                    submitUIFlag = true;
                }
            }
            
            // Show a submit dialog
            if (submitUIFlag)
            {
                // The dialog edits a copy, so cancelling leaves the editor's scheduling settings
                // untouched.
                CreateListingForSchedulingViewModel clrvm = new CreateListingForSchedulingViewModel(false)
                {
                    UseNoScheduling = clvm.CreateListingForSchedulingViewModelObj.UseNoScheduling,
                    UseWLScheduling = clvm.CreateListingForSchedulingViewModelObj.UseWLScheduling,
                    UseeBayScheduling = clvm.CreateListingForSchedulingViewModelObj.UseeBayScheduling,
                    UseWLSchedulingEnabled = clvm.CreateListingForSchedulingViewModelObj.UseWLSchedulingEnabled,
                    ScheduledDateTime = clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime
                };

                CreateListingForSchedulingDlg reason = new CreateListingForSchedulingDlg(clrvm);

                bool? retVal = reason.ShowDialog();
                bool yes = true;

                // Both false and null (window closed without a result) abort the submit.
                if (retVal != yes)
                {
                    return;
                }

                // Only these four values are copied back; UseWLSchedulingEnabled keeps its earlier
                // value.
                clvm.CreateListingForSchedulingViewModelObj.UseNoScheduling = clrvm.UseNoScheduling;
                clvm.CreateListingForSchedulingViewModelObj.UseWLScheduling = clrvm.UseWLScheduling;
                clvm.CreateListingForSchedulingViewModelObj.UseeBayScheduling = clrvm.UseeBayScheduling;
                clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime = clrvm.ScheduledDateTime;

            }
            else
            {
                // Without the dialog, the listing is always submitted with no scheduling.
                clvm.CreateListingForSchedulingViewModelObj.UseNoScheduling = true;
            }

            // Exactly one of the two commands runs per click, each with a null parameter.
            if (closeEditor)
            {
                clvm.SubmitListingAndCloseCommand.Execute(null);
                return;
            }

            clvm.SubmitListingCommand.Execute(null);
            

        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.DataContext = null;
            }
        }

        private void Show_HowToCreateListingUsingTheEditor(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.youtube.com/watch?v=SnJhCpcGOhI&t=458s");
        }
    }
}
