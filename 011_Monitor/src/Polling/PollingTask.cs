/*
 * Decides whether to poll the campaign server and, if so, fetches campaigns, stores them, notifies
 * other windows and reports delivery. Run polls only when the last run never happened, failed or
 * is at least PollingIntervalDays old, and both license info and installation id are present.
 * RunPollCore queries the campaigns client, writes the list to the active campaigns file,
 * broadcasts WM_NEWCAMPAIGNDATAAVAILABLE and reports a CampaignDelivered event per campaign. A
 * poll ends by recording its time and outcome, which the next Run reads back.
 */
using Zenmerio.Contracts;
using Zenmerio.Framework.Contracts;
using Monitor.Framework.Contracts;
using Optional;
using System;
using System.Threading.Tasks;
using Win32Api;
using static Brabetro.Ipc.Win32.WindowsMessages;
using Zenmerio.CampaignMonitoring;
using log4net;
using System.Linq;

namespace Monitor.Polling
{
    internal class PollingTask : IPollingTask
    {
        private readonly IPollingPolicyReader _pollingPolicyReader;
        private readonly IPollingStatusReader _pollingStatusReader;
        private readonly ILicenseInfoReader _licenseInfoReader;
        private readonly IInstallationIdReader _installationIdReader;
        private readonly IZenmerioCampaignsRestClient _campaignsRestClient;
        private readonly IPollingStatusWriter _pollingStatusWriter;
        private readonly ICampaignsWriter _campaignsWriter;
        private readonly IMonitoringRestClient _monitoringRestClient;

        public PollingTask(IPollingPolicyReader pollingPolicyReader, 
            IPollingStatusReader pollingStatusReader,
            ILicenseInfoReader licenseInfoReader,
            IInstallationIdReader installationIdReader,
            IZenmerioCampaignsRestClient campaignsRestClient,
            IPollingStatusWriter pollingStatusWriter,
            ICampaignsWriter campaignsWriter,
            IMonitoringRestClient monitoringRestClient)
        {
            _pollingPolicyReader = pollingPolicyReader;
            _pollingStatusReader = pollingStatusReader;
            _licenseInfoReader = licenseInfoReader;
            _installationIdReader = installationIdReader;
            _campaignsRestClient = campaignsRestClient;
            _pollingStatusWriter = pollingStatusWriter;
            _campaignsWriter = campaignsWriter;
            _monitoringRestClient = monitoringRestClient;
        }

        public void Run(bool shouldResetPollingStatus = false)
        {
            var pollingPolicy = _pollingPolicyReader.Read();
            var pollingStatus = _pollingStatusReader.Read();
            var licenseInfo = _licenseInfoReader.Read();
            var installationId = _installationIdReader.Read();

            // Either reason replaces the status with a fresh one whose LastRunUtc is MinValue. The
            // elapsed-days test below then passes, and a poll follows whenever license and id are
            // present. For example, a non-Free, non-BiztalkProfessional license expiring in 30
            // days, with the last poll 3 days ago, gives true here.
            if (shouldResetPollingStatus || IsLicenseExpiredBeforePoll(licenseInfo, pollingStatus.LastRunUtc)) 
            {
                pollingStatus = new PollingStatusDto();
            }

            // Example with the default 7-day interval and a last run that succeeded: 6.5 days
            // later this is false, and 7 days later it is true.
            var shouldPoll = (pollingStatus.LastRunStatus == PollingOperationStatus.NeverRun ||
                pollingStatus.LastRunStatus == PollingOperationStatus.Failed ||
                DateTime.UtcNow.Subtract(pollingStatus.LastRunUtc).TotalDays >= pollingPolicy.PollingIntervalDays)
                && licenseInfo.HasValue && installationId.HasValue;

            Logger.Info($"Should Poll {shouldPoll}");

            if (shouldPoll) 
            {
                // The ValueOr fallbacks are never reached, since shouldPoll requires both values.
                // RunPollCore is not awaited, so Run returns when the poll first waits on the
                // client, and the rest completes asynchronously.
                RunPollCore(installationId.ValueOr(Guid.Empty),
                    licenseInfo.ValueOr(new LicenseInfoDto()),
                    pollingPolicy.IsTestPolling);
            }
        }

        public static log4net.ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Any exception records Failed, including one from reporting after the campaigns were
        /// already written, so the next Run polls again.
        /// </summary>
        private async Task RunPollCore(Guid installationId, LicenseInfoDto licenseInfo, bool isTestingCampaign)
        {
            try
            {
                var query = new CampaignQueryParameters
                {
                    ClientAnonymousId = installationId,
                    HashedLicenseId = licenseInfo.AnonymizedId,
                    LicenseExpirationDateUtc = licenseInfo.ExpirationDateUtc,
                    LicenseType = licenseInfo.LicenseType,
                    IsTestingCampaign = isTestingCampaign
                };
                var (campaigns, status) = await _campaignsRestClient.GetAsync(query);
                
                if (status == CampaignQueryOperationStatus.Succeeded)
                {
                    // A successful query with no campaign list writes and broadcasts an empty
                    // list; reporting skips empty lists.
                    ProcessCampaigns(campaigns.ValueOr(new System.Collections.Generic.List<CampaignDto>()));
                    await ReportCampaignDownloaded(campaigns.ValueOr(new System.Collections.Generic.List<CampaignDto>()));

                }

                // A status other than Succeeded or Failed makes the mapping throw, and the catch
                // turns that into a stored Failed.
                StorePollingStatus(status);
            }
            catch (Exception)
            {
                StorePollingStatus(CampaignQueryOperationStatus.Failed);
            }
        }

        private void StorePollingStatus(CampaignQueryOperationStatus status)
        {
            var pollingStatus = MapCampaignQueryOperationStatusToPollingOperationStatus(status);
            var dto = new PollingStatusDto
            {
                LastRunUtc = DateTime.UtcNow,
                LastRunStatus = pollingStatus
            };

            _pollingStatusWriter.Write(dto);
        }

        /// <summary>
        /// Writing a fresh status sets LastRunUtc to MinValue, so the next Run's interval test
        /// passes.
        /// </summary>
        public void ResetPollingStatus()
        {
            var dto = new PollingStatusDto();
            _pollingStatusWriter.Write(dto);
        }

        private void ProcessCampaigns(System.Collections.Generic.List<CampaignDto> campaigns)
        {
            _campaignsWriter.Write(campaigns);
            // Sent only after Write returns, so the file update is attempted before other windows
            // are told.
            User32.BroadcastMessage(WM_NEWCAMPAIGNDATAAVAILABLE);
        }

        private PollingOperationStatus MapCampaignQueryOperationStatusToPollingOperationStatus(CampaignQueryOperationStatus status)
        {
            var pollOpStatus = PollingOperationStatus.NeverRun;
            switch (status)
            {
                case CampaignQueryOperationStatus.Succeeded: pollOpStatus = PollingOperationStatus.Succeeded; break;
                case CampaignQueryOperationStatus.Failed: pollOpStatus = PollingOperationStatus.Failed; break;
                default: throw new InvalidOperationException($"Add the code to handle {status}");
            }

            return pollOpStatus;
        }

        private bool IsLicenseExpiredBeforePoll(Option<LicenseInfoDto> licenseInfo, DateTime lastPollTime)
        {
            var lic = licenseInfo.ValueOr(new LicenseInfoDto());
            var isFreeOrBizPro = lic.LicenseType == LicenseType.Free || lic.LicenseType == LicenseType.BiztalkProfessional;
            // True when the expiry is at or after the last poll time, so a fresh status's MinValue
            // time makes any real expiry pass. If no license was read, a default LicenseInfoDto is
            // checked instead.
            return isFreeOrBizPro ? false : lic.ExpirationDateUtc.CompareTo(lastPollTime) >= 0;
        }

        private async Task ReportCampaignDownloaded(System.Collections.Generic.List<CampaignDto> campaigns)
        {
            if (!campaigns.Any())
                return;

            // Without an installation id, a new random GUID is made per call and shared by that
            // call's events.
            var clientId = _installationIdReader.Read().ValueOr(Guid.NewGuid());
            // Each campaign needs a UIDefinition with non-null ImageUri and ActionUri, since
            // ToString is called on both.
            var campaignDeliveredEvents = campaigns.Select(e => new EventItemDto
            {
                CampaignId = e.Id,
                ClientId = clientId,
                ImageUrl = e.UIDefinition.ImageUri.ToString(),
                H1Text = e.UIDefinition.H1Text,
                H2Text = e.UIDefinition.H2Text,
                ActionUrl = e.UIDefinition.ActionUri.ToString(),
                Event = EventType.CampaignDelivered
            });
        
            await _monitoringRestClient.ReportAsync(campaignDeliveredEvents);
        }
    }
}
