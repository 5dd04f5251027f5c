/*
 * Always returns a present, default-constructed AddinStartupInfoDto without touching any file, so
 * callers always see startup info as available.
 */
using Zenmerio.Contracts;
using Monitor.Framework.Contracts;
using Optional;
using AddinStartupInfoDto = Zenmerio.Contracts.AddinStartupInfo.AddinStartupInfoDto;

namespace Monitor.Notifications
{
    internal class AddinStartupInfoFake : IAddinStartupInfo
    {
        public Option<AddinStartupInfoDto> Get()
        {
            return new AddinStartupInfoDto().Some();
        }
    }
}
