/*
 * Code-behind that only loads the XAML markup for this control; it holds no handlers or state.
 */
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for TestStorageLocationBinCorruptionView.xaml
    /// </summary>
    public partial class TestStorageLocationBinCorruptionView : UserControl
    {
        public TestStorageLocationBinCorruptionView()
        {
            InitializeComponent();
        }
    }
}
