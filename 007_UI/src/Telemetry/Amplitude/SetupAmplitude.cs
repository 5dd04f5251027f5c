/*
 * Sends a smaller set of installer events to Amplitude through one shared AmplitudeTelemetry
 * client, gated by an IsEnabled switch separate from SetupTelemetry's. Every event goes through
 * Track, which uses the installation id as the Amplitude device id, no user id, and a numeric
 * Amplitude session id. The string session id travels only as an event property. Only
 * ReportSetupStarted carries the cached system details, and it sends an Identify with tracking id
 * and build version first. Exceptions become "Install Failed" events with a code chosen by
 * exception type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Shared.Amplitude;

namespace UI.Telemetry.Amplitude
{
    internal class SetupAmplitude
    {
        public static bool IsEnabled = true;

        private static bool IsDisabled
        {
            get
            {
                return !IsEnabled;
            }
        }

        private static readonly string InstallationId = SystemInfoHelper.GetInstallationId();
        private static readonly string _sessionId = SystemInfoHelper.GetSessionId();
        /// <summary>
        /// A long kept separate from the string _sessionId. This one is the Amplitude session
        /// argument; the string goes into event properties.
        /// </summary>
        private static readonly long _amplitudeSessionId = SystemInfoHelper.GetAmplitudeSessionId();

        private static readonly Lazy<Dictionary<string, object>> _cachedSystemInfo = new Lazy<Dictionary<string, object>>(() =>
            new Dictionary<string, object>
            {
                { TrackedEventPropertyNames.WindowsVersion,    SystemInfoHelper.GetWindowsVersion() },
                { TrackedEventPropertyNames.VCRuntimeVersion,  SystemInfoHelper.GetVCRuntimeVersion() },
                { TrackedEventPropertyNames.WebViewInstalled,  SystemInfoHelper.GetWebViewInstalled() },
            }, LazyThreadSafetyMode.ExecutionAndPublication
        );

        /// <summary>
        /// Created when the type initialises and shared by every call, including Flush and
        /// Shutdown.
        /// </summary>
        private static readonly AmplitudeTelemetry _amplitudeTelemetryClient = new AmplitudeTelemetry();
        private static string TrackingId
        {
            get
            {
                return UserIdHelper.UserId;
            }
        }

        /// <summary>
        /// Has no IsEnabled check of its own, so the common properties are always built. Identify
        /// and Track each return early when disabled. Identify runs first, so the user properties
        /// go out ahead of the event.
        /// </summary>
        public static void ReportSetupStarted(string buildVersion)
        {
            var commonTelemetryProperties = BuildCommonTelemetryProperties(buildVersion);

            Identify(new Dictionary<string, object>
            {
                {TrackedUserPropertyNames.TrackingId,  TrackingId},
                {TrackedUserPropertyNames.BuildVersion, buildVersion},
            });

            Track(TrackedEventNames.SetupStarted, commonTelemetryProperties);
        }

        public static void ReportInstallStarted()
        {
            // Reads the Windows and Office versions fresh instead of from the cache, and sends
            // them without the common properties.
            Track(TrackedEventNames.InstallStarted, new Dictionary<string, object>
            {
                { TrackedEventPropertyNames.OsVersion, SystemInfoHelper.GetWindowsVersion() },
                { TrackedEventPropertyNames.OfficeVersion, SystemInfoHelper.GetOfficeVersion() }
            });
        }

        public static void ReportSetupUnhandledException(Exception exception)
        {
            // No step is passed, so the Step property is null for unhandled exceptions.
            ReportInstallFailed(GetErrorCode(exception), exception.Message);
        }

        public static void ReportSetupHandledException(Exception exception, [CallerMemberName] String actionName = null)
        {
            // The compiler fills actionName with the calling member's name, and it becomes the
            // Step property.
            ReportInstallFailed(GetErrorCode(exception), exception.Message, actionName);
        }

        public static void ReportInstallCompleted(long durationMs)
        {
            Track(TrackedEventNames.InstallCompleted, new Dictionary<string, object>
            {
                { TrackedEventPropertyNames.DurationMs, durationMs },
                { TrackedEventPropertyNames.OfficeVersion, SystemInfoHelper.GetOfficeVersion() }
            });
        }

        public static void Flush()
        {
            _amplitudeTelemetryClient.Flush();
        }

        public static void ShutdownWithFlush()
        {
            // Flush comes first so queued events are handed to the client before shutdown. Neither
            // call is gated by IsEnabled.
            _amplitudeTelemetryClient.Flush();
            _amplitudeTelemetryClient.Shutdown();
        }

        /// <summary>
        /// Chooses the code by exception type. A Win32Exception gives its native code in decimal,
        /// so 5 gives "5". A COMException gives ErrorCode, and any other exception gives HResult,
        /// both in uppercase hex with a 0x prefix. Negative values print as their 32-bit pattern,
        /// so -2147024891 gives "0x80070005". A null exception gives an empty string.
        /// </summary>
        private static string GetErrorCode(Exception ex)
        {
            if (ex == null)
            {
                return string.Empty;
            }

            if (ex is Win32Exception win32Exception)
            {
                return win32Exception.NativeErrorCode.ToString();
            }

            if (ex is COMException comEx)
            {
                return $"0x{comEx.ErrorCode:X}";
            }

            return $"0x{ex.HResult:X}";
        }

        private static void ReportInstallFailed(string errorCode, string errorMessage, string step = null)
        {
            Track(TrackedEventNames.InstallFailed, new Dictionary<string, object>
            {
                { TrackedEventPropertyNames.ErrorCode, errorCode},
                { TrackedEventPropertyNames.ErrorMessage, errorMessage},
                { TrackedEventPropertyNames.Step, step }
            });
        }

        /// <summary>
        /// Copies the cached system info, then adds build version, installation id and string
        /// session id. The parameter is stored under build_version.
        /// </summary>
        private static Dictionary<string, object> BuildCommonTelemetryProperties(string formattedVersion)
        {
            var commonProps = GetSystemInfoProperties();

            commonProps[TrackedEventPropertyNames.BuildVersion] = formattedVersion;
            commonProps[TrackedEventPropertyNames.InstallationId] = InstallationId;
            commonProps[TrackedEventPropertyNames.SessionId] = _sessionId;

            return commonProps;
        }

        private static Dictionary<string, object> GetSystemInfoProperties()
        {
            return new Dictionary<string, object>(_cachedSystemInfo.Value);
        }

        private static void Track(string eventName, Dictionary<string, object> properties)
        {
            // The single IsEnabled gate for every Amplitude event.
            if (IsDisabled) { return; }

            _amplitudeTelemetryClient.TrackEvent(
                eventName: eventName,
                userId: null,
                deviceId: InstallationId,
                properties: properties,
                sessionId: _amplitudeSessionId);
        }

        private static void Identify(object userProperties = null)
        {
            if (IsDisabled) { return; }

            _amplitudeTelemetryClient.Identify(userId: null, deviceId: InstallationId, userProperties: userProperties);
        }
    }

    internal class TrackedEventNames
    {
        public const string SetupStarted = "Setup Started";
        public const string InstallStarted = "Install Started";
        public const string InstallFailed = "Install Failed";
        public const string InstallCompleted = "Install Completed";
    }

    internal class TrackedEventPropertyNames
    {
        public const string DeviceId = "device_id";
        public const string SessionId = "session_id";
        public const string InstallationId = "installation_id";
        public const string BuildVersion = "build_version";
        public const string WindowsVersion = "windows_version";
        public const string VCRuntimeVersion = "vc_runtime_version";
        public const string WebViewInstalled = "webview_installed";
        public const string DurationMs = "duration_ms";
        public const string ErrorCode = "error_code";
        public const string ErrorMessage = "error_message";
        public const string Step = "step";
        public const string OsVersion = "os_version";
        public const string OfficeVersion = "office_version";
    }

    internal class TrackedUserPropertyNames
    {
        public const string TrackingId = "tracking_id";
        public const string BuildVersion = "build_version";
    }
}
