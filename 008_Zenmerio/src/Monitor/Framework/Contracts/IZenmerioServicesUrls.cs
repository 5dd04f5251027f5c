/*
 * Read-only access to two service base URLs and five authorization keys: one for the client API
 * and four for monitoring API endpoints.
 */
namespace Monitor.Framework.Contracts
{
	public interface IZenmerioServicesUrls
	{
		string ClientBaseUrl { get; }

		string MonitoringBaseUrl { get; }

		string ClientApiAuthorizationKey { get; }

		string MonitoringApiUploadEndpointAuthorizationKey { get; }

		string MonitoringApiUploadManyEndpointAuthorizationKey { get; }

		string MonitoringApiReportZenmerioIsDisabledByAdminEndpointAuthorizationKey { get; }

		string MonitoringApiReportZenmerioIsDisabledByUserEndpointAuthorizationKey { get; }
	}
}
