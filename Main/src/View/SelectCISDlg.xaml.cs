/*
 * Modal window that hosts a SelectCISViewModel supplied by the caller, uses it as DataContext, and
 * closes itself once the view model's CloseDialog holds a value.
 */
using System.Windows;
using Main.ViewModel;
using Syncfusion.Windows.Tools.Controls;
using Common;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectCISDlg.xaml
    /// </summary>
    public partial class SelectCISDlg : Window
    {
        /// <summary>
        /// The view model is kept so the DataContextChanged handler can read CloseDialog, and the
        /// reference is cleared on unload.
        /// </summary>
        SelectCISViewModel _selectCISViewModel;
        public SelectCISDlg(SelectCISViewModel selectCISViewModel)
        {
            _selectCISViewModel = selectCISViewModel;
            InitializeComponent();
            // The title is cleared, and the view model becomes DataContext only after
            // InitializeComponent, so XAML bindings resolve against it.
            _selectCISViewModel.ViewTitle = "";
            DataContext = _selectCISViewModel;
        }


        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any value in CloseDialog, true or false, sets DialogResult to true, which closes a
            // window opened with ShowDialog.
            if (_selectCISViewModel.CloseDialog.HasValue)
            {
                this.DialogResult = true;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // The view model reference is dropped only when ViewHelper reports the window
                // should unload.
                _selectCISViewModel = null;
                e.Handled = true;
            }
        }
    }
}
