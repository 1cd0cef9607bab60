using System.Collections.ObjectModel;

namespace Main.ViewModel
{
    /// <summary>
    /// The custom item specifics shown in the variations editor, in the order they are added.
    /// </summary>
    public class CISObjectCollection : ObservableCollection<CISObject>
    {
    }
}
