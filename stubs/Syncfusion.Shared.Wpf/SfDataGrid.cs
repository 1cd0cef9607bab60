// Stands in for Syncfusion.SfGrid.WPF: SfDataGrid, its columns, its events and GridSelectionController, on a WPF DataGrid
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Syncfusion.UI.Xaml.Grid
{
    public enum GridSelectionMode
    {
        None,
        Single,
        Multiple,
        Extended
    }

    public enum GridRegion
    {
        None,
        Header,
        HeaderFooter,
        Grid
    }

    public enum QueryColumnDraggingReason
    {
        Dropped
    }

    /// <summary>
    /// The grid: its records, columns and selection are shown and edited by a WPF DataGrid it holds
    /// </summary>
    public class SfDataGrid : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(SfDataGrid),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SfDataGrid)d).grid.SelectedItem = e.NewValue));
        /// <summary>
        /// Unlike Syncfusion's grid, None still lets a row be selected here. Multiple behaves as
        /// Extended, so Ctrl or Shift is needed to add rows, where Syncfusion's Multiple toggles
        /// each clicked row.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(GridSelectionMode), typeof(SfDataGrid),
            new PropertyMetadata(GridSelectionMode.Single, (d, e) => ((SfDataGrid)d).grid.SelectionMode = (GridSelectionMode)e.NewValue == GridSelectionMode.Single || (GridSelectionMode)e.NewValue == GridSelectionMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(SfDataGrid),
            new PropertyMetadata(false, (d, e) => ((SfDataGrid)d).grid.IsReadOnly = (bool)e.NewValue));
        public static readonly DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register("AutoGenerateColumns", typeof(bool), typeof(SfDataGrid), new PropertyMetadata(true));
        public static readonly DependencyProperty AllowDraggingColumnsProperty = DependencyProperty.Register("AllowDraggingColumns", typeof(bool), typeof(SfDataGrid),
            new PropertyMetadata(false, (d, e) => ((SfDataGrid)d).grid.CanUserReorderColumns = (bool)e.NewValue));
        public static readonly DependencyProperty AllowResizingColumnsProperty = DependencyProperty.Register("AllowResizingColumns", typeof(bool), typeof(SfDataGrid),
            new PropertyMetadata(false, (d, e) => ((SfDataGrid)d).grid.CanUserResizeColumns = (bool)e.NewValue));
        public static readonly DependencyProperty RecordContextMenuProperty = DependencyProperty.Register("RecordContextMenu", typeof(ContextMenu), typeof(SfDataGrid));

        private readonly DataGrid grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, CanUserReorderColumns = false, CanUserResizeColumns = false };
        private readonly DependencyPropertyDescriptor widthDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.WidthProperty, typeof(DataGridColumn));
        private bool reordering;
        private int dragFrom;

        public SfDataGrid()
        {
            this.Template = null;
            this.Columns = new Columns();
            this.Columns.CollectionChanged += this.Columns_CollectionChanged;
            this.GroupColumnDescriptions = new ObservableCollection<GroupColumnDescription>();
            this.GroupColumnDescriptions.CollectionChanged += (s, e) => this.ApplyGrouping();
            this.GridColumnDragDropController = new GridColumnDragDropController(this.grid);
            this.SerializationController = new SerializationController(this);
            this.grid.SelectionChanged += this.Grid_SelectionChanged;
            this.grid.ColumnReordering += (s, e) => this.dragFrom = e.Column.DisplayIndex;
            this.grid.ColumnReordered += this.Grid_ColumnReordered;
            this.grid.LoadingRow += this.Grid_LoadingRow;
            this.grid.BeginningEdit += this.Grid_BeginningEdit;
            this.grid.CellEditEnding += this.Grid_CellEditEnding;
            this.grid.PreviewKeyDown += (s, e) => this.SelectionController?.HandleKeyDown(e);
            this.grid.ContextMenuOpening += this.Grid_ContextMenuOpening;
            this.AddVisualChild(this.grid);
            this.AddLogicalChild(this.grid);
        }

        public event EventHandler<GridItemsSourceChangedEventArgs> ItemsSourceChanged;
        public event GridSelectionChangedEventHandler SelectionChanged;
        public event EventHandler<AutoGeneratingColumnArgs> AutoGeneratingColumn;
        public event EventHandler<QueryColumnDraggingEventArgs> QueryColumnDragging;
        public event EventHandler<ResizingColumnsEventArgs> ResizingColumns;
        public event EventHandler<QueryRowHeightEventArgs> QueryRowHeight;
        public event EventHandler<CurrentCellBeginEditEventArgs> CurrentCellBeginEdit;
        public event EventHandler<CurrentCellEndEditEventArgs> CurrentCellEndEdit;
        public event EventHandler<CurrentCellValueChangedEventArgs> CurrentCellValueChanged;

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IList SelectedItems
        {
            get { return this.grid.SelectedItems; }
        }

        public GridSelectionMode SelectionMode
        {
            get { return (GridSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool AutoGenerateColumns
        {
            get { return (bool)GetValue(AutoGenerateColumnsProperty); }
            set { SetValue(AutoGenerateColumnsProperty, value); }
        }

        public bool AllowDraggingColumns
        {
            get { return (bool)GetValue(AllowDraggingColumnsProperty); }
            set { SetValue(AllowDraggingColumnsProperty, value); }
        }

        public bool AllowResizingColumns
        {
            get { return (bool)GetValue(AllowResizingColumnsProperty); }
            set { SetValue(AllowResizingColumnsProperty, value); }
        }

        /// <summary>
        /// The menu shown on a right click on a record; the grid's own ContextMenu shows elsewhere
        /// </summary>
        public ContextMenu RecordContextMenu
        {
            get { return (ContextMenu)GetValue(RecordContextMenuProperty); }
            set { SetValue(RecordContextMenuProperty, value); }
        }

        /// <summary>
        /// The columns in the order they are shown
        /// </summary>
        public Columns Columns { get; }

        public ObservableCollection<GroupColumnDescription> GroupColumnDescriptions { get; }

        public GridColumnDragDropController GridColumnDragDropController { get; }

        public GridSelectionController SelectionController { get; set; }

        public SerializationController SerializationController { get; set; }

        /// <summary>
        /// The records as shown: sorted, filtered and grouped
        /// </summary>
        public ICollectionView View
        {
            // This is WPF's default view of ItemsSource, shared by every control bound to the same
            // source; Syncfusion's grid builds its own view of a different type.
            get { return this.ItemsSource == null ? null : CollectionViewSource.GetDefaultView(this.ItemsSource); }
        }

        public void SelectAll(bool canFocus = true)
        {
            this.grid.SelectAll();
            if (canFocus)
            {
                this.grid.Focus();
            }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.grid;
        }

        protected override IEnumerator LogicalChildren
        {
            get { return new object[] { this.grid }.GetEnumerator(); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            this.grid.Measure(constraint);
            return this.grid.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            this.grid.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            this.grid.ItemsSource = newValue;
            if (this.AutoGenerateColumns)
            {
                this.GenerateColumns(newValue);
            }
            this.ApplyGrouping();
            this.ItemsSourceChanged?.Invoke(this, new GridItemsSourceChangedEventArgs());
        }

        /// <summary>
        /// One column for each field of the records: the table's columns of a DataView, else the public properties
        /// </summary>
        private void GenerateColumns(IEnumerable source)
        {
            foreach (GridColumn column in this.Columns.Where(c => c.IsAutoGenerated).ToList())
            {
                this.Columns.Remove(column);
            }
            if (source == null)
            {
                return;
            }
            var fields = source is DataView dv
                ? dv.Table.Columns.Cast<DataColumn>().Select(c => new { Name = c.ColumnName, Type = c.DataType })
                : (source.GetType().GetInterfaces().Concat(new[] { source.GetType() })
                      .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>))
                      .Select(t => t.GetGenericArguments()[0]).FirstOrDefault() ?? typeof(object))
                  .GetProperties().Select(p => new { Name = p.Name, Type = p.PropertyType });
            foreach (var field in fields)
            {
                Type type = Nullable.GetUnderlyingType(field.Type) ?? field.Type;
                GridColumn column = type.IsPrimitive && type != typeof(bool) || type == typeof(decimal)
                    ? new GridNumericColumn() : new GridTextColumn();
                column.MappingName = field.Name;
                column.HeaderText = field.Name;
                column.IsAutoGenerated = true;
                AutoGeneratingColumnArgs args = new AutoGeneratingColumnArgs(column);
                this.AutoGeneratingColumn?.Invoke(this, args);
                if (!args.Cancel && args.Column != null)
                {
                    args.Column.IsAutoGenerated = true;
                    this.Columns.Add(args.Column);
                }
            }
        }

        private void ApplyGrouping()
        {
            ICollectionView view = this.View;
            if (view == null || !view.CanGroup)
            {
                return;
            }
            view.GroupDescriptions.Clear();
            foreach (GroupColumnDescription description in this.GroupColumnDescriptions)
            {
                view.GroupDescriptions.Add(new PropertyGroupDescription(description.ColumnName));
            }
        }

        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.reordering)
            {
                return;
            }
            foreach (DataGridColumn column in this.grid.Columns)
            {
                this.widthDescriptor.RemoveValueChanged(column, this.Column_WidthChanged);
            }
            this.grid.Columns.Clear();
            foreach (GridColumn column in this.Columns)
            {
                this.grid.Columns.Add(column);
                this.widthDescriptor.AddValueChanged(column, this.Column_WidthChanged);
            }
        }

        private void Column_WidthChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // This is raised after a width has already changed, with empty args. A handler
                // cannot cancel the change or read the new width, as it can with Syncfusion's
                // ResizingColumns.
                this.ResizingColumns?.Invoke(this, new ResizingColumnsEventArgs());
            }
        }

        private void Grid_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            int to = e.Column.DisplayIndex;
            this.reordering = true;
            this.Columns.Move(this.dragFrom, to);
            this.reordering = false;
            // This is raised only once, after the move is done, and Dropped is its only reason.
            // Syncfusion's grid also raises it as a drag starts and moves, and lets a handler
            // cancel it.
            this.QueryColumnDragging?.Invoke(this, new QueryColumnDraggingEventArgs(QueryColumnDraggingReason.Dropped, this.dragFrom, to, Mouse.GetPosition(this.grid)));
        }

        private void Grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!ReferenceEquals(e.OriginalSource, this.grid))
            {
                return;
            }
            this.SetCurrentValue(SelectedItemProperty, this.grid.SelectedItem);
            this.SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(this));
        }

        private void Grid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Unlike Syncfusion's, these args carry no row index, so a handler cannot tell rows
            // apart and one height applies to each handled row.
            QueryRowHeightEventArgs args = new QueryRowHeightEventArgs();
            this.QueryRowHeight?.Invoke(this, args);
            if (args.Handled)
            {
                e.Row.Height = args.Height;
            }
        }

        private void Grid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Unlike Syncfusion's, these args name no row or column; only Cancel is read back.
            CurrentCellBeginEditEventArgs args = new CurrentCellBeginEditEventArgs();
            this.CurrentCellBeginEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        private void Grid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit)
            {
                return;
            }
            object record = e.Row.Item;
            // the value reaches the record once the edit is committed
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.CurrentCellValueChanged?.Invoke(this, new CurrentCellValueChangedEventArgs(record));
                this.CurrentCellEndEdit?.Invoke(this, new CurrentCellEndEditEventArgs());
            }));
        }

        private void Grid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            DependencyObject source = e.OriginalSource as DependencyObject;
            while (source != null && !(source is DataGridRow))
            {
                source = VisualTreeHelper.GetParent(source);
            }
            ContextMenu menu = source != null && this.RecordContextMenu != null ? this.RecordContextMenu : this.ContextMenu;
            if (menu == null)
            {
                return;
            }
            menu.PlacementTarget = this;
            menu.DataContext = this.DataContext;
            menu.IsOpen = true;
            e.Handled = true;
        }
    }

    /// <summary>
    /// The grid's columns; enumerating gives GridColumns
    /// </summary>
    public class Columns : ObservableCollection<DataGridColumn>
    {
        public new System.Collections.Generic.IEnumerator<GridColumn> GetEnumerator()
        {
            return this.Items.Cast<GridColumn>().GetEnumerator();
        }
    }

    /// <summary>
    /// A column that shows the field MappingName of each record in a GridCell
    /// </summary>
    public abstract class GridColumn : DataGridColumn, IDisposable
    {
        private string mappingName;

        public string MappingName
        {
            get { return this.mappingName; }
            set
            {
                this.mappingName = value;
                if (this.Header == null)
                {
                    this.Header = value;
                }
                this.SortMemberPath = value;
            }
        }

        public string HeaderText
        {
            get { return Convert.ToString(this.Header); }
            set { this.Header = value; }
        }

        internal bool IsAutoGenerated { get; set; }

        /// <summary>
        /// The field's value in the record: a DataRowView's column or the record's property
        /// </summary>
        internal object GetValue(object record)
        {
            if (record is DataRowView drv)
            {
                return drv.Row.Table.Columns.Contains(this.MappingName) ? drv[this.MappingName] : null;
            }
            return record?.GetType().GetProperty(this.MappingName)?.GetValue(record);
        }

        protected Binding CreateBinding()
        {
            return new Binding("[" + this.MappingName + "]") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            TextBlock text = new TextBlock { Margin = new Thickness(2, 0, 2, 0) };
            text.SetBinding(TextBlock.TextProperty, dataItem is DataRowView ? this.CreateBinding() : new Binding(this.MappingName));
            return new GridCell { Content = text };
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            TextBox box = new TextBox();
            box.SetBinding(TextBox.TextProperty, dataItem is DataRowView ? this.CreateBinding() : new Binding(this.MappingName) { Mode = BindingMode.TwoWay });
            return box;
        }

        public void Dispose()
        {
            BindingOperations.ClearAllBindings(this);
        }
    }

    public class GridTextColumn : GridColumn
    {
    }

    /// <summary>
    /// A column of numbers, right-aligned
    /// </summary>
    public class GridNumericColumn : GridColumn
    {
        /// <summary>
        /// Editing uses GridColumn's plain TextBox with no number formatting, unlike Syncfusion's
        /// numeric column.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            ((GridCell)element).HorizontalContentAlignment = HorizontalAlignment.Right;
            return element;
        }
    }

    /// <summary>
    /// The element a cell's content sits in
    /// </summary>
    public class GridCell : ContentControl
    {
    }

    /// <summary>
    /// The element a column header sits in
    /// </summary>
    public class GridHeaderCellControl : ContentControl
    {
        public GridColumn Column { get; set; }
    }

    /// <summary>
    /// The element a row header sits in
    /// </summary>
    public class GridRowHeaderCell : ContentControl
    {
    }

    /// <summary>
    /// The indent cell at the left of the header row
    /// </summary>
    public class GridRowHeaderIndentCell : ContentControl
    {
    }

    public class GroupColumnDescription
    {
        public string ColumnName { get; set; }
    }

    /// <summary>
    /// Tells where a point of the grid lies
    /// </summary>
    public class GridColumnDragDropController
    {
        private readonly DataGrid grid;

        internal GridColumnDragDropController(DataGrid grid)
        {
            this.grid = grid;
        }

        public GridRegion PointToGridRegion(Point point)
        {
            if (point.X < 0 || point.Y < 0 || point.X > this.grid.ActualWidth || point.Y > this.grid.ActualHeight)
            {
                return GridRegion.None;
            }
            DependencyObject hit = this.grid.InputHitTest(point) as DependencyObject;
            while (hit != null && !(hit is System.Windows.Controls.Primitives.DataGridColumnHeadersPresenter))
            {
                hit = VisualTreeHelper.GetParent(hit);
            }
            return hit != null ? GridRegion.Header : GridRegion.Grid;
        }
    }

    /// <summary>
    /// Holds the grid whose layout it would save and load
    /// </summary>
    public class SerializationController : IDisposable
    {
        private SfDataGrid dataGrid;

        /// <summary>
        /// Unlike Syncfusion's, this controller has no Serialize or Deserialize, so a grid's layout
        /// is neither saved nor loaded.
        /// </summary>
        public SerializationController(SfDataGrid dataGrid)
        {
            this.dataGrid = dataGrid;
        }

        public void Dispose()
        {
            this.dataGrid = null;
        }
    }

    /// <summary>
    /// Gets the keys pressed in the grid before the grid does; what ProcessKeyDown leaves unhandled the grid handles
    /// </summary>
    public class GridSelectionController : IDisposable
    {
        public GridSelectionController(SfDataGrid dataGrid)
        {
            this.DataGrid = dataGrid;
        }

        protected SfDataGrid DataGrid { get; private set; }

        internal void HandleKeyDown(KeyEventArgs args)
        {
            if (this.DataGrid != null)
            {
                this.ProcessKeyDown(args);
            }
        }

        /// <summary>
        /// Moving and selecting with the keys is the held DataGrid's work; a derived controller takes keys first
        /// </summary>
        protected virtual void ProcessKeyDown(KeyEventArgs args)
        {
        }

        public void Dispose()
        {
            if (this.DataGrid != null && this.DataGrid.SelectionController == this)
            {
                this.DataGrid.SelectionController = null;
            }
            this.DataGrid = null;
        }
    }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    /// <summary>
    /// Unlike Syncfusion's, these args hold no added or removed items; a handler reads
    /// SelectedItems from the grid instead.
    /// </summary>
    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(object originalSender)
        {
            this.OriginalSender = originalSender;
        }

        public object OriginalSender { get; }
    }

    /// <summary>
    /// These args are empty here; Syncfusion's carry the old and new items source and view.
    /// </summary>
    public class GridItemsSourceChangedEventArgs : EventArgs
    {
    }

    public class AutoGeneratingColumnArgs : CancelEventArgs
    {
        public AutoGeneratingColumnArgs(GridColumn column)
        {
            this.Column = column;
        }

        public GridColumn Column { get; set; }
    }

    public class QueryColumnDraggingEventArgs : EventArgs
    {
        public QueryColumnDraggingEventArgs(QueryColumnDraggingReason reason, int from, int to, Point popupPosition)
        {
            this.Reason = reason;
            this.From = from;
            this.To = to;
            this.PopupPosition = popupPosition;
        }

        public QueryColumnDraggingReason Reason { get; }
        public int From { get; }
        public int To { get; }
        public Point PopupPosition { get; }
    }

    public class ResizingColumnsEventArgs : EventArgs
    {
    }

    public class QueryRowHeightEventArgs : EventArgs
    {
        public double Height { get; set; }
        public bool Handled { get; set; }
    }

    public class CurrentCellBeginEditEventArgs : CancelEventArgs
    {
    }

    public class CurrentCellEndEditEventArgs : EventArgs
    {
    }

    public class CurrentCellValueChangedEventArgs : EventArgs
    {
        public CurrentCellValueChangedEventArgs(object record)
        {
            this.Record = record;
        }

        public object Record { get; }
    }
}
