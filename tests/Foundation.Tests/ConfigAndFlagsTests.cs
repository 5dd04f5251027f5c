using System.Collections.Generic;
using System.IO;
using System.Linq;
using TestSupport;
using Xunit;

namespace Foundation.Tests
{
    /// <summary>App config and feature flags as the add-in reads them for a user, through the example program run with a chosen home.</summary>
    public class ConfigAndFlagsTests
    {
        private static readonly string Example = ProgramRunner.OutputPath("Foundation.Example.exe");

        private static Dictionary<string, string> Lines(string output, string prefix) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix + " "))
                .Select(l => l.Substring(prefix.Length + 1).Split(new[] { " = " }, 2, System.StringSplitOptions.None))
                .ToDictionary(p => p[0], p => p[1]);

        [Fact]
        public void SettingsPathsLieUnderTheUsersDocuments()
        {
            var home = ProgramRunner.NewHome();
            var (exitCode, output, error) = ProgramRunner.Run(Example, "config", home);

            Assert.True(exitCode == 0, error);
            var files = Lines(output, "file");
            var root = Path.Combine(home, "Torsavan Timeline");
            var settings = Path.Combine(root, "Settings");
            Assert.Equal(settings, files["UserSettingsFilesLocation"]);
            Assert.Equal(Path.Combine(root, "Templates"), files["CustomTemplatesLocation"]);
            Assert.Equal(Path.Combine(root, "Themes"), files["CustomThemesLocation"]);
            Assert.Equal(Path.Combine(settings, "Zenmerio.LicenseInfo.json"), files["AddinLicenseInfoFileFullPath"]);
            Assert.Equal(Path.Combine(settings, "Zenmerio.AddinStartupInfo.json"), files["AddinLoadedTimestampFileFullPath"]);
            Assert.Equal(Path.Combine(settings, "ABLLicense.json"), files["ABLLicenseSettingsFileFullPath"]);
            Assert.Equal(Path.Combine(settings, "UsedThemes.json"), files["ThemesUsage"]);
            Assert.Equal(Path.Combine(settings, "VisualEditor.json"), files["VisualEditor"]);
            Assert.Equal("otltplx", files["CustomTemplateFileExtension"]);
            Assert.Equal("otlthx", files["CustomThemeFileExtension"]);
            Assert.All(files.Values.Where(v => v.Contains("/")), v => Assert.StartsWith(root, v));

            var defaults = Lines(output, "default");
            Assert.Equal("jpg", defaults["CustomTemplateImageFilesExtension"]);
            Assert.Equal(Model.Themes.ThemeCategory.Internal.ToString(), defaults["DefaultThemeCategory"]);
            Assert.Equal("048715b0-d578-4c2f-a326-8818be247249", defaults["DefaultThemeId"]);
        }

        [Fact]
        public void LocalFlagFilesWinOverTheRemoteCacheAndRemoteFlagsAreCached()
        {
            var home = ProgramRunner.NewHome();
            var flags = Path.Combine(home, ".local", "share", "Torsavan Timeline", "Settings", "FeatureFlags");
            Directory.CreateDirectory(flags);
            File.WriteAllText(Path.Combine(flags, "otldesktop-ai-chat-enabled.json"), "{}");
            File.WriteAllText(Path.Combine(flags, "amplitude-flags-cache.json"),
                "{\"version\":1,\"flags\":{\"otldesktop-ai-chat-enabled\":false,\"otldesktop-disable-check-for-updates\":true,\"otldesktop.sentry-test-exceptions\":false}}");

            var (exitCode, output, error) = ProgramRunner.Run(Example, "flags", home);
            Assert.True(exitCode == 0, error);
            var values = Lines(output, "flag");
            Assert.Equal("on", values["otldesktop-ai-chat-enabled"]);
            Assert.Equal("on", values["otldesktop-disable-check-for-updates"]);
            Assert.Equal("off", values["otldesktop.sentry-test-exceptions"]);
            Assert.Equal("off", values["otldesktop.dev.test-button.enabled"]);

            (exitCode, output, error) = ProgramRunner.Run(Example, "flags --apply otldesktop.dev.test-button.enabled=true --apply otldesktop-disable-check-for-updates=false", home);
            Assert.True(exitCode == 0, error);
            Assert.Equal("on", Lines(output, "flag")["otldesktop.dev.test-button.enabled"]);
            Assert.False(File.Exists(Path.Combine(flags, "amplitude-flags-cache.json.tmp")));

            (exitCode, output, error) = ProgramRunner.Run(Example, "flags", home);
            values = Lines(output, "flag");
            Assert.Equal("on", values["otldesktop.dev.test-button.enabled"]);
            Assert.Equal("off", values["otldesktop-disable-check-for-updates"]);
            Assert.Equal("on", values["otldesktop-ai-chat-enabled"]);
        }

        [Fact]
        public void AnUnreadableRemoteCacheLeavesFlagsOff()
        {
            var home = ProgramRunner.NewHome();
            var flags = Path.Combine(home, ".local", "share", "Torsavan Timeline", "Settings", "FeatureFlags");
            Directory.CreateDirectory(flags);
            File.WriteAllText(Path.Combine(flags, "amplitude-flags-cache.json"), "{not json");

            var (exitCode, output, error) = ProgramRunner.Run(Example, "flags", home);

            Assert.True(exitCode == 0, error);
            Assert.All(Lines(output, "flag").Values, v => Assert.Equal("off", v));
        }
    }
}
