using System.Windows;

namespace Main
{
    /// <summary>
    /// Interaction logic for App.xaml. StartupUri opens View/MainWindow.xaml, whose view model runs
    /// the start-up steps.
    /// </summary>
    public partial class App : Application
    {
    }
}
