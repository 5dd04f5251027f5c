/*
 * Saves the polling status as JSON to the file named by PollingStatusFileLocation, overwriting the
 * whole file. Enums are written as names, so PollingStatusReader can read them back. Any write
 * error is swallowed; the next read then sees the previous file or the default status.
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
    class PollingStatusWriter : IPollingStatusWriter
    {
        private readonly IAppConfig _appConfig;

        public PollingStatusWriter(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        public void Write(PollingStatusDto dto)
        {
            var fullPath = _appConfig.Files["PollingStatusFileLocation"];

            var settings = new JsonSerializerSettings
            {
                Converters = new List<JsonConverter>
                    {
                        new StringEnumConverter()
                    }
            };

            var json = JsonConvert.SerializeObject(dto, settings);
            TryWrite(fullPath, json);
        }

        private void TryWrite(string fullPath, string json)
        {
            try
            {                
                File.WriteAllText(fullPath, json);
            }
            catch (Exception)
            {
                            
            }
        }
    }
}
