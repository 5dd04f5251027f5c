using System;
using System.IO;
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Zenmerio.Core.Config;
using Zenmerio.Framework.Contracts;

namespace Zenmerio.Services
{
	/// <summary>
	/// Reads the services urls file (JSON of ZenmerioServicesUrlsDto) that the add-in leaves in the user settings
	/// folder. A missing or unreadable file gives an empty DTO, so the clients fail their calls.
	/// </summary>
	public class ZenmerioServicesUrlsReader : IZenmerioServicesUrlsReader
	{
		private readonly IAppConfig _appConfig;

		public ZenmerioServicesUrlsReader(IAppConfig appConfig)
		{
			_appConfig = appConfig;
		}

		public ZenmerioServicesUrlsDto Read()
		{
			try
			{
				var json = File.ReadAllText(_appConfig.Files[AppConfigKeys.ZenmerioServicesUrls]);
				return JsonConvert.DeserializeObject<ZenmerioServicesUrlsDto>(json) ?? new ZenmerioServicesUrlsDto();
			}
			catch (Exception)
			{
				return new ZenmerioServicesUrlsDto();
			}
		}
	}
}
