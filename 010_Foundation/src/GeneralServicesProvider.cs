/*
 * Holds the service objects handed to its constructor and returns each one unchanged through a
 * matching getter, with no creation or lookup of its own. The constructor also records the new
 * object in a static field. This lets code that cannot receive constructor arguments reach the
 * same services through GetInstance.
 */
using Foundation.Contracts;
using Foundation.Contracts.AppziSurvey;
using Foundation.Contracts.Onboarding;
using Foundation.Contracts.TelemetryV3;
using Foundation.Contracts.TelemetryV3.Amplitude;
using Foundation.LicenseSystem.Contracts;
using Foundation.Licensing.WebLogin;

namespace Foundation
{
    public class GeneralServicesProvider
    {
        private readonly IOnboardingWindowService _onboardingWindowService;
        private readonly ILicenseInfoProvider _licenseInfoProvider;
        private readonly ILicenseSystem _licenseSystem;
        private readonly IAuthManager _authManager;
        private readonly IMessageBusWeakReferences _messageBusWeakReferences;
        private readonly IAppziFloatingHandlerVm _appziFloatingHandlerVm;
        private readonly ITelemetryV3Factory _telemetryV3Factory;
        private readonly IQueryAblasServiceIsAvailable _ablasServiceIsAvailable;
        private readonly IDownloadFunnelAmplitudeTelemetryService _downloadFunnelAmplitudeTelemetryService;
        /// <summary>
        /// This field is shared by all callers, and each construction overwrites it.
        /// </summary>
        private static GeneralServicesProvider _instance;

        /// <summary>
        /// Returns the most recently constructed provider, or null if none has been constructed
        /// yet, since nothing here creates one.
        /// </summary>
        public static GeneralServicesProvider GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Arguments are stored as given without null checks, so a getter returns null for any
        /// service that was passed as null.
        /// </summary>
        public GeneralServicesProvider(IOnboardingWindowService onboardingWindowService, ILicenseInfoProvider licenseInfoProvider, ILicenseSystem licenseSystem, IAuthManager authManager, IMessageBusWeakReferences messageBusWeakReferences, IAppziFloatingHandlerVm appziFloatingHandlerVm, ITelemetryV3Factory telemetryV3Factory, IQueryAblasServiceIsAvailable ablasServiceIsAvailable,    IDownloadFunnelAmplitudeTelemetryService downloadFunnelAmplitudeTelemetryService)
        {
            _instance = this;
            _onboardingWindowService = onboardingWindowService;
            _licenseInfoProvider = licenseInfoProvider;
            _licenseSystem = licenseSystem;
            _authManager = authManager;
            _messageBusWeakReferences = messageBusWeakReferences;
            _telemetryV3Factory = telemetryV3Factory;
            _ablasServiceIsAvailable = ablasServiceIsAvailable;
            _downloadFunnelAmplitudeTelemetryService = downloadFunnelAmplitudeTelemetryService;
            _appziFloatingHandlerVm = appziFloatingHandlerVm;
        }

        public IOnboardingWindowService GetWindowService()
        {
            return _onboardingWindowService;
        }
        public ILicenseInfoProvider GetLicenseInfoProvider()
        {
            return _licenseInfoProvider;
        }
        public ILicenseSystem GetLicenseSystem()
        {
            return _licenseSystem;
        }
        public IAuthManager GetAuthManager()
        {
            return _authManager;
        }

        public IDownloadFunnelAmplitudeTelemetryService GetDownloadFunnelAmplitudeTelemetryService()
        {
            return _downloadFunnelAmplitudeTelemetryService;
        }

        public IMessageBusWeakReferences GetMessageBusWeakReferences()
        {
            return _messageBusWeakReferences;
        }
        
        public IAppziFloatingHandlerVm GetAppziFloatingHandlerVm()
        {
            return _appziFloatingHandlerVm;
        }

        public ITelemetryV3Factory GetTelemetryV3Factory()
        {
            return _telemetryV3Factory;
        }

        public IQueryAblasServiceIsAvailable GetAblasServiceIsAvailable()
        {
            return _ablasServiceIsAvailable;
        }
    }
}
