/*
 * Reads onboarding flags as a DTO and sets one value by key.
 */
using System;

namespace Foundation.Contracts
{
    public interface IOnboarding
    {
        OnboardingDto Get();
        void Set(String key, Object value);
    }
}
