/*
 * Dependency-injection source preset to the IWhyUpgradeWorkflow contract through the inherited
 * Type property.
 */
using Foundation.Contracts.LicensingWorkflows;

namespace Foundation.MvvmUtils
{
    public class WhyUpgradeWorkflowSource : DependencyInjectionSource
    {
        public WhyUpgradeWorkflowSource()
        {
            Type = typeof(IWhyUpgradeWorkflow);
        }
    }
}
