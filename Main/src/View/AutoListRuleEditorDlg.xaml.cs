using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AutoListRuleEditorDlg.xaml
    /// </summary>
    public partial class AutoListRuleEditorDlg
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="alrevm">Requires AutoListRuleEditorViewModel since this Dlg only shown when ruleeditor required</param>
        public AutoListRuleEditorDlg(AutoListRuleEditorViewModel alrevm)
        {
            // InitializeComponent must run before the view model is attached so the bindings
            // declared in XAML exist when DataContext is set.
            InitializeComponent();
            DataContext = alrevm;
            // Tooltips follow the global ShowToolTips setting as read at construction time.
            ToolTipBehavior.SetToolTipEnabled(this, Main.ViewModel.BaseViewModel.ShowToolTips);
        }

        /// <summary>
        /// Save if valid otherwise keep open.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // A failed Save leaves the dialog open so the user can correct the rule. The cast
            // assumes the DataContext is always an AutoListRuleEditorViewModel.
            if (!(DataContext as AutoListRuleEditorViewModel).Save())
            {
                return;
            }

            // Setting DialogResult only works when the dialog was opened with ShowDialog. The
            // caller sees true only after a successful Save.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Close dialog without saving anything
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // False tells the caller that nothing was saved.
            DialogResult = false;
            Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when the helper returns true.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
