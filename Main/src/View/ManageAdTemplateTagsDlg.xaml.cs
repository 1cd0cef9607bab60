using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageAdTemplateTagsDlg.xaml
    /// </summary>
    public partial class ManageAdTemplateTagsDlg : Window
    {
        public ManageAdTemplateTagsDlg(ManageAdTemplateTagsViewModel mattvm)
        {
            InitializeComponent();

            // The title is blanked before the view model becomes the DataContext, so bindings
            // never see an earlier title.
            mattvm.ViewTitle = string.Empty;
            DataContext = mattvm;
        }

        /// <summary>
        /// provided capability to close the modal dialog from viewmodel 
        /// instead of from the abstraction of the View.
        /// </summary>
        void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This check runs only on a data-context change, so setting CloseDialog alone does not
            // close the window; a null context is ignored.
            if (this.DataContext == null) { return; }

            if ((this.DataContext as ManageAdTemplateTagsViewModel).CloseDialog)
            {
                this.Close();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }


    }
}
