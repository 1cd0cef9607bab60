namespace Main.ViewModel
{
    /// <summary>
    /// The pane where the user subscribes to posting on Facebook on the web page the view shows.
    /// Closing hands the owner whether the subscription went through.
    /// </summary>
    public class EnableIntegrationWithFacebookViewModel : BaseViewModel
    {
        public EnableIntegrationWithFacebookViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Enable Integration with Facebook";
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
