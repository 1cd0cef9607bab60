using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageOrdersView.xaml.
    /// </summary>
    public partial class ManageOrdersView : UserControl
    {
        public ManageOrdersView()
        {
            InitializeComponent();
        }

        #region **--Events--**

        /// <summary>
        /// This view has no named elements to unregister. The event is marked handled only when
        /// UnloadViewIfRequired reports the view was actually unloaded.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // When switching screens AND THIS SCREEN HAS ANY DIALOGS OPEN, since the ViewModel does not get
            // unloaded right away (because the dialog prevents it from being unloaded),
            // its possible that when switching back to this screen, \ ^
            // " "A first chance exception of type 'System.Windows.Markup.XamlParseException' occurred in PresentationFramework.dll"
            // occurs with message "Provide value on 'System.Windows.Markup.StaticResourceHolder' threw an exception.
            // Line number '20' and line position '40'."
            // TO RESOLVE THIS, only perform the below ViewModelAsDataContext unassignment and other things when the ViewModel is actually unloaded,
            // and not just when this view is unloaded.

            // Remove data context

			if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
