/*
 * Flags recording whether the onboarding, quick-start and template-preview quick-start buttons
 * were clicked.
 */
namespace Foundation.Contracts
{
    public class OnboardingDto
    {
        public bool OnboardingButtonClicked { get; set; }
        public bool QuickStartButtonClicked { get; set; }
        public bool PreviewTemplateQuickStartButtonClicked { get; set; }
    }
}
