namespace UI.ViewModels
{
    using UI.Helper;

    /// <summary>View model for the page shown when the Appzi survey cannot be loaded due to no internet connection.</summary>
    public class NoInternetConnectionForMelratecSurveyViewModel : PageViewModel
    {
        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.NoInternetConnectionForMelratecSurvey;

        /// <summary>Gets the Title.</summary>
        public string Title => "Couldn't load the feedback survey";

        /// <summary>Gets the SubTitle.</summary>
        public string SubTitle => "Please check your internet connection and try again.";

        /// <summary>Initializes a new instance of the NoInternetConnectionForMelratecSurveyViewModel.</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public NoInternetConnectionForMelratecSurveyViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            // Retry is the only way forward from this page.
            this.IsBackButtonVisible = false;
            this.IsCancelButtonVisible = false;
            this.IsNextButtonVisible = false;
            this.IsRetryButtonVisible = true;
            this.RetryButtonText = "Retry";
        }
    }
}
