/*
 * Content view for entering the title prefix. It puts keyboard focus in the PrefixTitleWith box
 * when loaded and, if the unload helper allows, unregisters that element's name.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.DataObject;
using Main.ViewModel;

namespace Main.View
{
    public partial class BulkChangeTitleView : UserControl
    {
        public BulkChangeTitleView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            PrefixTitleWith.Focus();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName(nameof(PrefixTitleWith));
                e.Handled = true;
            }
        }
    }
}
