/*
 * Copies the tag grid's selection into the view model's SelectedTags as a list of DataRowView
 * items. On unload it lets the shared helper decide whether to unregister the sv name and stop the
 * event.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageAdTemplateTagsView.xaml
    /// </summary>
    public partial class ManageAdTemplateTagsView : UserControl
    {
        public ManageAdTemplateTagsView()
        {
            InitializeComponent();
        }

        void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ManageAdTemplateTagsViewModel currentViewModel = this.DataContext as ManageAdTemplateTagsViewModel;
            if (currentViewModel == null) return;            

            // The sender is cast to DataGrid, so this handler works only when attached to a
            // DataGrid's SelectionChanged event.
            DataGrid dg = sender as DataGrid;

            if (dg.SelectedItems == null)
            {
                currentViewModel.SelectedTags = null;
                return;
            }
            else
            {
                // Items are converted with as, so any selected item that is not a DataRowView
                // becomes a null entry rather than an error.
                List<DataRowView> drvs = new List<DataRowView>();
                foreach (var item in dg.SelectedItems)
                { drvs.Add(item as DataRowView); }
                currentViewModel.SelectedTags = drvs;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("sv");
                e.Handled = true;
            }
        }        
    }
}
