using System;
using System.IO;
using Microsoft.Win32;

namespace UI.Telemetry
{
    /// <summary>
    /// Identifiers and machine facts that go with every telemetry item. The installation id is
    /// kept in LocalApplicationData\Torsavan Timeline\installation.id so it stays the same across
    /// runs; the session ids are made once per process. Registry lookups that find nothing give
    /// "NotInstalled" (or "Unknown" for Windows).
    /// </summary>
    public static class SystemInfoHelper
    {
        private const string NotInstalled = "NotInstalled";
        private static readonly object InstallationIdLock = new object();
        private static readonly string SessionId = Guid.NewGuid().ToString();
        private static readonly long AmplitudeSessionId = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        private static string _installationId;

        public static string GetInstallationId()
        {
            lock (InstallationIdLock)
            {
                if (_installationId != null)
                {
                    return _installationId;
                }
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Torsavan Timeline");
                var path = Path.Combine(folder, "installation.id");
                try
                {
                    if (File.Exists(path) && Guid.TryParse(File.ReadAllText(path).Trim(), out var saved))
                    {
                        return _installationId = saved.ToString();
                    }
                    _installationId = Guid.NewGuid().ToString();
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(path, _installationId);
                }
                catch (Exception)
                {
                    _installationId = _installationId ?? Guid.NewGuid().ToString();
                }
                return _installationId;
            }
        }

        public static string GetSessionId() => SessionId;

        /// <summary>Amplitude session ids are the session's start time in Unix milliseconds.</summary>
        public static long GetAmplitudeSessionId() => AmplitudeSessionId;

        public static string GetWindowsVersion()
        {
            var key = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            var product = ReadRegistry(RegistryHive.LocalMachine, key, "ProductName");
            var build = ReadRegistry(RegistryHive.LocalMachine, key, "CurrentBuild");
            if (string.IsNullOrEmpty(product))
            {
                return Environment.OSVersion.VersionString;
            }
            return string.IsNullOrEmpty(build) ? product : $"{product} (build {build})";
        }

        public static string GetVCRuntimeVersion()
        {
            return ReadRegistry(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x64", "Version")
                ?? ReadRegistry(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x86", "Version")
                ?? NotInstalled;
        }

        public static string GetWebViewInstalled()
        {
            const string client = @"Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
            var version = ReadRegistry(RegistryHive.LocalMachine, @"SOFTWARE\WOW6432Node\" + client, "pv")
                ?? ReadRegistry(RegistryHive.LocalMachine, @"SOFTWARE\" + client, "pv")
                ?? ReadRegistry(RegistryHive.CurrentUser, @"SOFTWARE\" + client, "pv");
            return string.IsNullOrEmpty(version) || version == "0.0.0.0" ? NotInstalled : version;
        }

        /// <summary>The major version PowerPoint registers (for example "16"), else NotInstalled.</summary>
        public static string GetOfficeVersion()
        {
            var current = ReadRegistry(RegistryHive.ClassesRoot, @"PowerPoint.Application\CurVer", string.Empty);
            if (string.IsNullOrEmpty(current))
            {
                return NotInstalled;
            }
            var dot = current.LastIndexOf('.');
            return dot >= 0 ? current.Substring(dot + 1) : current;
        }

        private static string ReadRegistry(RegistryHive hive, string keyName, string valueName)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
                using (var key = baseKey.OpenSubKey(keyName))
                {
                    var value = key?.GetValue(valueName);
                    return value == null ? null : Convert.ToString(value);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
