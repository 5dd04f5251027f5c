/*
 * Builds two fixed lookup tables once, in the constructor, keyed by the strings an AppConfigKeys
 * instance returns. One table holds file-system locations and file extensions; the other holds
 * default values for themes and templates. Nearly every settings file is placed in one settings
 * folder under the user's Personal folder, so the location step must store that folder before the
 * steps that read it. After construction both tables are exposed only through read-only wrappers,
 * and callers must use AppConfigKeys for the key strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Model.Themes;

namespace Foundation
{
	public sealed class AppConfig : IAppConfig
	{
		/// <summary>
		/// Values have mixed types: the image extensions are strings, the default theme category is
		/// a ThemeCategory value and the default theme id is a Guid, so readers must cast to the
		/// stored type.
		/// </summary>
		public IReadOnlyDictionary<string, object> Defaults { get; }
		/// <summary>
		/// Holds bare file extensions as well as full paths, so not every value is a path.
		/// </summary>
		public IReadOnlyDictionary<string, string> Files { get; }
		public AppConfigKeys Keys { get; }

		/// <summary>
		/// These backing tables are filled only during construction, and the public properties wrap
		/// these same instances.
		/// </summary>
		private readonly IDictionary<string, string> _files = new Dictionary<string, string>();
		private readonly IDictionary<string, object> _defaults = new Dictionary<string, object>();

		/// <summary>
		/// The constructor dereferences Keys in its very first step, so a null argument fails there
		/// with NullReferenceException.
		/// </summary>
		public AppConfig(AppConfigKeys keys)
		{
			Keys = keys;
			PopulateLocations();
			PopulateDefaults();
			// The wrappers are created only after both tables are complete. ReadOnlyDictionary
			// wraps rather than copies, but nothing writes to the tables after this point.
			Defaults = new ReadOnlyDictionary<string, object>(_defaults);
			Files = new ReadOnlyDictionary<string, string>(_files);
		}

		private void PopulateDefaults()
		{
			// Extensions are stored without a leading dot, as are the template and theme file
			// extensions in the file table.
			_defaults[Keys.CustomTemplateImageFilesExtension] = "jpg";
			_defaults[Keys.DefaultThemeCategory] = ThemeCategory.Internal;
			_defaults[Keys.DefaultThemeId] = ThemeDefinitions.BRABETRODefaultInternalId;
			_defaults[Keys.CustomThemeImageFilesExtension] = "jpg";
		}

		/// <summary>
		/// Order matters here. PopulateUserSettingsFilesLocation must run before every step after
		/// it, because each of those reads the settings folder from _files and would throw
		/// KeyNotFoundException without it. The two steps before it build their paths
		/// independently.
		/// </summary>
		private void PopulateLocations()
		{
			PopulateCustomTemplatesLocation();
			PopulateCustomThemesLocation();
			PopulateUserSettingsFilesLocation();
			PopulateUserThemesAndTemplatesUsageLocation();
			PopulateVisualEditorUserSettingsFileFullPath();
			PopulateOnboardingSettingsFileFullPath();
			PopulatwWebinarsSettingsFileFullPath();
			PopulateAutoAcceptChangesSettingsFileFullPath();
			PopulateAddinStartupInfoFileFullPath();
			PopulateAddinLicenseInfoFileFullPath();
			PopulateServicesUrlsFileLocationFullPath();
			PopulateExcelImportAndSyncSettingsLocation();
			PopulateEditTimelineWizardSettingsLocation();
			PopulateUserCustomDefaultThemeSettingsFileFullPath();
			PopulateThemeEditorWizardSettingsLocation();
			PopulateABLLicenseSettingsFileFullPath();
			PopulateAppziSurveyFileFullPath();
		}

		private void PopulateServicesUrlsFileLocationFullPath()
		{
			// Joins a fixed file name onto the settings folder and stores the result under one
			// key. Most of the Populate methods below follow the same pattern.
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "Zenmerio.ServicesUrls.json");
			_files[Keys.ZenmerioServicesUrls] = theFileFullPath;
		}

		private void PopulateAddinLicenseInfoFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "Zenmerio.LicenseInfo.json");
			_files[Keys.AddinLicenseInfoFileFullPath] = theFileFullPath;
		}

		private void PopulateAddinStartupInfoFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "Zenmerio.AddinStartupInfo.json");
			_files[Keys.AddinStartupInfoFileFullPath] = theFileFullPath;
		}

		private void PopulateAutoAcceptChangesSettingsFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "AutoAcceptChanges.json");
			_files[Keys.AutoAcceptChangesSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulatwWebinarsSettingsFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "Webinars.json");
			_files[Keys.WebinarsSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulateOnboardingSettingsFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "Onboarding.json");
			_files[Keys.OnboardingSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulateUserCustomDefaultThemeSettingsFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "UserCustomDefaultTheme.json");
			_files[Keys.UserCustomDefaultThemeSettingsFileFullPath] = theFileFullPath;
		}

		/// <summary>
		/// Adds one entry per member of the PersistedWizardSize enum, keyed by the member name
		/// itself rather than by an AppConfigKeys string. For a member named N the value is
		/// &lt;settings folder&gt;\N.json, so a new enum member gets a path with no change here.
		/// </summary>
		private void PopulateVisualEditorUserSettingsFileFullPath()
		{
			var folder = _files[Keys.UserSettingsFilesLocation];

			foreach (var wizardSize in Enum.GetNames(typeof(Foundation.Contracts.PersistedWizardSize)))
			{
				var theFileFullPath = Path.Combine(folder, wizardSize + ".json");
				_files[wizardSize] = theFileFullPath;
			}
		}

		/// <summary>
		/// Only the path string is computed; no directory is created here or anywhere in this
		/// class.
		/// </summary>
		private void PopulateUserSettingsFilesLocation()
		{
			var theFileFullPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Torsavan Timeline", @"Settings");
			_files[Keys.UserSettingsFilesLocation] = theFileFullPath;
		}

		private void PopulateCustomTemplatesLocation()
		{
			var theFileFullPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Torsavan Timeline", @"Templates");
			_files[Keys.CustomTemplatesLocation] = theFileFullPath;
			// The file table also stores the bare extension for custom template files alongside
			// their folder.
			_files[Keys.CustomTemplateFileExtension] = "otltplx";
		}

		private void PopulateCustomThemesLocation()
		{
			var theFileFullPath = Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Torsavan Timeline", @"Themes");
			_files[Keys.CustomThemesLocation] = theFileFullPath;
			_files[Keys.CustomThemeFileExtension] = "otlthx";
		}

		/// <summary>
		/// The two usage files share the settings folder, and their keys are the strings
		/// ThemesUsage and TemplatesUsage.
		/// </summary>
		private void PopulateUserThemesAndTemplatesUsageLocation()
		{
			var userSettingsDir = _files[Keys.UserSettingsFilesLocation];
			var themesPath = Path.Combine(userSettingsDir, "UsedThemes.json");
			var templatesPath = Path.Combine(userSettingsDir, "UsedTemplates.json");
			_files[Keys.UserThemesUsageFileFullPath] = themesPath;
			_files[Keys.UserTemplatesUsageFileFullPath] = templatesPath;
		}

		private void PopulateExcelImportAndSyncSettingsLocation()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "Excel.ImportAndSync.json");
			_files[Keys.ExcelImportAndSyncSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulateEditTimelineWizardSettingsLocation()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "EditTimelineWizard.json");
			_files[Keys.EditTimelineWizardSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulateThemeEditorWizardSettingsLocation()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "ThemeEditorWizard.json");
			_files[Keys.ThemeEditorWizardSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulateABLLicenseSettingsFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "ABLLicense.json");
			_files[Keys.ABLLicenseSettingsFileFullPath] = theFileFullPath;
		}

		private void PopulateAppziSurveyFileFullPath()
		{
			var theFileFullPath = Path.Combine(_files[Keys.UserSettingsFilesLocation], "AppziSurvey.json");
			_files[Keys.AppziSurveyFileFullPath] = theFileFullPath;
		}

		/// <summary>
		/// Holds one fixed theme id, parsed once when the type is initialized, which
		/// PopulateDefaults stores as the default theme id.
		/// </summary>
		public class ThemeDefinitions
		{
			public static readonly Guid BRABETRODefaultInternalId = Guid.Parse("048715b0-d578-4c2f-a326-8818be247249");
		}
	}

	/// <summary>
	/// Each property returns a constant string that serves as a dictionary key in AppConfig. The
	/// returned string is what gets stored, not the property name; for example, the startup-info
	/// path lives under AddinLoadedTimestampFileFullPath.
	/// </summary>
	public class AppConfigKeys
	{
		public string CustomTemplatesLocation => "CustomTemplatesLocation";
		public string CustomTemplateFileExtension => "CustomTemplateFileExtension";
		public string CustomTemplateImageFilesExtension => "CustomTemplateImageFilesExtension";
		public string DefaultThemeCategory => "DefaultThemeCategory";
		public string DefaultThemeId => "DefaultThemeId";
		public string CustomThemesLocation => "CustomThemesLocation";
		public string CustomThemeFileExtension => "CustomThemeFileExtension";
		public string CustomThemeImageFilesExtension => "CustomThemeImageFilesExtension";
		public string UserSettingsFilesLocation => "UserSettingsFilesLocation";
		public string OnboardingSettingsFileFullPath => "OnboardingSettingsFileFullPath";
		public string WebinarsSettingsFileFullPath => "WebinarsSettingsFileFullPath";
		public string AddinStartupInfoFileFullPath => "AddinLoadedTimestampFileFullPath";
		public string AddinLicenseInfoFileFullPath => "AddinLicenseInfoFileFullPath";
		public string ZenmerioServicesUrls => "ZenmerioServicesUrls";
		public string AutoAcceptChangesSettingsFileFullPath => "AutoAcceptChangesSettingsFileFullPath";
		public string ExcelImportAndSyncSettingsFileFullPath => "ExcelImportAndSyncSettingsFileFullPath";
		public string EditTimelineWizardSettingsFileFullPath => "EditTimelineWizardSettingsFileFullPath";
		public string UserCustomDefaultThemeSettingsFileFullPath => "UserCustomDefaultThemeSettingsFileFullPath";
		public string ThemeEditorWizardSettingsFileFullPath => "ThemeEditorWizardSettingsFileFullPath";
		public string ABLLicenseSettingsFileFullPath => "ABLLicenseSettingsFileFullPath";
		public string UserThemesUsageFileFullPath => "ThemesUsage";
		public string UserTemplatesUsageFileFullPath => "TemplatesUsage";
		public string AppziSurveyFileFullPath => "AppziSurveyFileFullPath";
	}
}
