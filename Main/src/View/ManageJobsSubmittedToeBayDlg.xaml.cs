/*
 * Syncfusion ChromelessWindow that hosts the eBay submitted-jobs view model as its DataContext
 * and, on unload, marks the event handled only when ViewHelper.UnloadViewIfRequired returns true.
 */
using Syncfusion.Windows.Shared;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageJobsSubmittedToeBayDlg.xaml
    /// </summary>
    public partial class ManageJobsSubmittedToeBayDlg : ChromelessWindow
    {
        public ManageJobsSubmittedToeBayDlg(ManageJobsSubmittedToeBayViewModel mjsvm)
        {
            InitializeComponent();
            this.DataContext = mjsvm;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
