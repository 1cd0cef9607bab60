/*
 * Edits custom fields in a Syncfusion grid. On each selection change, it sends the grid's selected
 * rows to the bound view model as a list of DataRowView. Any exception raised while doing so is
 * shown through the view model's Message instead of escaping the event handler. Two handlers open
 * help content outside the application with Process.Start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Common;
using Syncfusion.UI.Xaml.Grid;
using Main.ViewModel;
using Syncfusion.Windows.Tools.Controls;

namespace Main.View
{
    public partial class CustomFieldsEditorView : UserControl
    {
        private DataRowView drvChanged;

        #region Constructors

        public CustomFieldsEditorView()
        {
            InitializeComponent();
        }

        #endregion // Constructors

        #region Event Handlers

        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a URL string opens it with the system's default handler.
            Process.Start("http://docs.listingtool.example/userguide/html/custom_fields_1.htm");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired((UserControl)this))
            {
                #region Unregistration of Names

                this.UnregisterName("dataGrid");
                this.UnregisterName("dgcDefaultValue");

                #endregion // Unregistration of Names

                this.DataContext = null;
            }
        }

        private void Show_HowToCreateAndUseCustomFields(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.youtube.com/watch?v=_ccWN1kGfrA");
        }

        private void DataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // The view model is looked up before the try so the catch can report errors through
            // it. If there is none, the error is swallowed.
            CustomFieldsEditorViewModel cfevm = this.DataContext as CustomFieldsEditorViewModel;

            try
            {
                this.HandleSelectionChanged();
            }
            catch (Exception ex)
            {
                if (cfevm != null)
                {
                    cfevm.Message = new ErrorMessageType("Unexpected error: " + ex.Message);
                }
            }
            finally
            {
                this.drvChanged = null;
            }
        }

        private void HandleSelectionChanged()
        {
            CustomFieldsEditorViewModel cfevm = this.DataContext as CustomFieldsEditorViewModel;
            if (cfevm == null)
            {
                return;
            }

            // A null selection collection is sent to the view model as null, not as an empty list.
            if (this.dataGrid.SelectedItems == null)
            {
                cfevm.SelectedCustomFields = null;
                return;
            }

            // Each selected item is cast with "as", so a grid item that is not a DataRowView
            // becomes a null entry in the list.
            List<DataRowView> selectedCustomFieldsNewValue = new List<DataRowView>();
            foreach (object item in this.dataGrid.SelectedItems)
            {
                selectedCustomFieldsNewValue.Add(item as DataRowView);
            }

            // The whole list is assigned in one step, so the view model receives the complete new
            // selection at once.
            cfevm.SelectedCustomFields = selectedCustomFieldsNewValue;
        }

        private void DataGrid_CurrentCellValueChanged(object sender, CurrentCellValueChangedEventArgs e)
        {
            this.drvChanged = e.Record as DataRowView;
        }

        #endregion // Event Handlers
    }
}
