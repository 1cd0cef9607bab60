/*
 * Code-behind for a user control that only loads its XAML and, on unload, asks
 * ViewHelper.UnloadViewIfRequired whether to unload; a true answer marks the Unloaded event
 * handled.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AutoListRuleEditorView.xaml
    /// </summary>
    public partial class AutoListRuleEditorView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AutoListRuleEditorView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
