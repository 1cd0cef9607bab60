/*
 * Code-behind for a user control that puts keyboard focus in its NameToAdd box once it has loaded,
 * so a name can be typed straight away.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for GetItemSpecificNameView.xaml
    /// </summary>
    public partial class GetItemSpecificNameView : UserControl
    {
        #region Constructor

        public GetItemSpecificNameView()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Event Handlers

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.NameToAdd.Focus();
        }

        #endregion Event Handlers
    }
}
