/*
 * Shows primary and secondary eBay category pickers for a SelectCategoryViewModel. Each picker
 * offers a combo box, a typed ID box, a hyperlink breadcrumb trail and a suggested-categories
 * dialog, and every route ends by setting SelectedCategoryID or SelectedSecondaryCategoryID on the
 * view model. The view reacts to the resulting changes through two EventBus subscriptions. Those
 * subscriptions are taken in Loaded and released in Unloaded. On each change the breadcrumbs are
 * rebuilt and the matching combo box is enabled or disabled. A hyperlink Tag prefix "S-" marks
 * breadcrumbs that belong to the secondary picker.
 */
using Common;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Main.ViewModel;

namespace Main.View
{
    public partial class SelectCategoryView : UserControl
    {
        public SelectCategoryView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Subscribing here rather than in the constructor pairs each subscription with the
            // unsubscribe in Unloaded, so a reloaded view holds one handler per bus.
            EventBus<CategoryChangedEventObj>.Instance.MessageHandler += OnCategoryChangedEvent;
            EventBus<SecondaryCategoryChangedEventObj>.Instance.MessageHandler += OnSecondaryCategoryChangedEvent;
            // Draws both pickers once at load, since no change event may arrive for the current
            // selection.
            HandleCategoryChange();
            HandleSecondaryCategoryChange();
        }

        /// <summary>
        /// The event bus handlers are released on every unload, as Loaded takes them again; names
        /// and DataContext only when UnloadViewIfRequired returns true.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            EventBus<CategoryChangedEventObj>.Instance.MessageHandler -= OnCategoryChangedEvent;
            EventBus<SecondaryCategoryChangedEventObj>.Instance.MessageHandler -= OnSecondaryCategoryChangedEvent;
            if (!ViewHelper.UnloadViewIfRequired(this))
                return;
            this.UnregisterName("cmbCategories");
            this.UnregisterName("txtCategoryID");
            this.UnregisterName("cmbSecondaryCategories");
            this.UnregisterName("txtSecondaryCategoryID");
            this.DataContext = null;
        }

        private void OnCategoryChangedEvent(object sender, EventBusEventArgs<CategoryChangedEventObj> arg)
        {
            // The bus may raise events off the UI thread, so the work is marshalled with a
            // synchronous Send-priority Invoke. The null-conditional skips it when there is no
            // current Application.
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                HandleCategoryChange();
            }), DispatcherPriority.Send);
        }

        private void OnSecondaryCategoryChangedEvent(object sender, EventBusEventArgs<SecondaryCategoryChangedEventObj> arg)
        {
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                HandleSecondaryCategoryChange();
            }), DispatcherPriority.Send);
        }

        /// <summary>
        /// Does nothing until the DataContext is a SelectCategoryViewModel, which covers events
        /// arriving before binding or after the DataContext is cleared on unload.
        /// </summary>
        private void HandleCategoryChange()
        {
            SelectCategoryViewModel vm = this.DataContext as SelectCategoryViewModel;
            if (vm == null) return;
            ShowCategoryBreadCrumbs(isPrimary: true);
            SetCategoryComboEnabledState(isPrimary: true, vm.GetSite(), vm.SelectedCategoryID);
        }

        private void HandleSecondaryCategoryChange()
        {
            SelectCategoryViewModel vm = this.DataContext as SelectCategoryViewModel;
            if (vm == null) return;
            ShowCategoryBreadCrumbs(isPrimary: false);
            SetCategoryComboEnabledState(isPrimary: false, vm.GetSite(), vm.SelectedSecondaryCategoryID);
        }

        private void CmbCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            // A null selection, such as when the combo's items are replaced, is ignored rather
            // than clearing the chosen category.
            if (this.cmbCategories.SelectedItem == null) return;
            SelectCategoryViewModel vm = this.DataContext as SelectCategoryViewModel;
            if (vm == null) return;

            SetMessage(null);
            // Selected items are DataRowViews, and the ID comes from their CategoryID column read
            // as a string. A non-string value yields null.
            vm.SelectedCategoryID = (this.cmbCategories.SelectedItem as DataRowView)["CategoryID"] as string;
        }

        private void CmbSecondaryCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            if (this.cmbSecondaryCategories.SelectedItem == null) return;

            SetMessage(null);
            (this.DataContext as SelectCategoryViewModel).SelectedSecondaryCategoryID = (this.cmbSecondaryCategories.SelectedItem as DataRowView)["CategoryID"] as string;
        }

        /// <summary>
        /// The combo is disabled only when its list exists and is empty. A null list leaves it
        /// enabled, and so does a list with any rows.
        /// </summary>
        private void SetCategoryComboEnabledState(bool isPrimary, SiteCodeType siteCode, string categoryId)
        {
            if (isPrimary)
            {
                if ((this.DataContext as SelectCategoryViewModel).AvailableCategories != null &&
                    (this.DataContext as SelectCategoryViewModel).AvailableCategories.Count == 0)
                    this.cmbCategories.IsEnabled = false;
                else
                    this.cmbCategories.IsEnabled = true;
            }
            else
            {
                if ((this.DataContext as SelectCategoryViewModel).AvailableSecondaryCategories != null &&
                    (this.DataContext as SelectCategoryViewModel).AvailableSecondaryCategories.Count == 0)
                    this.cmbSecondaryCategories.IsEnabled = false;
                else
                    this.cmbSecondaryCategories.IsEnabled = true;
            }
        }

        /// <summary>
        /// Rebuilds a breadcrumb trail from the view model's selected-category path. The trail has
        /// a Root link followed by one link per category row.
        /// </summary>
        private void ShowCategoryBreadCrumbs(bool isPrimary)
        {
            SelectCategoryViewModel vm = this.DataContext as SelectCategoryViewModel;
            if (vm == null) return;

            DockPanel pnl = null;
            List<DataRowView> categoryList;
            if (isPrimary)
            {
                pnl = this.pnlBreadCrumbs;
                categoryList = vm.SelectedCategories.AsList();
            }
            else
            {
                pnl = this.pnlSecondaryBreadCrumbs;
                categoryList = vm.SelectedSecondaryCategories.AsList();
            }

            // Detaches Hl_Click from the old links before they are cleared, so discarded
            // hyperlinks no longer hold a handler on this view.
            foreach (var child in pnl.Children)
            {
                var label = child as Label;
                if (label != null && label.Content is Hyperlink)
                {
                    (label.Content as Hyperlink).Click -= Hl_Click;
                }
            }
            pnl.Children.Clear();

            Hyperlink link = new Hyperlink();
            link.Click += Hl_Click;
            // The primary Root tag is null and the secondary Root tag is the bare prefix "S-".
            // Hl_Click turns these into a null or empty category ID, which returns that picker to
            // the top level.
            link.Tag = isPrimary ? null : "S-";
            link.Inlines.Add("Root");
            Label label1 = new Label()
            {
                Margin = new Thickness(3.0),
                Padding = new Thickness(0.0),
                Content = link
            };
            pnl.Children.Add((UIElement)label1);
            // With no selected path, only the Root link is shown.
            if (categoryList == null) return;
            foreach (DataRowView item in categoryList)
            {
                // Building stops at the first null row, so no later rows are shown.
                if (item == null) return;
                link = new Hyperlink();
                link.Click += Hl_Click;
                // For example, a row with CategoryID "9355" is tagged "9355" in the primary trail
                // and "S-9355" in the secondary trail.
                link.Tag = isPrimary ? (string)item["CategoryID"] : "S-" + item["CategoryID"]?.ToString();
                link.Inlines.Add((string)item["CategoryName"]);
                Label label2 = new Label()
                {
                    Margin = new Thickness(3.0),
                    Padding = new Thickness(0.0),
                    Content = link
                };
                pnl.Children.Add((UIElement)label2);
            }
        }

        private void SetMessage(AbstractMessageType message)
        {
            (this.DataContext as SelectCategoryViewModel).Message = message;
        }

        private void Hl_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            SetMessage(null);

            // Decodes the tag set in ShowCategoryBreadCrumbs. For example, "S-9355" sets the
            // secondary ID to "9355", and "9355" or a null tag sets the primary ID unchanged.
            string tag = (sender as Hyperlink).Tag as string;
            if (!string.IsNullOrWhiteSpace(tag) && tag.StartsWith("S-"))
            {
                // Replace removes every occurrence of "S-", not only the leading one.
                string secondaryCategoryCatgoryId = tag.Replace("S-", "");
                (this.DataContext as SelectCategoryViewModel).SelectedSecondaryCategoryID = secondaryCategoryCatgoryId;
            }
            else
            {
                string primaryCatgoryId = tag;
                (this.DataContext as SelectCategoryViewModel).SelectedCategoryID = primaryCatgoryId;
            }
        }

        /// <summary>
        /// Commits the typed ID when the text box loses focus. The OriginalSource check ignores
        /// focus events bubbled up from other elements.
        /// </summary>
        private void TxtCategoryID_LostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (!(e.OriginalSource is TextBox)) return;
            (this.DataContext as SelectCategoryViewModel).SelectedCategoryID = txtCategoryID.Text;
        }

        private void TxtSecondaryCategoryID_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            e.Handled = true;
            if (!(e.OriginalSource is TextBox)) return;
            (this.DataContext as SelectCategoryViewModel).SelectedSecondaryCategoryID = txtSecondaryCategoryID.Text;
        }

        private void GetSuggestedCategoriesPrimary_Click(object sender, RoutedEventArgs e)
        {
            GetSuggestedCategories(true);
        }

        private void GetSuggestedCategoriesSecondary_Click(object sender, RoutedEventArgs e)
        {
            GetSuggestedCategories(false);
        }

        /// <summary>
        /// Shows the suggestion dialog modally for the view model's site. The chosen ID is applied
        /// only when the dialog returns true, so cancel or close leaves the selection unchanged.
        /// </summary>
        private void GetSuggestedCategories(bool forPrimary)
        {
            SelectCategoryViewModel vm = (SelectCategoryViewModel)this.DataContext;
            GetSuggestedCategoriesDlg suggestedCatWnd = new GetSuggestedCategoriesDlg(vm.GetSite());
            bool? result = suggestedCatWnd.ShowDialog();
            if (result == true)
            {
                if (forPrimary)
                    vm.SelectedCategoryID = suggestedCatWnd.SelectedCategoryID();
                else
                    vm.SelectedSecondaryCategoryID = suggestedCatWnd.SelectedCategoryID();
            }
        }
    }
}
