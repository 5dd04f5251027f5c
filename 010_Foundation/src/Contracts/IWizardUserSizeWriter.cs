/*
 * Writes size settings for one wizard as a key-to-object dictionary.
 */
using System.Collections.Generic;

namespace Foundation.Contracts
{
    public interface IWizardUserSizeWriter
    {
        void Write(PersistedWizardSize wizard, Dictionary<string, object> settings);
    }
}
