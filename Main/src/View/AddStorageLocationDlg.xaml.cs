/*
 * Dialog for adding a storage location, built around the view model handed to its constructor: the
 * title is cleared, the model is bound as DataContext and tooltips follow the shared setting. Each
 * DataContext change closes the window if the model's CloseDialog flag is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

using Syncfusion.Windows.Shared;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddStorageLocationDlg.xaml
    /// </summary>
    public partial class AddStorageLocationDlg : ChromelessWindow
    {
        #region Construction

        public AddStorageLocationDlg(AddStorageLocationViewModel aslvm)
        {
            InitializeComponent();

            aslvm.ViewTitle = string.Empty;
            this.DataContext = aslvm;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }//ctor

        #endregion //Construction

        #region Event Handlers

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext == null)
            {
                return;
            }

            AddStorageLocationViewModel aslvm = this.DataContext as AddStorageLocationViewModel;

            if (aslvm.CloseDialog)
            {
                this.Close();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when the helper signals the unload was carried out;
            // otherwise it keeps routing.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        #endregion //Event Handlers
    }//end class AddStorageLocationDlg
}//end namespace Main.View
