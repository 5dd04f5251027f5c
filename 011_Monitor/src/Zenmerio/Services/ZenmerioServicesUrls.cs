using Monitor.Framework.Contracts;

namespace Zenmerio.Services
{
	/// <summary>The services urls and keys, as the reader found them when this object was created.</summary>
	public class ZenmerioServicesUrls : IZenmerioServicesUrls
	{
		private readonly ZenmerioServicesUrlsDto _dto;

		public ZenmerioServicesUrls(IZenmerioServicesUrlsReader reader)
		{
			_dto = reader.Read();
		}

		public string ClientBaseUrl => _dto.ClientBaseUrl;

		public string MonitoringBaseUrl => _dto.MonitoringBaseUrl;

		public string ClientApiAuthorizationKey => _dto.ClientApiAuthorizationKey;

		public string MonitoringApiUploadEndpointAuthorizationKey => _dto.MonitoringApiUploadEndpointAuthorizationKey;

		public string MonitoringApiUploadManyEndpointAuthorizationKey => _dto.MonitoringApiUploadManyEndpointAuthorizationKey;

		public string MonitoringApiReportZenmerioIsDisabledByAdminEndpointAuthorizationKey => _dto.MonitoringApiReportZenmerioIsDisabledByAdminEndpointAuthorizationKey;

		public string MonitoringApiReportZenmerioIsDisabledByUserEndpointAuthorizationKey => _dto.MonitoringApiReportZenmerioIsDisabledByUserEndpointAuthorizationKey;
	}
}
