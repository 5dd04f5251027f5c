/*
 * Downloads the active campaigns that match the given query. The parameters are posted as JSON,
 * with enums written as names, to the campaigns endpoint under the client base URL. The
 * authorization key is passed as a query-string code. The result pairs an Option with a status:
 * Some(campaigns) with Succeeded only on a success HTTP status. Any non-success response, network
 * error or JSON parse error gives None with Failed.
 */
using log4net;
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Monitor.ServicesClients.Campaigns
{
    class ZenmerioCampaignRestClient : IZenmerioCampaignsRestClient
    {
        private readonly IZenmerioServicesUrls _zenmerioServicesUrls;
        public ZenmerioCampaignRestClient(IZenmerioServicesUrls zenmerioServicesUrls)
        {
            _zenmerioServicesUrls = zenmerioServicesUrls;
        }

        public async Task<(Optional.Option<System.Collections.Generic.List<CampaignDto>> campaignsContent, CampaignQueryOperationStatus status)> GetAsync(CampaignQueryParameters parameters)
        {
            Logger.Info($"Starting download available campaigns...");
            // Standard Uri resolution applies: if the base URL's last path segment has no trailing
            // slash, that segment is replaced rather than extended. This line is outside the try,
            // so a malformed base URL throws to the caller instead of producing Failed.
            var uri = new Uri(new Uri(_zenmerioServicesUrls.ClientBaseUrl), "api/GetActiveCampaigns?code=" + _zenmerioServicesUrls.ClientApiAuthorizationKey);
            var content = new StringContent(JsonConvert.SerializeObject(parameters, new JsonConverter[] { new StringEnumConverter() }), Encoding.UTF8, "application/json");

            try
            {
                using (var api = new HttpClient())
                {
                    var response = await api.PostAsync(uri, content);
                    
                    // A non-success status code is logged but its body is not read.
                    if(response.IsSuccessStatusCode)
                    {
                        var json = await response.Content.ReadAsStringAsync();
                        var campaigns = JsonConvert.DeserializeObject<System.Collections.Generic.List<CampaignDto>>(json);
                        Logger.Info($"{parameters.LicenseType} campaigns download succeeded");
                        return (Optional.Option.Some(campaigns), CampaignQueryOperationStatus.Succeeded);
                    }

                    Logger.Info($"{parameters.LicenseType} campaigns download failed");
                    return (Optional.Option.None<System.Collections.Generic.List<CampaignDto>>(), CampaignQueryOperationStatus.Failed);

                }
                
            }
            catch (Exception)
            {
                return (Optional.Option.None<System.Collections.Generic.List<CampaignDto>>(), CampaignQueryOperationStatus.Failed);
            }
        }

        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
