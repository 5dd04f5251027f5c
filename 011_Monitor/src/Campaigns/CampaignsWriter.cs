/*
 * Saves a campaign list as JSON to the same ActiveCampaignsFileLocation path that CampaignsReader
 * reads, replacing the whole file each time. Write errors are logged through log4net and not
 * rethrown, so callers can't tell whether the save succeeded.
 */
using Zenmerio.Framework.Contracts;
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;
using log4net;

namespace Monitor.Campaigns
{
    internal class CampaignsWriter : ICampaignsWriter
    {
        private readonly IAppConfig _appConfig;
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public CampaignsWriter(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        public void Write(System.Collections.Generic.List<CampaignDto> campaigns)
        {
            string fullPath = _appConfig.Files["ActiveCampaignsFileLocation"];
            // Enum values, such as each campaign's Trigger, are written as their names rather than
            // numbers.
            var json = JsonConvert.SerializeObject(campaigns, new Newtonsoft.Json.Converters.StringEnumConverter());
            TryWrite(fullPath, json);
        }

        private void TryWrite(string fullPath, string json) 
        {
            try 
            {
                File.WriteAllText( fullPath, json);
            }
            catch(Exception e) 
            {
                Logger.Error($@"CampaignsWriter TryWrite error when writing in json file: {e.Message}");
            }
        }
    }
}
