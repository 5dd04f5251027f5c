using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Zenmerio.Core.Config;
using Zenmerio.Framework.Contracts;

namespace Zenmerio.Core.Configuration
{
	/// <summary>
	/// The monitor's settings files. They lie in the add-in's user settings folder
	/// (Documents\Torsavan Timeline\Settings); the startup info, licence info and services urls files are
	/// the ones the add-in's AppConfig names.
	/// </summary>
	public sealed class AppConfig : IAppConfig
	{
		public IReadOnlyDictionary<string, string> Files { get; }

		private readonly IDictionary<string, string> _files = new Dictionary<string, string>();

		public AppConfig()
		{
			var folder = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Torsavan Timeline", @"Settings");
			_files[AppConfigKeys.UserSettingsFilesLocation] = folder;
			_files[AppConfigKeys.PollingPolicyFileLocation] = Path.Combine(folder, "Zenmerio.PollingPolicy.json");
			_files[AppConfigKeys.PollingStatusFileLocation] = Path.Combine(folder, "Zenmerio.PollingStatus.json");
			_files[AppConfigKeys.LicenseInfoFileLocation] = Path.Combine(folder, "Zenmerio.LicenseInfo.json");
			_files[AppConfigKeys.InstallationIdFileLocation] = Path.Combine(folder, "Zenmerio.InstallationId.txt");
			_files[AppConfigKeys.ActiveCampaignsInfoFileLocation] = Path.Combine(folder, "Zenmerio.ActiveCampaigns.json");
			_files[AppConfigKeys.AddinLoadedTimestampFileLocation] = Path.Combine(folder, "Zenmerio.AddinStartupInfo.json");
			_files[AppConfigKeys.NotificationPolicyFileLocation] = Path.Combine(folder, "Zenmerio.NotificationPolicy.json");
			_files[AppConfigKeys.ExecutedCampaignsInfoFileLocation] = Path.Combine(folder, "Zenmerio.ExecutedCampaigns.txt");
			_files[AppConfigKeys.ZenmerioServicesUrls] = Path.Combine(folder, "Zenmerio.ServicesUrls.json");
			Files = new ReadOnlyDictionary<string, string>(_files);
		}
	}
}
