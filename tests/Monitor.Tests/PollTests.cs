using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Monitor.Tests
{
    public class PollTests
    {
        private static JObject Status(string status, int daysAgo) =>
            new JObject { ["LastRunUtc"] = DateTime.UtcNow.AddDays(-daysAgo), ["LastRunStatus"] = status };

        [Fact]
        public void Poll_asks_the_service_stores_campaigns_and_status_broadcasts_and_reports_delivery()
        {
            using (var sandbox = new MonitorSandbox())
            {
                Guid first = Guid.NewGuid(), second = Guid.NewGuid();
                sandbox.Service.AddCampaign(sandbox.Campaign(first, 1, "Immediate"));
                sandbox.Service.AddCampaign(sandbox.Campaign(second, 2, "NewTimelineCreated"));
                sandbox.Service.AddCampaign(sandbox.Campaign(Guid.NewGuid(), 1, "Immediate", endsInDays: -2));

                sandbox.Run("poll", () => File.Exists(sandbox.SettingsFile("PollingStatus.json")));

                var query = Assert.Single(sandbox.Service.Queries);
                Assert.Equal("Free", (string)query["LicenseType"]);
                Assert.Equal(new DateTime(2030, 1, 1), (DateTime)query["LicenseExpirationDateUtc"]);
                Assert.Equal("hashed-licence-7", (string)query["HashedLicenseId"]);
                Assert.Equal(MonitorSandbox.InstallationId, (Guid)query["ClientAnonymousId"]);
                Assert.False((bool)query["IsTestingCampaign"]);

                Assert.Equal(new[] { first, second }, sandbox.Read("ActiveCampaigns.json").Select(c => (Guid)c["Id"]));
                Assert.Equal("Succeeded", (string)sandbox.Read("PollingStatus.json")["LastRunStatus"]);
                Assert.Contains("PostMessage hWnd=0xffff msg=0x8001 wParam=0 lParam=0", sandbox.ReadLines(sandbox.PostedMessages));

                var events = sandbox.Service.Events;
                Assert.All(events, e => Assert.Equal("UploadMany", e.Endpoint));
                Assert.Equal(new[] { first, second }, events.Select(e => (Guid)e.Event["CampaignId"]));
                Assert.All(events, e => Assert.Equal(MonitorSandbox.InstallationId, (Guid)e.Event["ClientId"]));
                Assert.All(events, e => Assert.Equal("Downloaded", (string)e.Event["Event"]));
                Assert.Equal(sandbox.Service.BaseUrl + "images/banner.png", (string)events[0].Event["ImageUrl"]);
            }
        }
        [Theory]
        [InlineData("not-due")]
        [InlineData("no-licence-info")]
        [InlineData("empty-licence-info")]
        [InlineData("no-installation-id")]
        public void Poll_asks_nothing_when_not_due_or_licence_info_or_installation_id_is_missing(string reason)
        {
            using (var sandbox = new MonitorSandbox())
            {
                var status = reason == "not-due" ? Status("Succeeded", 6) : null;
                if (status != null) sandbox.Write("PollingStatus.json", status);
                if (reason == "no-licence-info") File.Delete(sandbox.SettingsFile("LicenseInfo.json"));
                if (reason == "empty-licence-info") File.WriteAllText(sandbox.SettingsFile("LicenseInfo.json"), "");
                if (reason == "no-installation-id") File.Delete(sandbox.SettingsFile("InstallationId.txt"));

                sandbox.Run("poll");

                Assert.Empty(sandbox.Service.Queries);
                Assert.Equal(status?.ToString(), sandbox.Read("PollingStatus.json")?.ToString());
                Assert.Null(sandbox.Read("ActiveCampaigns.json"));
            }
        }

        [Theory]
        [InlineData("poll", "Failed", 1)]
        [InlineData("poll", "Succeeded", 7)]
        [InlineData("poll reset", "Succeeded", 1)]
        public void Poll_asks_again_after_a_failure_the_interval_or_a_reset(string job, string lastStatus, int daysAgo)
        {
            using (var sandbox = new MonitorSandbox())
            {
                sandbox.Write("PollingStatus.json", Status(lastStatus, daysAgo));
                sandbox.Write("PollingPolicy.json", new JObject { ["PollingIntervalDays"] = 7, ["PollingLoopSleepMinutes"] = 60 });

                sandbox.Run(job, () => sandbox.Service.Queries.Any() && (DateTime)sandbox.Read("PollingStatus.json")["LastRunUtc"] > DateTime.UtcNow.AddMinutes(-1));

                Assert.Single(sandbox.Service.Queries);
                Assert.Equal("Succeeded", (string)sandbox.Read("PollingStatus.json")["LastRunStatus"]);
            }
        }

        [Fact]
        public void Poll_refused_by_the_service_stores_failed_and_keeps_the_campaigns()
        {
            using (var sandbox = new MonitorSandbox())
            {
                sandbox.Service.ClientKey = "another-key";
                sandbox.Service.AddCampaign(sandbox.Campaign(Guid.NewGuid(), 1, "Immediate"));
                var kept = new JArray(sandbox.Campaign(Guid.NewGuid(), 1, "Immediate"));
                sandbox.Write("ActiveCampaigns.json", kept);

                sandbox.Run("poll", () => File.Exists(sandbox.SettingsFile("PollingStatus.json")));

                Assert.Equal("Failed", (string)sandbox.Read("PollingStatus.json")["LastRunStatus"]);
                Assert.Equal(kept.ToString(), sandbox.Read("ActiveCampaigns.json").ToString());
                Assert.Empty(sandbox.ReadLines(sandbox.PostedMessages));
                Assert.Empty(sandbox.Service.Events);
            }
        }
    }
}
