/*
 * Builds the single Autofac container that every other part of the process resolves its services
 * from. Bootstrap registers each concrete reader, writer, REST client and handler against its
 * interface, then builds the container. Callers reach it through the static Instance and open
 * lifetime scopes on IOCContainer. IOCContainer is null until Bootstrap has run.
 */
using Autofac;
using CampaignMonitoring;
using Zenmerio.CampaignMonitoring;
using Zenmerio.Core.Config;
using Zenmerio.Framework.Contracts;
using Zenmerio.Services;
using Monitor.Campaigns;
using Monitor.Framework.Contracts;
using Monitor.InstallationId;
using Monitor.Notifications;
using Monitor.Polling;
using Monitor.PollingPolicy;
using Monitor.ServicesClients;
using Monitor.ServicesClients.Campaigns;
using IAppConfig = Zenmerio.Framework.Contracts.IAppConfig;

namespace Monitor
{
    class Bootstrapper
    {
        private IContainer _ioCContainer;
        public IContainer IOCContainer => _ioCContainer;

        /// <summary>
        /// Created eagerly with the class, so every caller shares this one Bootstrapper and the
        /// container it builds.
        /// </summary>
        public static Bootstrapper Instance = new Bootstrapper();

        public void Bootstrap()
        {
            var builder = new ContainerBuilder();

            // AppConfig is the only service registered as SingleInstance, so every component
            // shares one configuration object. All other registrations use Autofac's default of a
            // new instance per dependency, each time it is resolved.
            builder.RegisterType<Zenmerio.Core.Configuration.AppConfig>()
                .As<IAppConfig>()
                .SingleInstance();

            // Registered as its own concrete type because no interface is declared for it.
            builder.RegisterType<AppConfigKeys>().AsSelf();

            builder.RegisterType<PollingPolicyReader>()
                .As<IPollingPolicyReader>();

            builder.RegisterType<PollingStatusReader>()
                .As<IPollingStatusReader>();

            builder.RegisterType<LicenseInfoReader>()
                .As<Zenmerio.Contracts.ILicenseInfoReader>();

            builder.RegisterType<InstallationIdReader>()
                .As<IInstallationIdReader>();

            builder.RegisterType<ZenmerioCampaignRestClient>()
                .As<IZenmerioCampaignsRestClient>();

            builder.RegisterType<PollingStatusWriter>()
                .As<IPollingStatusWriter>();

            builder.RegisterType<CampaignsWriter>()
                .As<ICampaignsWriter>();

            builder.RegisterType<CampaignsReader>()
                .As<ICampaignsReader>();

            builder.RegisterType<ExecuteCampaignsHandler>()
                .As<IExecuteCampaignsHandler>();

            builder.RegisterType<AddinStartupInfo>()
                .As<IAddinStartupInfo>();

            builder.RegisterType<NotificationPolicyReader>()
                .As<INotificationPolicyReader>();

            builder.RegisterType<NotificationUiLauncher>()
                .As<INotificationUiLauncher>();

            builder.RegisterType<NotificationContentReader>()
                .As<INotificationContentReader>();

            builder.RegisterType<ExecutedCampaignStatusWriter>()
                .As<IExecutedCampaignWriter>();

            builder.RegisterType<ExecutedCampaignsReader>()
                .As<IExecutedCampaignsReader>();

            builder.RegisterType<ExecutedCampaignsBulkWriter>()
                .As<IExecutedCampaignsBulkWriter>();

            builder.RegisterType<PurgeExpiredCampaignsDataHandler>()
                .As<IPurgeExpiredCampaignsDataHandler>();

            builder.RegisterType<PollingTask>()
                .As<IPollingTask>();

            builder.RegisterType<ZenmerioServicesUrlsReader>()
                .As<IZenmerioServicesUrlsReader>();

            builder.RegisterType<ZenmerioServicesUrls>()
                .As<IZenmerioServicesUrls>();

            builder.RegisterType<MonitoringRestClient>()
                .As<IMonitoringRestClient>();

            // Calling Bootstrap again would build a new container and replace this one. Scopes
            // already opened on the old container would still point at the old one.
            _ioCContainer = builder.Build();
        }

    }
}
