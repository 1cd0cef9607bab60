/*
 * Code-behind for the auto list rules grid: it mirrors the rows selected in dg into the view
 * model's SelectedRules on load and on each selection change, and the create, edit and delete
 * actions read that list. Create and edit open AutoListRuleEditorDlg modally and call Initialize
 * on the view model only when the dialog returns true. Delete asks for confirmation before calling
 * DeleteSelectedRules, so SelectedRules must be current before any of these buttons act.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageAutoListRulesView.xaml
    /// </summary>
    public partial class ManageAutoListRulesView : UserControl
    {
        public ManageAutoListRulesView()
        {
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Syncs the selection once at load, so a grid that starts with rows selected is
            // reflected before the user clicks anything.
            this.HandleSelectionChanged();
            e.Handled = true;
        }

        private void dg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors nested in the grid, such as combo boxes
            // in cells; these two checks let through only events raised by dg itself.
            if (!(e.OriginalSource is DataGrid))
            {
                return;
            }

            if (e.OriginalSource as DataGrid != dg)
            {
                return;
            }

            if (this.DataContext == null)
            {
                return;
            }

            this.HandleSelectionChanged();
            e.Handled = true;
        }

        private void HandleSelectionChanged()
        {
            try
            {
                ManageAutoListRulesViewModel malrvm = this.DataContext as ManageAutoListRulesViewModel;
                if (malrvm == null)
                {
                    return;
                }

                List<DataRowView> selectedItems = new List<DataRowView>();

                // Each selected item is cast to DataRowView; if any cast or access fails, the
                // empty catch leaves SelectedRules at its previous value.
                foreach (DataRowView item in this.dg.SelectedItems)
                {
                    selectedItems.Add(item);
                }
                (this.DataContext as ManageAutoListRulesViewModel).SelectedRules = selectedItems;
            }
            catch (Exception)
            {
            }
        }

        private void dg_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.EditAutoListRule();
        }

        private void CreateNewAutoListRule_Click(object sender, RoutedEventArgs e)
        {
            // Passes 0 as the rule ID, where editing passes the selected row's RuleID.
            AutoListRuleEditorViewModel aslrevm = new AutoListRuleEditorViewModel(0);
            AutoListRuleEditorDlg aslred = new AutoListRuleEditorDlg(aslrevm);

            bool? value = aslred.ShowDialog();
            if (value == true)
            {
                (this.DataContext as ManageAutoListRulesViewModel).Initialize();
            }
        }

        private void EditAutoListRule_Click(object sender, RoutedEventArgs e)
        {
            this.EditAutoListRule();
        }

        private void EditAutoListRule()
        {
            ManageAutoListRulesViewModel malrvm = this.DataContext as ManageAutoListRulesViewModel;
            if (malrvm == null)
            {
                return;
            }

            if (malrvm.SelectedRules == null ||
                malrvm.SelectedRules.Count == 0)
            {
                malrvm.Message = new ErrorMessageType("Please select a rule to edit");
            }
            else
            {
                // Only the first selected row is edited: with three rules selected, only the
                // RuleID of SelectedRules[0] is passed to the editor.
                AutoListRuleEditorViewModel aslrevm = new AutoListRuleEditorViewModel(Convert.ToUInt32(malrvm.SelectedRules[0]["RuleID"]));
                AutoListRuleEditorDlg aslred = new AutoListRuleEditorDlg(aslrevm);

                bool? value = aslred.ShowDialog();
                if (value == true)
                {
                    (this.DataContext as ManageAutoListRulesViewModel).Initialize();
                }
            }
        }

        private void DeleteSelectedAutoListRules_Click(object sender, RoutedEventArgs e)
        {
            ManageAutoListRulesViewModel malrvm = this.DataContext as ManageAutoListRulesViewModel;
            if (malrvm == null)
            {
                return;
            }

            if (malrvm.SelectedRules == null ||
                malrvm.SelectedRules.Count == 0)
            {
                malrvm.Message = new ErrorMessageType("At least one rule must be selected");
                return;
            }

            // Cancel is the default result, so pressing Enter does not delete; with 3 rows
            // selected the text reads You are deleting 3 rules.
            if (MessageBox.Show(string.Format("You are deleting {0} rules", malrvm.SelectedRules.Count),
                                "Delete Auto List Rules",
                                MessageBoxButton.OKCancel,
                                MessageBoxImage.Warning,
                                MessageBoxResult.Cancel) == MessageBoxResult.OK)
            {
                malrvm.DeleteSelectedRules();
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Releases the grid's registered name only when ViewHelper.UnloadViewIfRequired
                // returns true.
                this.UnregisterName("dg");
                e.Handled = true;
            }
        }
    }
}
