// The colour picker's recent and custom colours, persisted in ThemeEditorWizard.json.
using System;
using System.Collections.Generic;
using System.IO;
using Brabetro.Configuration.PersistedSettingsRepository.ThemeEditorWizard;
using Xunit;

namespace AlroLor.Tests
{
    public class ThemeEditorWizardSettingsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "alrolor-tests-" + Guid.NewGuid().ToString("N"));

        private string SettingsFile => Path.Combine(_folder, "Settings", "ThemeEditorWizard.json");

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void SettingAColourList_WritesTheFile_AndANewProviderReadsItBack()
        {
            var settings = new ThemeEditorWizardServiceProvider(SettingsFile).GeThemeEditorWizardSettingsAggregator();

            settings.ColorPickerUsedRecentColors = new List<string> { "#FF0F6CBD", "#80FF0000" };
            settings.ColorPickerRecentCustomColors = new List<string> { "#FF00FF00" };

            Assert.True(File.Exists(SettingsFile));
            var reloaded = new ThemeEditorWizardServiceProvider(SettingsFile).GeThemeEditorWizardSettingsAggregator();
            Assert.Equal(new[] { "#FF0F6CBD", "#80FF0000" }, reloaded.ColorPickerUsedRecentColors);
            Assert.Equal(new[] { "#FF00FF00" }, reloaded.ColorPickerRecentCustomColors);
        }

        [Fact]
        public void AMissingOrBrokenFile_GivesEmptySettings_ThatCanBeSavedAgain()
        {
            var missing = new ThemeEditorWizardServiceProvider(SettingsFile).GeThemeEditorWizardSettingsAggregator();
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllText(SettingsFile, "{ not json");
            var broken = new ThemeEditorWizardServiceProvider(SettingsFile).GeThemeEditorWizardSettingsAggregator();

            Assert.Null(missing.ColorPickerUsedRecentColors);
            Assert.Null(broken.ColorPickerUsedRecentColors);

            broken.ColorPickerRecentCustomColors = new List<string> { "#FFFFFFFF" };
            Assert.Contains("#FFFFFFFF", File.ReadAllText(SettingsFile));
        }

        [Fact]
        public void TheSharedProvider_UsesThemeEditorWizardJsonInTheUserSettingsFolder()
        {
            var expected = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Torsavan Timeline", "Settings", "ThemeEditorWizard.json");

            Assert.Equal(expected, ThemeEditorWizardServiceProvider.GetThemeEditorWizardServiceInstance().SettingsFileFullPath);
        }
    }
}
