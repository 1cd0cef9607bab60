/*
 * Creates its own profiles view model, with an empty title, and chooses which profile list to show
 * from the type of the owner view model passed in.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageProfilesDlg : Window
    {
        public ManageProfilesDlg(BaseViewModel ownerViewModel)
        {
            InitializeComponent();
            var dataContext = new ManageProfilesViewModel();
            dataContext.ViewTitle = string.Empty;
            DataContext = dataContext;
            // A payment selection owner opens payment profiles and a shipping selection owner
            // opens shipping profiles. Any other owner, including null, falls back to return
            // profiles.
            if (ownerViewModel is SelectPaymentProfileViewModel)
            {
                dataContext.ManagePaymentProfilesCommand.Execute(null);
            }
            else if (ownerViewModel is SelectShippingProfileViewModel)
            {
                dataContext.ManageShippingProfilesCommand.Execute(null);
            }
            else
            {
                dataContext.ManageReturnProfilesCommand.Execute(null);
            }
        }

        private void Window_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
