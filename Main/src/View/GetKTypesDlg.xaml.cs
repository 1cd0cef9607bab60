/*
 * Creates its own GetKTypesViewModel and will not close on OK until KTypes holds non-blank text,
 * reporting an error through the model instead. After the dialog closes, the caller fetches the
 * values through GetKTypesAsCSV.
 */
namespace Main.View
{
    using System.Windows;

    using Common;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for GetKTypesDlg.xaml
    /// </summary>
    public partial class GetKTypesDlg
    {
        public GetKTypesDlg()
        {
            this.InitializeComponent();
            this.DataContext = new GetKTypesViewModel();
        }

        private void btnOK_Click(object sender,RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace((this.DataContext as GetKTypesViewModel).KTypes))
            {
                (this.DataContext as GetKTypesViewModel).Message =
                    new ErrorMessageType("At least one KType must be entered.");
            }
            else
            {
                this.DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender,RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Forwards to the view model's method of the same name. After a true dialog result, KTypes
        /// is known to be non-blank.
        /// </summary>
        internal string[] GetKTypesAsCSV()
        {
            return (this.DataContext as GetKTypesViewModel).GetKTypesAsCSV();
        }

        private void Window_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
