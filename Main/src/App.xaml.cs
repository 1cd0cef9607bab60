using System.Windows;
using Main.ViewModel;

namespace Main
{
    /// <summary>
    /// Interaction logic for App.xaml. StartupUri opens View/MainWindow.xaml, whose view model runs
    /// the start-up steps. Closing the program stops the queue processor the start-up started.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnExit(ExitEventArgs e)
        {
            if (MainWindowViewModel._queueProcessor != null)
            {
                MainWindowViewModel._queueProcessor.Stop();
            }
            base.OnExit(e);
        }
    }
}
