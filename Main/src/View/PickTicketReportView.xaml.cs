/*
 * Code-behind for the pick-ticket report view. On unload, and only if
 * ViewHelper.UnloadViewIfRequired returns true, it removes the registered dgPickTicket name and
 * marks the event handled; otherwise nothing is cleaned up.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class PickTicketReportView
    {
        #region Constructor
        public PickTicketReportView()
        {
            InitializeComponent();
        }

        
        #endregion

        #region Event Handler(s)
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this)) return;

            // Perform all Unloaded actions below
            //--------------------------------------

            UnregisterName("dgPickTicket");
            e.Handled = true;
        }
        #endregion
    }
}
