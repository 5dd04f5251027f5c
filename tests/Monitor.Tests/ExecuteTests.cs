using System;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Monitor.Tests
{
    public class ExecuteTests
    {
        private static string[] Arguments(JObject campaign, string imageLocalPath) => new[]
        {
            "--CampaignId", (string)campaign["Id"], "--ClientId", MonitorSandbox.InstallationId.ToString(),
            "--H1Text", (string)campaign["UIDefinition"]["H1Text"], "--H2Text", (string)campaign["UIDefinition"]["H2Text"],
            "--ImageUrl", (string)campaign["UIDefinition"]["ImageUri"], "--ImageLocalPath", imageLocalPath,
            "--ActionUrl", (string)campaign["UIDefinition"]["ActionUri"],
        };

        /// <summary>Checks that NotificationUI got the campaign and the image downloaded for it.</summary>
        private static void AssertShown(MonitorSandbox sandbox, JObject campaign)
        {
            var lines = sandbox.ReadLines(sandbox.NotificationLog);
            Assert.Equal("NotificationUI.exe started with 14 arguments:", lines.FirstOrDefault());
            var image = lines.ElementAtOrDefault(12);
            Assert.Equal(Arguments(campaign, image), lines.Skip(1));
            Assert.True(image.StartsWith(sandbox.Home) && image.EndsWith(".png"), image);
            Assert.Equal(MonitorSandbox.Png(), File.ReadAllBytes(image));
        }

        [Fact]
        public void Execute_shows_the_first_immediate_campaign_in_NotificationUI_and_records_it()
        {
            using (var sandbox = new MonitorSandbox())
            {
                var second = sandbox.Campaign(Guid.NewGuid(), 2, "Immediate");
                var first = sandbox.Campaign(Guid.NewGuid(), 1, "Immediate");
                var triggered = sandbox.Campaign(Guid.NewGuid(), 0, "NewTimelineCreated");
                sandbox.Write("ActiveCampaigns.json", new JArray(second, first, triggered));
                sandbox.Write("AddinStartupInfo.json", new JObject { ["LoadedTimestamp"] = DateTime.Now.AddMinutes(-10), ["IsFirstRun"] = false });
                sandbox.Write("NotificationPolicy.json", new JObject { ["NotificationDisplayTimeWindowLength"] = 3600 });

                sandbox.Run("execute NoTrigger", () => File.Exists(sandbox.NotificationLog));

                AssertShown(sandbox, first);
                Assert.Equal(new[] { (string)first["Id"] }, sandbox.ReadLines(sandbox.SettingsFile("ExecutedCampaigns.txt")));
            }
        }

        [Fact]
        public void Execute_with_a_trigger_shows_the_first_campaign_of_that_trigger_not_yet_executed()
        {
            using (var sandbox = new MonitorSandbox())
            {
                var executed = sandbox.Campaign(Guid.NewGuid(), 1, "NewTimelineCreated");
                var next = sandbox.Campaign(Guid.NewGuid(), 2, "NewTimelineCreated");
                sandbox.Write("ActiveCampaigns.json", new JArray(
                    sandbox.Campaign(Guid.NewGuid(), 0, "Immediate"), next, executed,
                    sandbox.Campaign(Guid.NewGuid(), 0, "FreeAddNewSwimlane")));
                File.WriteAllLines(sandbox.SettingsFile("ExecutedCampaigns.txt"), new[] { (string)executed["Id"] });
                sandbox.Write("AddinStartupInfo.json", new JObject { ["LoadedTimestamp"] = DateTime.Now.AddDays(-1), ["IsFirstRun"] = true });

                sandbox.Run("execute NewTimelineCreated", () => File.Exists(sandbox.NotificationLog));

                AssertShown(sandbox, next);
                Assert.Equal(new[] { (string)executed["Id"], (string)next["Id"] }, sandbox.ReadLines(sandbox.SettingsFile("ExecutedCampaigns.txt")));
            }
        }

        [Theory]
        [InlineData("first-run")]
        [InlineData("add-in-started-long-ago")]
        [InlineData("empty-startup-info")]
        [InlineData("not-an-image")]
        [InlineData("action-url-not-http")]
        [InlineData("screen-too-small")]
        public void Execute_shows_no_immediate_campaign_when(string reason)
        {
            using (var sandbox = new MonitorSandbox())
            {
                var campaign = sandbox.Campaign(Guid.NewGuid(), 1, "Immediate",
                    image: reason == "not-an-image" ? sandbox.Service.BaseUrl + "images/page.png" : null);
                sandbox.Service.AddImage("page.png", Encoding.UTF8.GetBytes("<html>not found</html>"));
                if (reason == "action-url-not-http") campaign["UIDefinition"]["ActionUri"] = "mailto:sales@example.com";
                sandbox.Write("ActiveCampaigns.json", new JArray(campaign));
                if (reason == "first-run")
                    sandbox.Write("AddinStartupInfo.json", new JObject { ["LoadedTimestamp"] = DateTime.Now, ["IsFirstRun"] = true });
                if (reason == "add-in-started-long-ago")
                    sandbox.Write("AddinStartupInfo.json", new JObject { ["LoadedTimestamp"] = DateTime.Now.AddMinutes(-1), ["IsFirstRun"] = false });
                if (reason == "empty-startup-info") File.WriteAllText(sandbox.SettingsFile("AddinStartupInfo.json"), "");
                if (reason == "screen-too-small") sandbox.Screen = "1000x700";

                sandbox.Run("execute NoTrigger");

                Assert.False(File.Exists(sandbox.NotificationLog));
                Assert.False(File.Exists(sandbox.SettingsFile("ExecutedCampaigns.txt")));
            }
        }
    }
}
