/*
 * Names the two feedback cases: a user cancellation and a declined UAC prompt.
 */
namespace UI.ViewModels
{
    public enum FeedbackScenario
    {
        UserCancellation,
        UACDecline
    }
}
