/*
 * Loads the active campaign list from the JSON file whose path is stored under the
 * ActiveCampaignsFileLocation config key. Read chains TryRead and TryParse, and each catches all
 * exceptions. A missing or unreadable file becomes an empty string, and bad or empty JSON becomes
 * an empty list, so callers never see an exception or null.
 */
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Collections.Generic;
using Zenmerio.Framework.Contracts;

namespace Monitor.Campaigns
{
    internal class CampaignsReader : ICampaignsReader
    {
        private readonly IAppConfig _appConfig;

        public CampaignsReader(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        public System.Collections.Generic.List<CampaignDto> Read()
        {
            string fullPath = _appConfig.Files["ActiveCampaignsFileLocation"];
            var json = TryRead(fullPath);
            return TryParse(json);
        }

        private System.Collections.Generic.List<CampaignDto> TryParse(string json)
        {
            var result = new System.Collections.Generic.List<CampaignDto>();
            try 
            {
                var settings = new JsonSerializerSettings();
                settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                settings.Converters = new JsonConverter[] { new Newtonsoft.Json.Converters.StringEnumConverter() };
                // A null deserialization result is replaced by the empty list created above, which
                // is also what the catch returns.
                return JsonConvert.DeserializeObject<System.Collections.Generic.List<CampaignDto>>(json) ?? result;
            }
            catch(Exception)
            {
                return result;
            }
        }

        private string TryRead(string fileFullPath) 
        {
            try{
                return File.ReadAllText(fileFullPath);
            }
            catch(Exception){
                return string.Empty;
            }
        }
    }
}
