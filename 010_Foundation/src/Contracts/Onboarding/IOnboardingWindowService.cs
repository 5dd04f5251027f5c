/*
 * Shows an onboarding container with a title, an image URI and a got-it command.
 */
using System.Windows.Input;

namespace Foundation.Contracts.Onboarding;

public interface IOnboardingWindowService
{
    public void ShowOnboardingGifContainer(string title, string imageUri, ICommand gotItCommand);
}
