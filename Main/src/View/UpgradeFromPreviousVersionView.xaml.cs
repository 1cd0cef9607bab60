/*
 * Builds the upgrade view from its XAML markup through InitializeComponent and adds no behaviour
 * of its own here.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for UpgradeFromPreviousVersionView.xaml
    /// </summary>
    public partial class UpgradeFromPreviousVersionView : UserControl
    {
        public UpgradeFromPreviousVersionView()
        {
            InitializeComponent();
        }
    }
}
