/*
 * Reports campaign events to the monitoring service: one event to api/Upload, several to api/UploadMany,
 * under the monitoring base URL, each with its authorization key as a query-string code and the events as
 * JSON (enums as names). A failed report is logged and not retried, so it never fails the caller's work.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using log4net;
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenmerio.CampaignMonitoring;

namespace CampaignMonitoring
{
	public class MonitoringRestClient : IMonitoringRestClient
	{
		public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly IZenmerioServicesUrls _zenmerioServicesUrls;

		public MonitoringRestClient(IZenmerioServicesUrls zenmerioServicesUrls)
		{
			_zenmerioServicesUrls = zenmerioServicesUrls;
		}

		public Task ReportAsync(EventItemDto dto) =>
			PostAsync("api/Upload?code=" + _zenmerioServicesUrls.MonitoringApiUploadEndpointAuthorizationKey, dto);

		public Task ReportAsync(IEnumerable<EventItemDto> dtos) =>
			PostAsync("api/UploadMany?code=" + _zenmerioServicesUrls.MonitoringApiUploadManyEndpointAuthorizationKey, dtos);

		private async Task PostAsync(string relativeUri, object events)
		{
			try
			{
				var uri = new Uri(new Uri(_zenmerioServicesUrls.MonitoringBaseUrl), relativeUri);
				var json = JsonConvert.SerializeObject(events, new StringEnumConverter());
				using (var api = new HttpClient())
				using (var response = await api.PostAsync(uri, new StringContent(json, Encoding.UTF8, "application/json")))
				{
					if (!response.IsSuccessStatusCode)
						Logger.Info($"Monitoring report failed: {(int)response.StatusCode}");
				}
			}
			catch (Exception e)
			{
				Logger.Info($"Monitoring report failed: {e.Message}");
			}
		}
	}
}
