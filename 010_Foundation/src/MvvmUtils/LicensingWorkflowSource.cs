/*
 * Dependency-injection source preset to the ILicensingWorkflow contract through the inherited Type
 * property.
 */
using Foundation.Contracts.LicensingWorkflows;

namespace Foundation.MvvmUtils
{
    public class LicensingWorkflowSource : DependencyInjectionSource
    {
        public LicensingWorkflowSource()
        {
            Type = typeof(ILicensingWorkflow);
        }
    }
}
