/*
 * Code-behind for a user control that loads its markup on construction; when unloaded, it asks
 * ViewHelper whether teardown is needed and, only then, unregisters the rbAsSpecified element's
 * name.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.DataObject;
using Main.ViewModel;

namespace Main.View
{
    public partial class AddExcludeShipToLocationsView : UserControl
    {
        public AddExcludeShipToLocationsView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Releases the rbAsSpecified name only when UnloadViewIfRequired returns true.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName(nameof(rbAsSpecified));
            }
        }
    }
}
