namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ManagePreferencesView.xaml
    /// </summary>
    public partial class ManagePreferencesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagePreferencesView" /> class.
        /// </summary>
        public ManagePreferencesView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the Click event of the HelpLink control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the URL to the shell, which opens it in the default browser. It
            // throws Win32Exception if no handler is registered for it.
            System.Diagnostics.Process.Start("https://www.dordanix.example/userguide/html/managing_preferences.htm");
        }

        /// <summary>
        /// Handles the Unloaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unlike the profile views, this view has no named element to unregister on unload. It
            // only marks the event handled when ViewHelper reports the view was unloaded.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Show_HowToCustomizeDordaNix
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event args</param>
        private void Show_HowToCustomizeDordaNix(object sender, RoutedEventArgs e)
        {
            // Each tutorial button opens its own video the same way as the help link.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=D1S8G63BMNE&t=10s");
        }

        /// <summary>
        /// Show_HowToEnableEnteringOfMPNInTheListingEditor
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Routed event args</param>
        private void Show_HowToEnableEnteringOfMPNInTheListingEditor(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=5C-p9HEfoho&t=6s");
        }
    }
}
