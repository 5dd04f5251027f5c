namespace UI.ViewModels
{
    using UI.Helper;

    /// <summary>View model for the retry loading page.</summary>
    public class RetryViewModel : PageViewModel
    {
        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.Retry;

        /// <summary>Gets the Title.</summary>
        public string Title => "Retrying...";

        /// <summary>Gets the SubTitle.</summary>
        public string SubTitle => "Please wait while we check your connection.";

        /// <summary>Initializes a new instance of the RetryViewModel.</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public RetryViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            // No buttons are shown; the page only shows progress until the connection check
            // finishes.
            this.IsBackButtonVisible = false;
            this.IsCancelButtonVisible = false;
            this.IsNextButtonVisible = false;
            this.IsRetryButtonVisible = false;
        }
    }
}
