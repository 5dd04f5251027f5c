/*
 * Reads stored size settings for one of the wizards listed in PersistedWizardSize, as a
 * key-to-object dictionary.
 */
using System.Collections.Generic;

namespace Foundation.Contracts
{
    public interface IWizardUserSizeReader
    {
        Dictionary<string, object> Read(PersistedWizardSize wizard);
    }
    public enum PersistedWizardSize
    {
        VisualEditor,
        ImportAndSync,
        ThemesWorkflow,
        NewTimelineWizard
    }
}
