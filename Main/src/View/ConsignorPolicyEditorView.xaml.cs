/*
 * Code-behind for the consignor policy editor, whose DataGrid edits DataRowView rows. It focuses
 * the policy name on load and fills defaults into new rows and rows with no policy type. It
 * discards a pending row edit when the grid unloads, and releases the fldPolicyName and dg names
 * when ViewHelper approves the unload.
 */
using Main.DataObject;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
  public partial class ConsignorPolicyEditorView : UserControl
  {
    public ConsignorPolicyEditorView()
    {
      InitializeComponent();
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      fldPolicyName.Focus();
    }

    private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
    {
      DataRowView dataRow = e.Row.Item as DataRowView;
      // A row whose PolicyType is still DBNull gets Standard, stored as a string, before its edit
      // begins.
      if (dataRow["PolicyType"] == DBNull.Value)
      {
        dataRow["PolicyType"] = PolicyTypeEnum.Standard.ToString();
      }
    }

    private void DataGrid_AddingNewItem(object sender, AddingNewItemEventArgs e)
    {

    }

    /// <summary>
    /// New rows start with buyer-paid shipping counted in the sale amount and incurred shipping not
    /// excluded from expenses.
    /// </summary>
    private void DataGrid_InitializingNewItem(object sender, InitializingNewItemEventArgs e)
    {
      (e.NewItem as DataRowView).Row["SaleAmountIncludesBuyerPaidShipping"] = true;
      (e.NewItem as DataRowView).Row["ExcludeShippingIncurredFromExpenses"] = false;
    }

    /// <summary>
    /// Cancels any uncommitted row edit as the grid unloads, so a half-edited row is discarded
    /// rather than kept.
    /// </summary>
    private void DataGrid_Unloaded(object sender, RoutedEventArgs e)
    {
      (sender as DataGrid).CancelEdit(DataGridEditingUnit.Row);
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (ViewHelper.UnloadViewIfRequired(this))
      {
        this.UnregisterName("fldPolicyName");
        this.UnregisterName("dg");
        e.Handled = true;
      }
    }
  }
}
