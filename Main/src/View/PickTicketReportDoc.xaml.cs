/*
 * Code-behind for a pick-ticket report document: it builds its XAML and, on unload, marks the
 * event handled only when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;

namespace Main.View
{
    public partial class PickTicketReportDoc
    {
        #region Constructor
        public PickTicketReportDoc()
        {
            InitializeComponent();
        }

        
        #endregion

        #region Event Handler(s)
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
            {                
                e.Handled = true;                                
            }
        }
        #endregion

    }
}
