using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// The messages eBay returned for the last verification or submission of the listing being
    /// edited.
    /// </summary>
    public class CreateListingSubmissionResultsViewModel : BaseViewModel
    {
        public CreateListingSubmissionResultsViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Submission Results";
            this.MessageCollection = new MessageCollectionType();
        }

        public MessageCollectionType MessageCollection { get; private set; }
    }
}
