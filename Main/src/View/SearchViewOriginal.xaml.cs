/*
 * Code-behind for a search user control whose behaviour is declared in XAML; the code only builds
 * that content and hands unloading to ViewHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Shell;
using Main.ViewModel;
using System.Timers;
using Common;
using Main.DataObject;
using Syncfusion.Windows.Shared;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SearchViewOriginal.xaml
    /// </summary>
    public partial class SearchViewOriginal : UserControl
    {
        public SearchViewOriginal()
        {
            InitializeComponent();
        }

       

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The Unloaded event is marked handled only when UnloadViewIfRequired returns true; on
            // false it is left unchanged.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
