/*
 * Typed access to per-wizard size settings: check whether any exist, get them, and set a
 * WizardUserSizeDto.
 */
namespace Foundation.Contracts
{
    public interface IWizardUserSizeSettings
    {
        bool HasSettings(PersistedWizardSize wizard);

        WizardUserSizeDto Get(PersistedWizardSize wizard);
        void Set(PersistedWizardSize wizard, WizardUserSizeDto dto);
    }
}
