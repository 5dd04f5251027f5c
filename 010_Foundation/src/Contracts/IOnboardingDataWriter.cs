/*
 * Persists raw onboarding data given as a key-to-object dictionary.
 */
using System.Collections.Generic;

namespace Foundation.Contracts
{
    public interface IOnboardingDataWriter
    {
        void Write(Dictionary<string, object> data);
    }
}
