namespace UI.ViewModels
{
    using UI.Helper;

    /// <summary>Prerequisites check page ViewModel.</summary>
    public class PrerequisitesCheckViewModel : PageViewModel
    {
        /// <summary>Gets the PageType.</summary>
        public override WizardType PageType => WizardType.PrerequisitesCheck;

        /// <summary>Initializes a new instance of the PrerequisitesCheckViewModel</summary>
        /// <param name="parentViewModel">ApplicationViewModel</param>
        public PrerequisitesCheckViewModel(ApplicationViewModel parentViewModel)
            : base(parentViewModel)
        {
            this.IsBackButtonVisible = false;
            // Marks the page for the separate prerequisites-check handling; its meaning lives in
            // the page base.
            this.IsCustomCheckPageType = true;
            this.NextButtonText = "Continue";
        }
    }
}
