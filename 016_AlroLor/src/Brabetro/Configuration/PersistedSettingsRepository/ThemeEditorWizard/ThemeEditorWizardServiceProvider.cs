/*
 * Loads and saves the theme editor wizard's settings in ThemeEditorWizard.json, in the user
 * settings folder (Documents\Torsavan Timeline\Settings, the file Foundation's AppConfig names).
 * The settings aggregator is read from the file on first request (a missing or unreadable file
 * gives empty settings) and written back whenever one of its lists is set.
 */
using System;
using System.IO;
using Brabetro.Configuration.Settings;
using Newtonsoft.Json;

namespace Brabetro.Configuration.PersistedSettingsRepository.ThemeEditorWizard
{
    public class ThemeEditorWizardServiceProvider
    {
        private static ThemeEditorWizardServiceProvider _instance;
        private ThemeEditorWizardSettingsAggregator _settingsAggregator;

        public ThemeEditorWizardServiceProvider(string settingsFileFullPath)
        {
            SettingsFileFullPath = settingsFileFullPath;
        }

        public static string DefaultSettingsFileFullPath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Torsavan Timeline", "Settings", "ThemeEditorWizard.json");

        public string SettingsFileFullPath { get; }

        public static ThemeEditorWizardServiceProvider GetThemeEditorWizardServiceInstance()
        {
            return _instance ?? (_instance = new ThemeEditorWizardServiceProvider(DefaultSettingsFileFullPath));
        }

        public ThemeEditorWizardSettingsAggregator GeThemeEditorWizardSettingsAggregator()
        {
            if (_settingsAggregator == null)
            {
                _settingsAggregator = Load();
                _settingsAggregator.PropertyChanged += (sender, args) => Save();
            }

            return _settingsAggregator;
        }

        private ThemeEditorWizardSettingsAggregator Load()
        {
            if (File.Exists(SettingsFileFullPath))
            {
                try
                {
                    var settings = JsonConvert.DeserializeObject<ThemeEditorWizardSettingsAggregator>(File.ReadAllText(SettingsFileFullPath));
                    if (settings != null)
                    {
                        return settings;
                    }
                }
                catch (JsonException)
                {
                }
            }

            return new ThemeEditorWizardSettingsAggregator();
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFileFullPath));
            File.WriteAllText(SettingsFileFullPath, JsonConvert.SerializeObject(_settingsAggregator, Formatting.Indented));
        }
    }
}
