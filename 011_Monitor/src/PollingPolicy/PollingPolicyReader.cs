/*
 * Reads the polling policy from the JSON file at the PollingPolicyFileLocation config key. It uses
 * DefaultPollingPolicy when the file is missing, can't be read or parsed, or holds null.
 */
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Zenmerio.Framework.Contracts;
using System;
using System.IO;

namespace Monitor.PollingPolicy
{
    internal class PollingPolicyReader : IPollingPolicyReader
    {
        private readonly IAppConfig _appConfig;

        public PollingPolicyReader(IAppConfig appConfig) 
        {
            _appConfig = appConfig;
        }

        public PollingPolicyDto Read()
        {
            string fullPath = _appConfig.Files["PollingPolicyFileLocation"];
            var defaultPollingPolicy = DefaultPollingPolicy.Get();
            if (File.Exists(fullPath))
            {
                var (value, success) = TryRead(fullPath);
                return success && value != null ? value : defaultPollingPolicy;
            }

            return defaultPollingPolicy;
        }

        private (PollingPolicyDto value, bool success) TryRead(string sourceFileFullPath)
        {
            try 
            {
                var json = File.ReadAllText(sourceFileFullPath);
                var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Ignore };
                // Absent properties keep their zero values. A file holding {} gives
                // PollingIntervalDays 0 and IsTestPolling false, so PollingTask's elapsed-days
                // test passes on every Run.
                return (JsonConvert.DeserializeObject<PollingPolicyDto>(json, settings), true);
            }
            catch(Exception)
            {
                return (null, false);
            }
        } 
    }
}
