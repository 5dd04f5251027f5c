/*
 * Two markup extensions that preset Type, so XAML can obtain the license info provider or the
 * message bus from the shared resolver without naming a type.
 */
using System;
using Foundation.LicenseSystem.Contracts;

namespace Foundation.MvvmUtils
{
    public class LicenseInfoSource : DependencyInjectionSource
    {
        public LicenseInfoSource()
        {
            Type = typeof(ILicenseInfoProvider);
        }
    }

    public class MessageBusSource : DependencyInjectionSource
    {
        public MessageBusSource()
        {
            Type = typeof(Contracts.IMessageBusWeakReferences);
        }
    }
}
