/*
 * String names for configuration entries, mostly file locations; each constant's value equals its
 * own name except where noted below.
 */
namespace Zenmerio.Core.Config
{
	public class AppConfigKeys
	{
		public const string UserSettingsFilesLocation = "UserSettingsFilesLocation";
		public const string PollingPolicyFileLocation = "PollingPolicyFileLocation";
		public const string PollingStatusFileLocation = "PollingStatusFileLocation";
		public const string LicenseInfoFileLocation = "LicenseInfoFileLocation";
		public const string InstallationIdFileLocation = "InstallationIdFileLocation";
		/// <summary>
		/// The value leaves out "Info", so lookups use "ActiveCampaignsFileLocation" rather than
		/// the constant's name.
		/// </summary>
		public const string ActiveCampaignsInfoFileLocation = "ActiveCampaignsFileLocation";
		public const string AddinLoadedTimestampFileLocation = "AddinLoadedTimestampFileLocation";
		public const string NotificationPolicyFileLocation = "NotificationPolicyFileLocation";
		public const string ExecutedCampaignsInfoFileLocation = "ExecutedCampaignsInfoFileLocation";
		/// <summary>
		/// Unlike the other entries, this name has no "FileLocation" suffix.
		/// </summary>
		public const string ZenmerioServicesUrls = "ZenmerioServicesUrls";
	}
}
