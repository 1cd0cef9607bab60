using System.ComponentModel;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml. Its view model runs the start-up; the window puts
    /// itself where it was left and saves its place and open screens when it closes.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            MainWindowViewModel mwvm = new MainWindowViewModel();
            // The saved place is read once the start-up has connected to the database, which is
            // when the main window is made visible.
            mwvm.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "IsMainWindowVisible" && mwvm.IsMainWindowVisible)
                {
                    RestoreWindowState(mwvm);
                }
            };
            this.DataContext = mwvm;
        }

        private void RestoreWindowState(MainWindowViewModel mwvm)
        {
            double top, left, height, width;
            WindowState windowState;
            mwvm.GetWindowState(out top, out left, out height, out width, out windowState);
            // A saved size of 0 means no position was saved; the window keeps its default place.
            if (height > 0 && width > 0)
            {
                this.Top = top;
                this.Left = left;
                this.Height = height;
                this.Width = width;
            }
            this.WindowState = windowState;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MainWindowViewModel mwvm = this.DataContext as MainWindowViewModel;
            mwvm.SaveWindowState(this.RestoreBounds.Top, this.RestoreBounds.Left,
                this.RestoreBounds.Height, this.RestoreBounds.Width, this.WindowState);
        }
    }
}
