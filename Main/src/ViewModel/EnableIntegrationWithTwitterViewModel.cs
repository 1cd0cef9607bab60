namespace Main.ViewModel
{
    /// <summary>
    /// The pane of the Twitter accounts screen where the user subscribes to automatic tweets on
    /// the web page the view shows. Closing hands the owner whether the subscription went through.
    /// </summary>
    public class EnableIntegrationWithTwitterViewModel : BaseViewModel
    {
        public EnableIntegrationWithTwitterViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Enable Integration with Twitter";
        }

        /// <summary>
        /// Closes the pane; subscribed is passed to RequestClose as its args.
        /// </summary>
        internal void CloseView(bool subscribed)
        {
            OnRequestClose(subscribed);
        }
    }
}
