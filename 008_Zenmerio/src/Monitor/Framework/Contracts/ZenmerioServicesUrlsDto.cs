/*
 * Settable carrier for the same seven values that IZenmerioServicesUrls exposes read-only,
 * returned by IZenmerioServicesUrlsReader.Read; every property is a string and stays null until
 * set.
 */
using Monitor.Framework.Contracts;

namespace Monitor.Framework.Contracts
{
    public class ZenmerioServicesUrlsDto
	{
		public string ClientBaseUrl { get; set; }

		public string MonitoringBaseUrl { get; set; }

		public string ClientApiAuthorizationKey { get; set; }

		public string MonitoringApiUploadEndpointAuthorizationKey { get; set; }

		public string MonitoringApiUploadManyEndpointAuthorizationKey { get; set; }

		public string MonitoringApiReportZenmerioIsDisabledByAdminEndpointAuthorizationKey { get; set; }

		public string MonitoringApiReportZenmerioIsDisabledByUserEndpointAuthorizationKey { get; set; }
	}
}
