/*
 * Reads the add-in startup info from the JSON file at the AddinLoadedTimestampFileLocation config
 * key and returns it as an Option. TryRead turns any read error into an empty string. TryParse
 * turns any parse failure or null result into None, so Get never throws.
 */
using Zenmerio.Contracts;
using Zenmerio.Framework.Contracts;
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Optional;
using System;
using System.IO;
using AddinStartupInfoDto = Zenmerio.Contracts.AddinStartupInfo.AddinStartupInfoDto;

namespace Monitor.Notifications
{
    internal class AddinStartupInfo : IAddinStartupInfo
    {
        private readonly IAppConfig _appConfig;

        public AddinStartupInfo(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        public Option<AddinStartupInfoDto> Get()
        {
            string fullPath = _appConfig.Files["AddinLoadedTimestampFileLocation"];
            var json = TryRead(fullPath);
            return TryParse(json);
        }

        private Option<AddinStartupInfoDto> TryParse(string json)
        {
            try
            {
                // SomeNotNull maps a null result, such as one from a JSON null, to None.
                return JsonConvert.DeserializeObject<AddinStartupInfoDto>(json).SomeNotNull();
            }
            catch (Exception)
            {
                return Option.None<AddinStartupInfoDto>();
            }
        }

        private string TryRead(string fileFullPath)
        {
            try
            {
                return File.ReadAllText(fileFullPath);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
