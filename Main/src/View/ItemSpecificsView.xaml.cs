/*
 * Lets the user pick values for each item specific through multi-select ComboBoxAdv controls, each
 * of which carries its ItemSpecificsDOType in its Tag. Selections move in both directions. On
 * load, and after add, edit or clear actions, the view rebuilds a combo box's SelectedItems by
 * matching CurrentValues against the rows of ValuesAvailable. User selection changes go the other
 * way, to ItemSpecificsViewModel. Two boolean flags stop these two directions from triggering each
 * other, and the add and edit hyperlinks use modal dialogs whose results go through the view model
 * before the matching combo box is found in the visual tree and refreshed.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Common;
using Main.DataObject;
using Syncfusion.Windows.Tools.Controls;
using Main.ViewModel;
using Collection = System.Collections.ObjectModel.Collection<string>;
using ObservableCollection = System.Collections.ObjectModel.ObservableCollection<System.Data.DataRowView>;
namespace Main.View
{
  public class ItemSpecificsView : UserControl, IComponentConnector, IStyleConnector
  {
    /// <summary>
    /// Set while ListBox_SelectionChanged forwards a change to the view model, so a
    /// SelectionChanged raised again during that call is ignored.
    /// </summary>
    private bool updatingComboBoxSelectedItemsOnChanged;
    /// <summary>
    /// Set while SetSelectedItems or OnComboBoxLoaded assigns SelectedItems, so the
    /// SelectionChanged this raises is not sent to the view model as a user edit.
    /// </summary>
    private bool updatingComboBoxSelectedItemsOnLoad;
	/// <summary>
	/// Makes InitializeComponent load the XAML at most once per instance.
	/// </summary>
	private bool _contentLoaded;
	public ItemSpecificsView()
	{
	  this.InitializeComponent();
	}
	private void SetSelectedItems(ComboBoxAdv comboBox)
	{
	  if (null == comboBox)
	  {
	    return;
	  }
	  this.updatingComboBoxSelectedItemsOnLoad = true;
	  ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)comboBox.Tag;
	  DataView valuesAvailable = itemSpecificsDOType.ValuesAvailable;
	  ObservableCollection observableCollection = new ObservableCollection();
	  // The selection follows the order of CurrentValues, and each value takes the first row whose
	  // Value equals it. For example, CurrentValues "Red","Blue" against rows "Blue","Red","Green"
	  // selects the Red row and then the Blue row; a value with no matching row is dropped.
	  foreach (string value in (Collection)itemSpecificsDOType.CurrentValues)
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
	  comboBox.SelectedItems = observableCollection;
	  comboBox.InvalidateVisual();
	  this.updatingComboBoxSelectedItemsOnLoad = false;
	  // Asks WPF to re-evaluate command CanExecute states now that this item specific's selection
	  // has changed.
	  CommandManager.InvalidateRequerySuggested();
	}
	/// <summary>
	/// Checks the direct children of this view first, and only if none matches searches each
	/// child's subtree in turn through ProcessChildren; returns null when no ComboBoxAdv has a Tag
	/// with that Name.
	/// </summary>
	private ComboBoxAdv FindComboBoxForItemSpecificName(string name)
	{
	  ComboBoxAdv comboBoxAdv = null;
	  int childrenCount = VisualTreeHelper.GetChildrenCount(this);
	  for (int i = 0; i < childrenCount; i++)
	  {
	    DependencyObject child = VisualTreeHelper.GetChild(this, i);
	    if (null != (child as ComboBoxAdv))
	    {
	      ComboBoxAdv comboBoxAdv2 = child as ComboBoxAdv;
	      // Every ComboBoxAdv reached here is cast to ItemSpecificsDOType, so each one must carry
	      // one in its Tag.
	      if (((ItemSpecificsDOType)comboBoxAdv2.Tag).Name.Equals(name))
	      {
		comboBoxAdv = comboBoxAdv2;
		break;
	      }
	    }
	  }
	  if (null != comboBoxAdv)
	  {
	    return comboBoxAdv;
	  }
	  for (int j = 0; j < childrenCount; j++)
	  {
	    DependencyObject child2 = VisualTreeHelper.GetChild(this, j);
	    comboBoxAdv = ItemSpecificsView.ProcessChildren(child2, name);
	    if (null != comboBoxAdv)
	    {
	      break;
	    }
	  }
	  return comboBoxAdv;
	}
	/// <summary>
	/// Applies the same level-first rule recursively: a match among an element's direct children
	/// wins over any deeper match, then subtrees are tried in child order, stopping at the first
	/// hit.
	/// </summary>
	private static ComboBoxAdv ProcessChildren(DependencyObject parentDependencyObj, string name)
	{
	  ComboBoxAdv comboBoxAdv = null;
	  int childrenCount = VisualTreeHelper.GetChildrenCount(parentDependencyObj);
	  for (int i = 0; i < childrenCount; i++)
	  {
	    DependencyObject child = VisualTreeHelper.GetChild(parentDependencyObj, i);
	    if (null != (child as ComboBoxAdv))
	    {
	      ComboBoxAdv comboBoxAdv2 = child as ComboBoxAdv;
	      if (((ItemSpecificsDOType)comboBoxAdv2.Tag).Name.Equals(name))
	      {
		comboBoxAdv = comboBoxAdv2;
		break;
	      }
	    }
	  }
	  if (null != comboBoxAdv)
	  {
	    return comboBoxAdv;
	  }
	  for (int j = 0; j < childrenCount; j++)
	  {
	    DependencyObject child2 = VisualTreeHelper.GetChild(parentDependencyObj, j);
	    comboBoxAdv = ItemSpecificsView.ProcessChildren(child2, name);
	    if (null != comboBoxAdv)
	    {
	      break;
	    }
	  }
	  return comboBoxAdv;
	}
	private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
	  // Ignores changes caused by the view itself assigning SelectedItems.
	  if (true == this.updatingComboBoxSelectedItemsOnLoad)
	  {
	    return;
	  }
	  if (true == this.updatingComboBoxSelectedItemsOnChanged)
	  {
	    return;
	  }
	  this.updatingComboBoxSelectedItemsOnChanged = true;
	  try
	  {
	    ComboBoxAdv comboBoxAdv = (ComboBoxAdv)sender;
	    // An empty combo box has nothing to report; the finally block still clears the flag.
	    if (0 == comboBoxAdv.Items.Count)
	    {
	      return;
	    }
	    ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)comboBoxAdv.Tag;
	    LogManagerType.LogDebug(BaseViewModel.LogManager, string.Concat(new string[]
		{
			"Invoked ListBox_SelectionChanged(), isdo.Name: ",
			itemSpecificsDOType.Name,
			", _inItemSpecificsRenderingMode: true"
		}));
	    ItemSpecificsViewModel dataContext = (ItemSpecificsViewModel)base.DataContext;
	    dataContext.OnListBoxSelectionChanged(itemSpecificsDOType, comboBoxAdv.SelectedItems);
	  }
	  finally
	  {
	    this.updatingComboBoxSelectedItemsOnChanged = false;
	  }
	}
	private void ClearItemSpecificsButton_Click(object sender, RoutedEventArgs e)
	{
	  // Reads OriginalSource because this handler is attached through a style's EventSetter;
	  // clicks from anything but a Button are ignored.
	  Button button = e.OriginalSource as Button;
	  if (null == button)
	  {
	    return;
	  }
	  ItemSpecificsDOType tag = (ItemSpecificsDOType)button.Tag;
	  ItemSpecificsViewModel dataContext = (ItemSpecificsViewModel)base.DataContext;
	  dataContext.ClearItemSpecific(tag);
	  e.Handled = true;
	}
	private void AddValues_Click(object sender, RoutedEventArgs e)
	{
	  if (!(sender is Hyperlink))
	  {
	    return;
	  }
	  Hyperlink hyperlink = (Hyperlink)sender;
	  ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)hyperlink.Tag;
	  List<string> itemSpecificValue = this.GetItemSpecificValue(itemSpecificsDOType);
	  // Null means the dialog was not confirmed, and an empty list means there is nothing to add.
	  if (null == itemSpecificValue || 0 == itemSpecificValue.Count)
	  {
	    return;
	  }
	  ItemSpecificsViewModel dataContext = (ItemSpecificsViewModel)base.DataContext;
	  foreach (string text in itemSpecificValue)
	  {
	    // Each value is appended to CurrentValues and passed to the view model; the selection is
	    // rebuilt from CurrentValues only once all values are added.
	    itemSpecificsDOType.CurrentValues.Add(text);
	    dataContext.AddItemSpecificValueAvailable(itemSpecificsDOType, itemSpecificsDOType.Name, text);
	  }
	  this.UpdateComboBoxSelectedItems(itemSpecificsDOType);
	}
	/// <summary>
	/// Unlike SetSelectedItems, this does not raise the load flag, so a SelectionChanged caused by
	/// this assignment reaches ListBox_SelectionChanged.
	/// </summary>
	private void UpdateComboBoxSelectedItems(ItemSpecificsDOType isdo)
	{
	  ComboBoxAdv comboBoxAdv = this.FindComboBoxForItemSpecificName(isdo.Name);
	  DataView valuesAvailable = isdo.ValuesAvailable;
	  ObservableCollection observableCollection = new ObservableCollection();
	  foreach (string value in (Collection)isdo.CurrentValues)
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
	  comboBoxAdv.SelectedItems = observableCollection;
	}
	private List<string> GetItemSpecificValue(ItemSpecificsDOType isdo)
	{
	  GetVariationValueDlg getVariationValueDlg = new GetVariationValueDlg(isdo);
	  bool? flag = getVariationValueDlg.ShowDialog();
	  // Only an explicit true from ShowDialog counts as confirmation; false or null yields null.
	  if (false == flag.GetValueOrDefault() || !flag.HasValue)
	  {
	    return null;
	  }
	  return getVariationValueDlg.ListOfNewValuesToAdd;
	}
	private void EditValues_Click(object sender, RoutedEventArgs e)
	{
	  if (!(sender is Hyperlink))
	  {
	    return;
	  }
	  Hyperlink hyperlink = (Hyperlink)sender;
	  ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)hyperlink.Tag;
	  GetVariationNewValuesDlg getVariationNewValuesDlg = new GetVariationNewValuesDlg(itemSpecificsDOType);
	  bool? flag = getVariationNewValuesDlg.ShowDialog();
	  if (false == flag.GetValueOrDefault() || !flag.HasValue)
	  {
	    return;
	  }
	  ItemSpecificsViewModel dataContext = (ItemSpecificsViewModel)base.DataContext;
	  // The rename map is rebuilt from scratch on every edit. Rows whose NewValue is blank or
	  // equal to the old Value are left out, so Value "S" with NewValue "Small" maps S to Small,
	  // while "M" to "M" is skipped.
	  itemSpecificsDOType.MapOfNewValueByOldValue.Clear();
	  foreach (DataRowView dataRowView in getVariationNewValuesDlg.AvailableValues)
	  {
	    string text = (string)dataRowView["Value"];
	    string text2 = (string)dataRowView["NewValue"];
	    if (!string.IsNullOrWhiteSpace(text2))
	    {
	      if (text != text2)
	      {
		itemSpecificsDOType.MapOfNewValueByOldValue.Add(text, text2);
	      }
	    }
	  }
	  dataContext.EditItemSpecificValues(itemSpecificsDOType);
	  // The selection is refreshed after the view model has applied the renames.
	  this.UpdateComboBoxSelectedItems(itemSpecificsDOType);
	}
	private void ClearAllValues_Click(object sender, RoutedEventArgs e)
	{
	  // The click is marked handled before any check, so it stops routing even when the source is
	  // not a Hyperlink.
	  e.Handled = true;
	  Hyperlink hyperlink = e.OriginalSource as Hyperlink;
	  if (null == hyperlink)
	  {
	    return;
	  }
	  ItemSpecificsDOType tag = (ItemSpecificsDOType)hyperlink.Tag;
	  ItemSpecificsViewModel dataContext = (ItemSpecificsViewModel)base.DataContext;
	  dataContext.ClearItemSpecific(tag);
	  ComboBoxAdv comboBox = this.FindComboBoxForItemSpecificName(tag.Name);
	  // SetSelectedItems accepts a null combo box and raises the load flag, so the refreshed
	  // selection is not reported back as a user change.
	  this.SetSelectedItems(comboBox);
	}
	private void UserControl_Unloaded(object sender, RoutedEventArgs e)
	{
	  // DataContext is released only when ViewHelper reports that this view needs unloading.
	  if (!ViewHelper.UnloadViewIfRequired(this))
	  {
	    return;
	  }
	  base.DataContext = null;
	}
	private void OnComboBoxLoaded(object sender, RoutedEventArgs e)
	{
	  // The flag also suppresses the SelectionChanged raised by the SelectedItems assignment
	  // below.
	  if (true == this.updatingComboBoxSelectedItemsOnLoad)
	  {
	    return;
	  }
	  this.updatingComboBoxSelectedItemsOnLoad = true;
	  try
	  {
	    ComboBoxAdv comboBoxAdv = (ComboBoxAdv)sender;
	    ItemSpecificsDOType itemSpecificsDOType = (ItemSpecificsDOType)comboBoxAdv.Tag;
	    DataView valuesAvailable = itemSpecificsDOType.ValuesAvailable;
	    ObservableCollection observableCollection = new ObservableCollection();
	    foreach (string value in (Collection)itemSpecificsDOType.CurrentValues)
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
	    comboBoxAdv.SelectedItems = observableCollection;
	  }
	  finally
	  {
	    this.updatingComboBoxSelectedItemsOnLoad = false;
	  }
	}
	/// <summary>
	/// Loads the view's XAML from its resource URI; once _contentLoaded is set, repeat calls do
	/// nothing.
	/// </summary>
	[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	public void InitializeComponent()
	{
          if (this._contentLoaded)
	  {
	    return;
	  }
          this._contentLoaded = true;
	  Uri resourceLocator = new Uri("/Main;component/view/itemspecificsview.xaml", UriKind.Relative);
	  Application.LoadComponent(this, resourceLocator);
	}
	[EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	void IComponentConnector.Connect(int connectionId, object target)
	{
	  // Connection 1 is the view itself, and its Unloaded event is wired here.
	  if (connectionId == 1)
	  {
	    ((ItemSpecificsView)target).Unloaded += new RoutedEventHandler(this.UserControl_Unloaded);
	    return;
	  }
          this._contentLoaded = true;
	}
	[EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	void IStyleConnector.Connect(int connectionId, object target)
	{
	  // Wires handlers for elements created from styles and templates: id 2 adds a Click
	  // EventSetter to a Style, 3 wires each combo box's Loaded and SelectionChanged, and 4 to 6
	  // wire the add, edit and clear hyperlinks.
	  switch (connectionId)
	  {
	  case 2:
	  {
	    EventSetter eventSetter = new EventSetter();
	    eventSetter.Event = ButtonBase.ClickEvent;
	    eventSetter.Handler = new RoutedEventHandler(this.ClearItemSpecificsButton_Click);
	    ((Style)target).Setters.Add(eventSetter);
	    return;
	  }
	  case 3:
	    ((ComboBoxAdv)target).Loaded += new RoutedEventHandler(this.OnComboBoxLoaded);
	    ((ComboBoxAdv)target).SelectionChanged += new SelectionChangedEventHandler(this.ListBox_SelectionChanged);
	    return;
	  case 4:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.AddValues_Click);
	    return;
	  case 5:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.EditValues_Click);
	    return;
	  case 6:
	    ((Hyperlink)target).Click += new RoutedEventHandler(this.ClearAllValues_Click);
	    return;
	  default:
	    return;
	  }
	}
  }
}
