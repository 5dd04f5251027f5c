using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Monitor.Tests
{
    public class PurgeTests
    {
        [Fact]
        public void Purge_drops_expired_campaigns_and_their_executed_ids()
        {
            using (var sandbox = new MonitorSandbox())
            {
                Guid expired = Guid.NewGuid(), endsToday = Guid.NewGuid(), live = Guid.NewGuid(), unknown = Guid.NewGuid();
                sandbox.Write("ActiveCampaigns.json", new JArray(
                    sandbox.Campaign(expired, 1, "Immediate", endsInDays: -1),
                    sandbox.Campaign(endsToday, 2, "Immediate", endsInDays: 0),
                    sandbox.Campaign(live, 3, "NewTimelineCreated")));
                System.IO.File.WriteAllLines(sandbox.SettingsFile("ExecutedCampaigns.txt"),
                    new[] { expired, live, unknown }.Select(id => id.ToString()));

                sandbox.Run("purge");

                Assert.Equal(new[] { endsToday, live }, sandbox.Read("ActiveCampaigns.json").Select(c => (Guid)c["Id"]));
                Assert.Equal("NewTimelineCreated", (string)sandbox.Read("ActiveCampaigns.json")[1]["Trigger"]);
                Assert.Equal(new[] { live, unknown }.Select(id => id.ToString()), sandbox.ReadLines(sandbox.SettingsFile("ExecutedCampaigns.txt")));
            }
        }
    }
}
