using System.Windows;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetItemSpecificNameDlg.xaml
    /// </summary>
    public partial class GetItemSpecificNameDlg : Window
    {
        #region Constructor

        public GetItemSpecificNameDlg()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Event Handlers

        private void Insert_Click(object sender, RoutedEventArgs e)
        {
            // The caller reads the name from view.NameToAdd and checks it.
            DialogResult = true;
        }

        #endregion Event Handlers
    }
}
