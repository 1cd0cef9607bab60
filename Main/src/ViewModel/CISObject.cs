using System.Data;
using System.Windows.Controls;
using Common.DataObject;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// One custom item specific of the variations editor: the label with its name (" (*)" when a
    /// value is required), the list of its values to choose from, and the item specific itself as
    /// Tag.
    /// </summary>
    public class CISObject : BaseDOType
    {
        private CISLabel _labelObj;

        public CISObject(ItemSpecificsDOType isdo, VariationsViewModel variationsViewModel)
        {
            Tag = isdo;

            CISLabel label = new CISLabel();
            label.Content = isdo.MinValues > 0 ? isdo.Name + " (*)" : isdo.Name;
            label.MinValues = isdo.MinValues;
            label.MaxValues = isdo.MaxValues;
            label.Tag = isdo;
            _labelObj = label;

            CISListBox listBox = new CISListBox();
            listBox.SelectionMode = SelectionMode.Multiple;
            listBox.ItemsSource = isdo.ValuesAvailable;
            listBox.DisplayMemberPath = "Value";
            listBox.Tag = isdo;
            if (isdo.ValuesAvailable != null && isdo.CurrentValues != null)
            {
                foreach (DataRowView drv in isdo.ValuesAvailable)
                {
                    if (isdo.CurrentValues.Contains(drv["Value"] as string))
                    {
                        listBox.SelectedItems.Add(drv);
                    }
                }
            }
            // A child takes values only once a value of its parent is chosen.
            listBox.IsEnabled = isdo.Parents == null || isdo.Parents.Count == 0;
            listBox.SelectionChanged += (sender, e) => variationsViewModel.OnListBoxSelectionChanged(isdo, listBox.SelectedItems);
            EditControlObj = listBox;
        }

        /// <summary>
        /// The item specific shown.
        /// </summary>
        public object Tag { get; private set; }

        public CISLabel LabelObj
        {
            get { return _labelObj; }
            set
            {
                _labelObj = value;
                OnPropertyChanged("LabelObj");
            }
        }

        /// <summary>
        /// The control the values are chosen in, a CISEditControl.
        /// </summary>
        public object EditControlObj { get; private set; }
    }
}
