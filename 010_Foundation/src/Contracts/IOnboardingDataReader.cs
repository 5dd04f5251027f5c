/*
 * Reads raw onboarding data as a key-to-object dictionary.
 */
using System.Collections.Generic;

namespace Foundation.Contracts
{
    public interface IOnboardingDataReader
    {
        Dictionary<string, object> Read();
    }
}
