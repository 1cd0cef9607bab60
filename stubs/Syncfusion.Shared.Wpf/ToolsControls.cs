// Stands in for Syncfusion.Tools.Wpf / Syncfusion.Shared.Wpf: ButtonAdv, CheckListBox, ComboBoxAdv, TabControlExt, TabItemExt
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>
    /// The sizes a ButtonAdv is drawn in
    /// </summary>
    public enum SizeMode
    {
        Small,
        Normal,
        Large
    }

    /// <summary>
    /// A button whose text is given by Label
    /// </summary>
    public class ButtonAdv : Button
    {
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(ButtonAdv), new PropertyMetadata(null, (d, e) => ((ButtonAdv)d).Content = e.NewValue));

        public static readonly DependencyProperty SizeModeProperty = DependencyProperty.Register(
            "SizeMode", typeof(SizeMode), typeof(ButtonAdv), new PropertyMetadata(SizeMode.Normal, (d, e) => ((ButtonAdv)d).ApplySizeMode()));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public SizeMode SizeMode
        {
            get { return (SizeMode)GetValue(SizeModeProperty); }
            set { SetValue(SizeModeProperty, value); }
        }

        private void ApplySizeMode()
        {
            this.FontSize = this.SizeMode == SizeMode.Small ? 10 : this.SizeMode == SizeMode.Large ? 16 : 12;
        }
    }

    /// <summary>
    /// A list whose items are checked in and out of SelectedItems
    /// </summary>
    public class CheckListBox : ListBox
    {
        public CheckListBox()
        {
            this.SelectionMode = SelectionMode.Multiple;
        }

        /// <summary>
        /// The checked items; setting it checks exactly the items given
        /// </summary>
        public new IList SelectedItems
        {
            get { return base.SelectedItems; }
            set { this.SetSelectedItems(value ?? new object[0]); }
        }
    }

    /// <summary>
    /// A combo box that can hold several selected items; its text lists them
    /// </summary>
    public class ComboBoxAdv : ComboBox
    {
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
            "SelectedItems", typeof(IList), typeof(ComboBoxAdv), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxAdv)d).OnSelectedItemsChanged(e)));

        public ComboBoxAdv()
        {
            this.IsEditable = true;
            this.IsReadOnly = true;
        }

        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        private void OnSelectedItemsChanged(DependencyPropertyChangedEventArgs e)
        {
            IList removed = (e.OldValue as IList) ?? new object[0];
            IList added = (e.NewValue as IList) ?? new object[0];
            this.Text = string.Join(", ", added.Cast<object>().Select(item => this.TextOf(item)));
            this.RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, removed, added));
        }

        /// <summary>
        /// Picking an item in the drop-down adds it to SelectedItems, or takes it out when it is there already
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (this.SelectedItem == null)
            {
                return;
            }
            ArrayList items = new ArrayList(this.SelectedItems ?? new object[0]);
            if (items.Contains(this.SelectedItem))
            {
                items.Remove(this.SelectedItem);
            }
            else
            {
                items.Add(this.SelectedItem);
            }
            this.SelectedIndex = -1;
            this.SelectedItems = items;
        }

        private string TextOf(object item)
        {
            if (item is System.Data.DataRowView drv && !string.IsNullOrEmpty(this.DisplayMemberPath))
            {
                return System.Convert.ToString(drv[this.DisplayMemberPath]);
            }
            return System.Convert.ToString(item);
        }
    }

    /// <summary>
    /// A tab control
    /// </summary>
    public class TabControlExt : TabControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TabItemExt();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TabItemExt;
        }
    }

    /// <summary>
    /// A tab of a TabControlExt
    /// </summary>
    public class TabItemExt : TabItem
    {
    }
}
