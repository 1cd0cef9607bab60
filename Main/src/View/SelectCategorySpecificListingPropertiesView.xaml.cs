/*
 * User control for category-specific listing properties, with behaviour declared in XAML and
 * unloading handed to ViewHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Tools.Controls;
using Main.ViewModel;
using System.Deployment.Application;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectCategorySpecificListingPropertiesView.xaml
    /// </summary>
    public partial class SelectCategorySpecificListingPropertiesView : UserControl
    {
        public SelectCategorySpecificListingPropertiesView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The result of UnloadViewIfRequired is ignored, so this handler never marks the
            // Unloaded event handled, whatever the call returns.
            ViewHelper.UnloadViewIfRequired(this);
        }
    }
}
