/*
 * Keeps the executed-campaigns file, a plain text file with one GUID per line, in step with the
 * active campaigns file. ExecutedCampaignStatusWriter appends an id when a campaign is displayed,
 * ExecutedCampaignsReader parses the ids back and ExecutedCampaignsBulkWriter replaces them.
 * PurgeExpiredCampaignsDataHandler drops campaigns whose end date is before today (UTC), rewrites
 * the active file, then removes the expired ids from the executed file. File errors here are
 * swallowed silently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Monitor.Framework.Contracts;
using Zenmerio.Framework.Contracts;

namespace Monitor.Campaigns
{
    internal class ExecutedCampaignsBulkWriter : IExecutedCampaignsBulkWriter
    {
        private readonly IAppConfig _appConfig;

        public ExecutedCampaignsBulkWriter(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        /// <summary>
        /// Overwrites the file with one id per line. The Select is lazy and only enumerated inside
        /// WriteAllLines, so an exception from the ids sequence is swallowed too.
        /// </summary>
        public void Write(System.Collections.Generic.IEnumerable<Guid> ids)
        {
            var fullPath = _appConfig.Files["ExecutedCampaignsInfoFileLocation"];
            
            try
            {
                var idsAsStrings = ids.Select(e => e.ToString());
                File.WriteAllLines(fullPath, idsAsStrings);
            }
            catch (Exception)
            {
            }
        }
    }

    internal class ExecutedCampaignsReader : IExecutedCampaignsReader
    {
        private readonly IAppConfig _appConfig;

        public ExecutedCampaignsReader(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        /// <summary>
        /// Returns an empty list when the file is missing or can't be read.
        /// </summary>
        public IEnumerable<Guid> Read()
        {
            var result = new List<Guid>();
            var fullPath = _appConfig.Files["ExecutedCampaignsInfoFileLocation"];
            var exists = File.Exists(fullPath);

            if (exists)
            {
                try
                {
                    var lines = File.ReadAllLines(fullPath);
                    Parse(result, lines);
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Lines that aren't valid GUIDs, blank ones included, are skipped; duplicates are kept in
        /// file order.
        /// </summary>
        private static void Parse(List<Guid> result, IEnumerable<string> idsAsStrings)
        {
            foreach (var idAsString in idsAsStrings)
            {
                Guid guid;
                var success = Guid.TryParse(idAsString, out guid);
                if (success == true)
                {
                    result.Add(guid);
                }
            }
        }
    }
}

namespace Monitor.Campaigns
{
    internal class ExecutedCampaignStatusWriter : IExecutedCampaignWriter
    {
        private readonly IAppConfig _appConfig;

        public ExecutedCampaignStatusWriter(IAppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        /// <summary>
        /// Appends the id as a new line, creating the file if absent. There is no duplicate check,
        /// so showing a campaign twice writes its id twice.
        /// </summary>
        public void MarkDisplayed(Guid campaignId)
        {
            var fullPath = _appConfig.Files["ExecutedCampaignsInfoFileLocation"];

            try
            {
                File.AppendAllLines(fullPath, new List<string>{campaignId.ToString()});
            }
            catch (Exception)
            {
            }
        }
    }
}

namespace Monitor.Campaigns
{
    internal class PurgeExpiredCampaignsDataHandler : IPurgeExpiredCampaignsDataHandler
    {
        private readonly ICampaignsReader _campaignsReader;
        private readonly ICampaignsWriter _campaignsWriter;
        private readonly IExecutedCampaignsReader _executedCampaignsReader;
        private readonly IExecutedCampaignsBulkWriter _executedCampaignsBulkWriter;

        public PurgeExpiredCampaignsDataHandler(ICampaignsReader campaignsReader,
            ICampaignsWriter campaignsWriter,
            IExecutedCampaignsReader executedCampaignsReader,
            IExecutedCampaignsBulkWriter executedCampaignsBulkWriter)
        {
            _campaignsReader = campaignsReader;
            _campaignsWriter = campaignsWriter;
            _executedCampaignsReader = executedCampaignsReader;
            _executedCampaignsBulkWriter = executedCampaignsBulkWriter;
        }

        public void Execute()
        {
            // Midnight of the current UTC day: a campaign ending at any moment today is kept,
            // while one ending at 23:59 yesterday is expired.
            var today = DateTime.UtcNow.Date;
            var allCampaigns = _campaignsReader.Read();
            var expiredCampaigns = allCampaigns.Where(e => e.EndDateUtc < today);
            // CampaignDto doesn't override equality, so Except matches the same instances and
            // removes exactly the expired ones. The active file is rewritten on every call, even
            // when nothing expired.
            var nonExpiredCampaigns = allCampaigns.Except(expiredCampaigns).ToList();
            _campaignsWriter.Write(nonExpiredCampaigns);

            var executedCampaignsIds = _executedCampaignsReader.Read();
            if (!executedCampaignsIds.Any())
            {
                return;
            }
            var idsOfExpiredCampaigns = expiredCampaigns.Select(e => e.Id);
            // Except also yields each id once, so duplicates from repeated MarkDisplayed calls
            // collapse when the file is rewritten.
            var idsOfNonExpiredCmapaigns = executedCampaignsIds.Except(idsOfExpiredCampaigns);
            _executedCampaignsBulkWriter.Write(idsOfNonExpiredCmapaigns);
        }
    }
}
