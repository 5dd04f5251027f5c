/*
 * Reads the stored polling status from the JSON file named by PollingStatusFileLocation. When the
 * file is missing, unreadable or fails the strict parse, it returns a freshly constructed
 * PollingStatusDto instead. Callers therefore always get a DTO and cannot tell a default status
 * from a stored one.
 */
using Zenmerio.Framework.Contracts;
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;

namespace Monitor.Polling
{
    class PollingStatusReader : IPollingStatusReader
    {
        private readonly IAppConfig _appConfig;

        public PollingStatusReader(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        public PollingStatusDto Read()
        {
            var sourceFileFullPath = _appConfig.Files["PollingStatusFileLocation"];
            var policyDto = new PollingStatusDto();

            if (File.Exists(sourceFileFullPath))
            {
                var (statusDto, success) = TryRead(sourceFileFullPath);
                // On failure the default instance built above is returned. The null from TryRead
                // is never passed on.
                return success ? statusDto : policyDto;
            }

            return policyDto;
        }

        private (PollingStatusDto statusDto, bool success) TryRead(string sourceFileFullPath)
        {
            try
            {
                var json = File.ReadAllText(sourceFileFullPath);

                // Strict parsing: an unknown member throws and falls back to the default status.
                // Enums are read by name, which matches the names PollingStatusWriter writes.
                var settings = new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Error,
                    Converters = new List<JsonConverter>
                    {
                        new StringEnumConverter()
                    }
                };

                var policyDto = JsonConvert.DeserializeObject<PollingStatusDto>(json, settings);
                return (policyDto, true);
            }
            catch (Exception)
            {
                return (null, false);
            }
        }
    }
}
