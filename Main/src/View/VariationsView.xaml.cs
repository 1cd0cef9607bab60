using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using Common;
using Main.DataObject;
using Syncfusion.Windows.Tools.Controls;
using Main.ViewModel;
namespace Main.View
{
  public class VariationsView : UserControl, IComponentConnector, IStyleConnector
  {
    private bool beingUnloaded;
    private bool updatingListboxSelectedItemsOnChanged;
    private bool updatingListboxSelectedItemsOnLoad;
    internal DataGrid dgAvailableVariations;
	private bool _contentLoaded;
	public VariationsView()
	{
	  this.InitializeComponent();
	}
	private void ClearItemSpecificButton_Click(object sender, RoutedEventArgs e)
	{
	  if (true == this.updatingListboxSelectedItemsOnLoad)
	  {
	    return;
	  }
	  this.updatingListboxSelectedItemsOnLoad = true;
	  try
	  {
	    Hyperlink hyperlink = e.OriginalSource as Hyperlink;
	    if (null == hyperlink)
	    {
	      return;
	    }
	    ItemSpecificsDOType tag = (ItemSpecificsDOType)hyperlink.Tag;
	    VariationsViewModel dataContext = (VariationsViewModel)base.DataContext;
	    dataContext.ClearItemSpecific(tag);
	  }
	  finally
	  {
	    e.Handled = true;
	    this.updatingListboxSelectedItemsOnLoad = false;
	    CommandManager.InvalidateRequerySuggested();
	  }
	}
	private void AddVariationValue_Click(object sender, RoutedEventArgs e)
	{
	  Hyperlink hyperlink = sender as Hyperlink;
	  if (null == hyperlink)
	  {
	    return;
	  }
	  ItemSpecificsDOType tag = (ItemSpecificsDOType)hyperlink.Tag;
	  List<string> variationValue = this.GetVariationValue(tag);
	  if (null == variationValue || 0 == variationValue.Count)
	  {
	    return;
	  }
	  VariationsViewModel dataContext = (VariationsViewModel)base.DataContext;
	  foreach (string current in variationValue)
	  {
	    dataContext.AddVariationValue(tag, current);
	  }
	}
	private void RenameVariation_Click(object sender, RoutedEventArgs e)
	{
	  Hyperlink hyperlink = sender as Hyperlink;
	  if (null == hyperlink)
	  {
	    return;
	  }
	  ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)hyperlink.Tag;
	  if (false == itemSpecificsDOType.IsUserCreated)
	  {
	    return;
	  }
	  string variationNewName = this.GetVariationNewName(itemSpecificsDOType);
	  if (string.IsNullOrEmpty(variationNewName) || true == variationNewName.Equals(itemSpecificsDOType.Name))
	  {
	    return;
	  }
	  VariationsViewModel dataContext = (VariationsViewModel)base.DataContext;
	  dataContext.RenameVariation(itemSpecificsDOType, variationNewName);
	}
	private void RenameVariationValues_Click(object sender, RoutedEventArgs e)
	{
	  Hyperlink hyperlink = sender as Hyperlink;
	  if (null == hyperlink)
	  {
	    return;
	  }
	  ItemSpecificsDOType tag = (ItemSpecificsDOType)hyperlink.Tag;
	  GetVariationNewValuesDlg getVariationNewValuesDlg = new GetVariationNewValuesDlg(tag);
	  bool? flag = getVariationNewValuesDlg.ShowDialog();
	  if (false == flag.GetValueOrDefault() || !flag.HasValue)
	  {
	    return;
	  }
	  VariationsViewModel dataContext = (VariationsViewModel)base.DataContext;
	  tag.MapOfNewValueByOldValue.Clear();
	  foreach (DataRowView dataRowView in getVariationNewValuesDlg.AvailableValues)
	  {
	    string text = (string)dataRowView["Value"];
	    string text2 = (string)dataRowView["NewValue"];
	    if (!string.IsNullOrWhiteSpace(text2))
	    {
	      if (true == tag.MapOfNewValueByOldValue.Values.Contains(text2))
	      {
		dataContext.Message = new ErrorMessageType(string.Concat(new string[]
						{
							"Can't rename: ",
							text,
							" to: ",
							text2,
							" as ",
							text2,
							" is already existing."
						}));
	      }
	      else
	      {
		tag.MapOfNewValueByOldValue.Add(text, text2);
	      }
	    }
	  }
	  dataContext.EditVariationValues(tag);
	}
	private List<string> GetVariationValue(ItemSpecificsDOType isdo)
	{
	  GetVariationValueDlg getVariationValueDlg = new GetVariationValueDlg(isdo);
	  bool? flag = getVariationValueDlg.ShowDialog();
	  if (true == flag.GetValueOrDefault() && flag.HasValue)
	  {
	    return getVariationValueDlg.ListOfNewValuesToAdd;
	  }
	  return null;
	}
	private string GetVariationNewName(ItemSpecificsDOType isdo)
	{
	  GetVariationNewNameDlg getVariationNewNameDlg = new GetVariationNewNameDlg(base.DataContext as VariationsViewModel, isdo);
	  bool? flag = getVariationNewNameDlg.ShowDialog();
	  if (true == flag.GetValueOrDefault() && flag.HasValue)
	  {
	    return getVariationNewNameDlg.NewName.Text;
	  }
	  return null;
	}
	private void AddVariationName_Click(object sender, RoutedEventArgs e)
	{
	  GetVariationNameDlg getVariationNameDlg = new GetVariationNameDlg
	  {
		DataContext = base.DataContext
	  };
	  bool? flag = getVariationNameDlg.ShowDialog();
	  if (false == flag.GetValueOrDefault() || !flag.HasValue)
	  {
	    return;
	  }
	  string text = getVariationNameDlg.NameToAdd.Text;
	  VariationsViewModel dataContext = (VariationsViewModel)base.DataContext;
	  dataContext.AddVariationName(text);
	}
	private void MoveSelectedValueUp_Click(object sender, RoutedEventArgs e)
	{
	  VariationsViewModel variationsViewModel = this.DataContext as VariationsViewModel;
	  if (null == variationsViewModel)
	  {
	    return;
	  }
	  ListBox listBox = (ListBox)((Button)sender).Tag;
	  if (listBox.SelectedItem == null)
	  {
	    return;
	  }
	  ItemSpecificsDOType itemSpecificsDOType = listBox.Tag as ItemSpecificsDOType;
	  if (null == itemSpecificsDOType)
	  {
	    return;
	  }
	  variationsViewModel.MoveSelectedValueUp(itemSpecificsDOType, (string)listBox.SelectedItem);
	}
	private void MoveSelectedValueDown_Click(object sender, RoutedEventArgs e)
	{
	  VariationsViewModel variationsViewModel = this.DataContext as VariationsViewModel;
	  if (null == variationsViewModel)
	  {
	    return;
	  }
	  ListBox listBox = (ListBox)((Button)sender).Tag;
	  if (listBox.SelectedItem == null)
	  {
	    return;
	  }
	  ItemSpecificsDOType tag = listBox.Tag as ItemSpecificsDOType;
	  if (null == tag)
	  {
	    return;
	  }
	  variationsViewModel.MoveSelectedValueDown(tag, (string)listBox.SelectedItem);
	}
	private void DataGrid_AutoGeneratedColumns(object sender, EventArgs e)
	{
	  VariationsViewModel variationsViewModel = this.DataContext as VariationsViewModel;
	  if (null == variationsViewModel)
	  {
	    return;
	  }
	  variationsViewModel.CreateThumbnailColumn(sender as DataGrid);
	}
	private void ExportVariationsASCSV_Click(object sender, RoutedEventArgs e)
	{
	  VariationsViewModel variationsViewModel = this.DataContext as VariationsViewModel;
	  if (null == variationsViewModel)
	  {
	    return;
	  }
	  GetCSVfileNameForExportOfVariationsViewModel getCSVfileNameForExportOfVariationsViewModel = new GetCSVfileNameForExportOfVariationsViewModel(variationsViewModel);
	  getCSVfileNameForExportOfVariationsViewModel.CanPreview = false;
	  GetCSVfileNameForExportOfVariationsDlg getCSVfileNameForExportOfVariationsDlg = new GetCSVfileNameForExportOfVariationsDlg(getCSVfileNameForExportOfVariationsViewModel);
	  getCSVfileNameForExportOfVariationsDlg.ShowDialog();
	}
	private void ImportVariationsFromCSV_Click(object sender, RoutedEventArgs e)
	{
	  VariationsViewModel variationsViewModel = this.DataContext as VariationsViewModel;
	  if (null == variationsViewModel)
	  {
	    return;
	  }
	  GetCSVFileNameForImportOfVariationsViewModel vm = new GetCSVFileNameForImportOfVariationsViewModel(variationsViewModel);
	  GetCSVfileNameForImportOfVariationsDlg getCSVfileNameForImportOfVariationsDlg = new GetCSVfileNameForImportOfVariationsDlg(vm);
	  getCSVfileNameForImportOfVariationsDlg.ShowDialog();
	}
	private void UserControl_Unloaded(object sender, RoutedEventArgs e)
	{
	  if (true == ViewHelper.UnloadViewIfRequired(this))
	  {
	    this.beingUnloaded = true;
	  }
	}
	private void dgAvailableVariations_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
	{
	  if (-1 >= e.PropertyName.IndexOf("/"))
	  {
	    return;
	  }
	  if (null == (e.Column as DataGridBoundColumn))
	  {
	    return;
	  }
	  DataGridBoundColumn dataGridBoundColumn = e.Column as DataGridBoundColumn;
	  dataGridBoundColumn.Binding = new Binding("[" + e.PropertyName + "]");
	  dataGridBoundColumn.SortMemberPath = e.PropertyName;
	}
	private void OnListBoxLoaded(object sender, RoutedEventArgs e)
	{
	  if (true == this.updatingListboxSelectedItemsOnLoad)
	  {
	    return;
	  }
	  this.updatingListboxSelectedItemsOnLoad = true;
	  try
	  {
	    CheckListBox checkListBox = (CheckListBox)sender;
	    ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)checkListBox.Tag;
	    DataView valuesAvailable = itemSpecificsDOType.ValuesAvailable;
	    ObservableCollection<object> observableCollection = new ObservableCollection<object>();
	    foreach (string value in itemSpecificsDOType.CurrentValues)
	    {
	      foreach (DataRowView dataRowView in valuesAvailable)
	      {
		if (((string)dataRowView["Value"]).Equals(value))
		{
		  observableCollection.Add(dataRowView);
		  break;
		}
	      }
	    }
	    checkListBox.SelectedItems = observableCollection;
	  }
	  finally
	  {
	    this.updatingListboxSelectedItemsOnLoad = false;
	  }
	}
	private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
	  if (true == this.updatingListboxSelectedItemsOnLoad)
	  {
	    return;
	  }
	  if (true == this.updatingListboxSelectedItemsOnChanged)
	  {
	    return;
	  }
	  this.updatingListboxSelectedItemsOnChanged = true;
	  CheckListBox checkListBox = (CheckListBox)sender;
	  if (0 == checkListBox.Items.Count)
	  {
	    this.updatingListboxSelectedItemsOnChanged = false;
	    return;
	  }
	  ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)checkListBox.Tag;
	  LogManagerType.LogDebug(BaseViewModel.LogManager, string.Concat(new string[]
	  {
		"Invoked ListBox_SelectionChanged(), isdo.Name: ",
		itemSpecificsDOType.Name,
		", _inItemSpecificsRenderingMode: false"
	  }));
	  VariationsViewModel dataContext = (VariationsViewModel)base.DataContext;
	  dataContext.OnListBoxSelectionChanged(itemSpecificsDOType, checkListBox.SelectedItems);
	  this.updatingListboxSelectedItemsOnChanged = false;
	}
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[DebuggerNonUserCode]
	public void InitializeComponent()
	{
          if (this._contentLoaded)
	  {
	    return;
	  }
          this._contentLoaded = true;
	  Uri resourceLocator = new Uri("/Main;component/view/variationsview.xaml", UriKind.Relative);
	  Application.LoadComponent(this, resourceLocator);
	}
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
	  switch (connectionId)
	  {
	  case 1:
	    ((VariationsView)target).Unloaded += new RoutedEventHandler(this.UserControl_Unloaded);
	    return;
	  case 10:
	    ((Button)target).Click += new RoutedEventHandler(this.AddVariationName_Click);
	    return;
	  case 11:
	    ((Button)target).Click += new RoutedEventHandler(this.ExportVariationsASCSV_Click);
	    return;
	  case 12:
	    ((Button)target).Click += new RoutedEventHandler(this.ImportVariationsFromCSV_Click);
	    return;
	  case 13:
	    this.dgAvailableVariations = (DataGrid)target;
	    this.dgAvailableVariations.AutoGeneratedColumns += new EventHandler(this.DataGrid_AutoGeneratedColumns);
	    this.dgAvailableVariations.AutoGeneratingColumn += new EventHandler<DataGridAutoGeneratingColumnEventArgs>(this.dgAvailableVariations_AutoGeneratingColumn);
	    return;
	  default:
	    this._contentLoaded = true;
	    return;
	  }
	}
	[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
	void IStyleConnector.Connect(int connectionId, object target)
	{
	  switch (connectionId)
	  {
	  case 2:
	  {
	    EventSetter eventSetter = new EventSetter();
	    eventSetter.Event = ButtonBase.ClickEvent;
	    eventSetter.Handler = new RoutedEventHandler(this.MoveSelectedValueUp_Click);
	    ((Style)target).Setters.Add(eventSetter);
	    return;
	  }
	  case 3:
	  {
	    EventSetter eventSetter = new EventSetter();
	    eventSetter.Event = ButtonBase.ClickEvent;
	    eventSetter.Handler = new RoutedEventHandler(this.MoveSelectedValueDown_Click);
	    ((Style)target).Setters.Add(eventSetter);
	    return;
	  }
	  case 4:
	  {
	    EventSetter eventSetter = new EventSetter();
	    eventSetter.Event = ButtonBase.ClickEvent;
	    eventSetter.Handler = new RoutedEventHandler(this.ClearItemSpecificButton_Click);
	    ((Style)target).Setters.Add(eventSetter);
	    return;
	  }
	  case 5:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.RenameVariation_Click);
	    return;
	  case 6:
	    ((CheckListBox)target).Loaded += new RoutedEventHandler(this.OnListBoxLoaded);
	    ((CheckListBox)target).SelectionChanged += new SelectionChangedEventHandler(this.ListBox_SelectionChanged);
	    return;
	  case 7:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.AddVariationValue_Click);
	    return;
	  case 8:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.RenameVariationValues_Click);
	    return;
	  case 9:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.ClearItemSpecificButton_Click);
	    return;
	  default:
	    return;
	  }
	}
  }
}
