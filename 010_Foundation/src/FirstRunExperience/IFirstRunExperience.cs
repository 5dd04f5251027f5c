/*
 * Shows the first-run onboarding through one parameterless call.
 */
namespace Foundation.FirstRunExperience;

public interface IFirstRunExperience
{
    public void ShowFirstRunExperienceOnBoarding();
}
