using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageQueueEntriesView.xaml
    /// </summary>
    public partial class ManageQueueEntriesView : UserControl
    {
        public ManageQueueEntriesView()
        {
            InitializeComponent();
        }
    }
}
