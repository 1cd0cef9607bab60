using System.Data;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Picks a user folder from SelectUserFolderViewModel's list; OK closes the dialog with the
    /// chosen folder's row as SelectedParent.
    /// </summary>
    public partial class SelectUserFolderDlg : Window
    {
        public SelectUserFolderDlg()
        {
            InitializeComponent();
        }

        public DataRowView SelectedParent { get; private set; }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            SelectedParent = (DataContext as SelectUserFolderViewModel)?.SelectedFolder;
            if (SelectedParent == null)
            {
                return;
            }
            DialogResult = true;
        }
    }
}
