/*
 * Code-behind for a form with a name box and a value box, each paired with a counter of characters
 * left: 40 for the name and 50 for the value. The counters are filled on load and refreshed on
 * every text change, and the named elements are released on unload when the shared helper allows
 * it.
 */
using System.Windows;
using System.Windows.Controls;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddItemSpecificView.xaml
    /// </summary>
    public partial class AddItemSpecificView : UserControl
    {
        #region Constructor

        public AddItemSpecificView()
        {
            InitializeComponent();
        }//end constructor

        #endregion //Constructor

        #region Event Handlers

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtName.Focus();
            // Seeds both counters on load so that pre-filled text is counted before any edit; a
            // 5-character name shows 35.
            this.txtNameCharsRemaining.Text = (40 - this.txtName.Text.Length).ToString();
            this.txtValueCharsRemaining.Text = (50 - this.txtValue.Text.Length).ToString();
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.txtNameCharsRemaining.Text = (40 - this.txtName.Text.Length).ToString();

        }//txtName_TextChanged

        private void txtValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same arithmetic with a limit of 50; text longer than the limit gives a negative
            // count.
            this.txtValueCharsRemaining.Text = (50 - this.txtValue.Text.Length).ToString();

        }//txtValue_TextChanged

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Names are unregistered and the event marked handled only when the helper reports the
            // view is to be unloaded.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("txtName");
                this.UnregisterName("txtNameCharsRemaining");
                this.UnregisterName("txtValue");
                this.UnregisterName("txtValueCharsRemaining");
                e.Handled = true;
            }
        }

        #endregion //Event Handlers
    }//end class AddItemSpecificView
}//end namespace Main.View
