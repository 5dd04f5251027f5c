/*
 * Loads license information from the JSON file named by the LicenseInfoFileLocation setting. The
 * result is None when the file is missing or cannot be read or parsed, and Some otherwise. Parsing
 * is strict: an unknown JSON member is an error, and enums are read by name.
 */
using Zenmerio.Contracts;
using Zenmerio.Framework.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Optional;
using System;
using System.Collections.Generic;
using System.IO;

namespace Monitor.Polling
{
    class LicenseInfoReader : ILicenseInfoReader
    {
        private readonly IAppConfig _appConfig;

        public LicenseInfoReader(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        public Option<LicenseInfoDto> Read()
        {
            var sourceFileFullPath = _appConfig.Files["LicenseInfoFileLocation"];           
           
            if (File.Exists(sourceFileFullPath))
            {
                return TryRead(sourceFileFullPath);
            }

            return Option.None<LicenseInfoDto>();
        }

        private Option<LicenseInfoDto> TryRead(string fileFullPath)
        {
            try
            {
                var json = File.ReadAllText(fileFullPath);

                // MissingMemberHandling.Error makes a JSON member with no matching DTO property
                // throw. The catch below then turns that into None.
                var settings = new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Error,
                    Converters = new List<JsonConverter>
                    {
                        new StringEnumConverter()
                    }
                };

                return JsonConvert.DeserializeObject<LicenseInfoDto>(json, settings).SomeNotNull();
            }
            catch (Exception)
            {
                return Option.None<LicenseInfoDto>();

            }
        }
    }
}
