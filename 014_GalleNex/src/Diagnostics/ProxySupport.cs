/*
 * Turns the add-in's registry proxy settings into the HTTP clients and reports used by the
 * diagnostics. ReadBrabetroProxySettings reads the values into a BrabetroProxySettings, BuildProxy
 * turns that into an IWebProxy, and BuildHandler wraps the proxy in an HttpClientHandler. Three
 * client sources sit on top: CreateHttpClient rereads the registry for every new client.
 * GetSharedHttpClient and MsalFactory each build one static client on first use and keep those
 * settings for the life of the process. DetectProxyForTarget and DescribeForDiagnostics resolve
 * the same proxy for given URLs and report whether traffic goes direct.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Identity.Client;
using Microsoft.Win32;

namespace GalleNex.Diagnostics
{
    // Proxy handling for the diagnostic runner.
    //
    // BRABETRO exposes its add-in proxy config at HKCU\Software\MelneRiaEx with these
    // value names:
    //   ProxyUseDefault             DWORD/bool  — when true, the system proxy is used
    //   ProxyUrl                    REG_SZ      — URL/host of the explicit proxy
    //   ProxyPort                   REG_DWORD   — proxy port
    //   ProxyRequiresAuthentication DWORD/bool  — whether credentials are needed
    //   ProxyUserName               REG_SZ      — when  ProxyRequiresAuthentication is true
    //   ProxyPswd                   REG_SZ      — DPAPI-protected then Base64-encoded
    //
    // Password decryption failures are silently dropped — the password may not be needed
    // (default proxy with integrated Windows auth) and a key mismatch because the diagnostic
    // runs as a different user account would otherwise abort the entire run.
    internal static class ProxySupport
    {
        /// <summary>
        /// Relative to HKEY_CURRENT_USER, so each Windows user has separate settings.
        /// </summary>
        private const string BrabetroRegKey = @"Software\MelneRiaEx";
        private const string SettingProxyUseDefault = "ProxyUseDefault";
        private const string SettingProxyUrl = "ProxyUrl";
        private const string SettingProxyPort = "ProxyPort";
        private const string SettingProxyUserName = "ProxyUserName";
        private const string SettingProxyPswd = "ProxyPswd";
        private const string SettingProxyRequiresAuthentication = "ProxyRequiresAuthentication";

        /// <summary>
        /// Holds the result of one registry read; ReadError is null unless the read threw.
        /// </summary>
        internal sealed class BrabetroProxySettings
        {
            public bool UseDefault;
            public string ProxyUrl;
            public int ProxyPort;
            public bool ProxyRequiresAuthentication;
            public string ProxyUserName;
            public string ProxyPswd;
            public string ReadError;
        }

        public static BrabetroProxySettings ReadBrabetroProxySettings()
        {
            // These defaults apply when the key or a value is missing: system proxy, port 80, no
            // authentication.
            var s = new BrabetroProxySettings { UseDefault = true, ProxyPort = 80 };
            try
            {
                using (var k = Registry.CurrentUser.OpenSubKey(BrabetroRegKey))
                {
                    // A missing key is not an error; the defaults are returned with ReadError left
                    // null.
                    if (k == null) { return s; }
                    s.UseDefault = ReadBool(k, SettingProxyUseDefault, true);
                    s.ProxyUrl = k.GetValue(SettingProxyUrl) as string;
                    s.ProxyPort = ReadInt(k, SettingProxyPort, 80);
                    s.ProxyRequiresAuthentication = ReadBool(k, SettingProxyRequiresAuthentication, false);
                    s.ProxyUserName = k.GetValue(SettingProxyUserName) as string;
                    // Null when the value is absent or cannot be decrypted for the current user.
                    s.ProxyPswd = DecryptPassword(k.GetValue(SettingProxyPswd) as string);
                }
            }
            catch (Exception ex)
            {
                // Never let a registry read fail the whole diagnostic.
                s.ReadError = $"{ex.GetType().Name}: {ex.Message}";
            }
            return s;
        }

        // A process-wide shared HttpClient. Use CreateHttpClient for independent,
        // short-lived probes.
        private static readonly object _httpLock = new object();
        /// <summary>
        /// Created once under _httpLock with a second null check inside, so concurrent first
        /// callers share one client.
        /// </summary>
        private static HttpClient _sharedHttpClient;

        public static HttpClient GetSharedHttpClient(TimeSpan timeout)
        {
            if (_sharedHttpClient == null)
            {
                lock (_httpLock)
                {
                    if (_sharedHttpClient == null)
                    {
                        var handler = BuildHandler(ReadBrabetroProxySettings());
                        // The first caller fixes the timeout and proxy. A first call with 15
                        // seconds and a later call with 60 both get the 15-second client, and
                        // registry changes made afterwards are not picked up.
                        _sharedHttpClient = new HttpClient(handler) { Timeout = timeout };
                    }
                }
            }
            return _sharedHttpClient;
        }

        public static HttpClient CreateHttpClient(TimeSpan timeout)
        {
            // Reads the registry on every call; the callers here dispose the returned client with
            // using.
            var handler = BuildHandler(ReadBrabetroProxySettings());
            return new HttpClient(handler) { Timeout = timeout };
        }

        // Returns a structured verdict on whether a proxy is in play for a given target URL.
        // Used to render a single, unambiguous line at the top of the sign-in trace.
        public sealed class ProxyUsageVerdict
        {
            /// <summary>
            /// InUse is true only when the resolved proxy differs from the target itself.
            /// </summary>
            public bool InUse;
            public string Via;
            public string Source;
            public string SummaryLine;
        }

        public static ProxyUsageVerdict DetectProxyForTarget(string targetUrl)
        {
            var settings = ReadBrabetroProxySettings();
            var verdict = new ProxyUsageVerdict();
            string host;
            // A string that is not an absolute URI is kept as the host for the summary line; the
            // later Uri construction then throws and the verdict becomes unknown.
            try { host = new Uri(targetUrl).Host; } catch { host = targetUrl; }

            try
            {
                var proxy = BuildProxy(settings);
                if (proxy == null)
                {
                    verdict.InUse = false;
                    verdict.Via = "DIRECT";
                    verdict.Source = "no proxy (UseProxy=false)";
                }
                else
                {
                    var uri = new Uri(targetUrl);
                    var proxiedUri = proxy.GetProxy(uri);
                    // There are three ways to count as direct: the proxy bypasses the URI, returns
                    // no proxy, or returns the target URI itself, which is how the system proxy
                    // reports a direct route.
                    if (proxy.IsBypassed(uri) || proxiedUri == null || proxiedUri.ToString() == uri.ToString())
                    {
                        verdict.InUse = false;
                        verdict.Via = "DIRECT";
                        verdict.Source = settings.UseDefault ? "BRABETRO UseDefault → system (resolves DIRECT)" : "BRABETRO explicit (resolves DIRECT)";
                    }
                    else
                    {
                        verdict.InUse = true;
                        // Example: a proxy at proxy.corp port 8080 gives Via "proxy.corp:8080";
                        // the port is left off only when it is not positive.
                        verdict.Via = proxiedUri.Port > 0 ? proxiedUri.Host + ":" + proxiedUri.Port : proxiedUri.Host;
                        verdict.Source = settings.UseDefault ? "BRABETRO UseDefault → system" : "BRABETRO explicit";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving is reported as not in use, with Via "unknown" and
                // the exception in Source.
                verdict.InUse = false;
                verdict.Via = "unknown";
                verdict.Source = $"{ex.GetType().Name}: {ex.Message}";
            }

            verdict.SummaryLine = verdict.InUse
                ? $"Proxy IN USE for {host} — via {verdict.Via} ({verdict.Source})"
                : $"No proxy — DIRECT to {host} ({verdict.Source})";

            return verdict;
        }

        /// <summary>
        /// Builds a multi-line report: the raw settings first, then for each target URL what the
        /// proxy resolves it to and whether it is bypassed. An error for one target is reported on
        /// its own line without stopping the rest.
        /// </summary>
        public static string DescribeForDiagnostics(params string[] targetUrlsToResolve)
        {
            var s = ReadBrabetroProxySettings();
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("--- BRABETRO add-in proxy settings (HKCU\\Software\\MelneRiaEx) ---");
            if (!string.IsNullOrEmpty(s.ReadError))
            {
                sb.AppendLine($"  Read error: {s.ReadError}");
            }
            sb.AppendLine($"  {ProxySupport.SettingProxyUseDefault}:             {s.UseDefault}");
            sb.AppendLine($"  {ProxySupport.SettingProxyUrl}:                    {NullDisplay(s.ProxyUrl)}");
            sb.AppendLine($"  {ProxySupport.SettingProxyPort}:                   {s.ProxyPort}");
            sb.AppendLine($"  {ProxySupport.SettingProxyRequiresAuthentication}: {s.ProxyRequiresAuthentication}");
            sb.AppendLine($"  {ProxySupport.SettingProxyUserName}:               {NullDisplay(s.ProxyUserName)}");
            // Only whether a password was recovered is printed, never the password itself.
            sb.AppendLine($"  {ProxySupport.SettingProxyPswd} present:           {!string.IsNullOrEmpty(s.ProxyPswd)}");
            sb.AppendLine();

            sb.AppendLine("--- Resolved proxy per target (what the diagnostic will actually use) ---");
            try
            {
                var proxy = BuildProxy(s);
                if (proxy == null)
                {
                    sb.AppendLine("  No proxy (UseProxy=false)");
                }
                else
                {
                    foreach (var t in targetUrlsToResolve)
                    {
                        try
                        {
                            var u = new Uri(t);
                            var pu = proxy.GetProxy(u);
                            var bypassed = proxy.IsBypassed(u);
                            sb.AppendLine($"  {t}");
                            sb.AppendLine($"    via:     {(pu == null || pu.ToString() == u.ToString() ? "DIRECT" : pu.ToString())}");
                            sb.AppendLine($"    bypass:  {bypassed}");
                        }
                        catch (Exception ex)
                        {
                            sb.AppendLine($"  {t}: resolve error — {ex.GetType().Name}: {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine($"  Proxy build error: {ex.GetType().Name}: {ex.Message}");
            }
            // TrimEnd drops the final line break so the caller controls spacing.
            return sb.ToString().TrimEnd();
        }

        private static HttpClientHandler BuildHandler(BrabetroProxySettings s)
        {
            var handler = new HttpClientHandler();
            var proxy = BuildProxy(s);
            if (proxy == null)
            {
                handler.UseProxy = false;
            }
            else
            {
                handler.UseProxy = true;
                handler.Proxy = proxy;
            }
            return handler;
        }

        private static IWebProxy BuildProxy(BrabetroProxySettings s)
        {
            // UseDefault takes precedence over any explicit URL stored in the registry.
            if (s.UseDefault)
            {
                // Inherit the Windows system proxy configuration (PAC URLs, corp proxies, etc.).
                var sys = WebRequest.GetSystemWebProxy();
                // Default network credentials let the system proxy authenticate as the signed-in
                // Windows user.
                sys.Credentials = CredentialCache.DefaultNetworkCredentials;
                return sys;
            }

            var rawUrl = (s.ProxyUrl ?? string.Empty).Trim();
            // With UseDefault off but no URL configured, this falls back to the system proxy as
            // well.
            if (string.IsNullOrEmpty(rawUrl))
            {
                var sys = WebRequest.GetSystemWebProxy();
                sys.Credentials = CredentialCache.DefaultNetworkCredentials;
                return sys;
            }
            if (!rawUrl.Contains("://"))
            {
                rawUrl = "http://" + rawUrl;
            }
            var uriBuilder = new UriBuilder(rawUrl) { Port = s.ProxyPort > 0 ? s.ProxyPort : 80 };
            // The true argument makes local addresses bypass the proxy.
            var wp = new WebProxy(uriBuilder.Uri, true);
            if (s.ProxyRequiresAuthentication)
            {
                // Credentials are attached only when the setting asks for them; a missing name or
                // password becomes an empty string.
                wp.Credentials = new NetworkCredential(s.ProxyUserName ?? string.Empty, s.ProxyPswd ?? string.Empty);
            }
            return wp;
        }

        private static bool ReadBool(RegistryKey key, string name, bool defaultValue)
        {
            var raw = key.GetValue(name);
            if (raw == null) { return defaultValue; }
            // A DWORD counts as true when non-zero; a string must read "true" or "false" in any
            // case, so a string "1" falls back to the default.
            if (raw is int i) { return i != 0; }
            if (bool.TryParse(raw.ToString(), out var b)) { return b; }
            return defaultValue;
        }

        private static int ReadInt(RegistryKey key, string name, int defaultValue)
        {
            var raw = key.GetValue(name);
            if (raw == null) { return defaultValue; }
            // Accepts a DWORD or a numeric string; anything else gives the default.
            if (raw is int i) { return i; }
            if (int.TryParse(raw.ToString(), out var n)) { return n; }
            return defaultValue;
        }

        // DPAPI ProtectedData.Unprotect (CurrentUser) over the Base64 blob returns the
        // original UTF-8 password bytes, decoded to a string here.
        private static string DecryptPassword(string base64DpapiBlob)
        {
            // Null or empty input returns null, which DescribeForDiagnostics reports as no
            // password present.
            if (string.IsNullOrEmpty(base64DpapiBlob)) { return null; }
            try
            {
                var protectedBytes = Convert.FromBase64String(base64DpapiBlob);
                var raw = ProtectedData.Unprotect(protectedBytes, optionalEntropy: null, scope: DataProtectionScope.CurrentUser);
                // The bytes are decoded as UTF-8, so the protected data must have been UTF-8 text.
                return Encoding.UTF8.GetString(raw);
            }
            catch
            {
                // Key mismatch / corrupt / we're running as a different user — don't fail the
                // whole diagnostic over it.
                return null;
            }
        }

        private static string NullDisplay(string value)
        {
            // Null and empty both display as <empty>, so the report does not distinguish them.
            return string.IsNullOrEmpty(value) ? "<empty>" : value;
        }

        // Wires the same proxy settings into MSAL's HttpClient, so MSAL and the diagnostic
        // probes go through the same proxy.
        public sealed class MsalFactory : IMsalHttpClientFactory
        {
            /// <summary>
            /// Static, so every MsalFactory instance hands MSAL the same client, built from the
            /// settings read on the first call.
            /// </summary>
            private static HttpClient _client;
            private static readonly object _lock = new object();

            public HttpClient GetHttpClient()
            {
                if (_client == null)
                {
                    lock (_lock)
                    {
                        if (_client == null)
                        {
                            // No Timeout is set, so this client keeps HttpClient's default.
                            _client = new HttpClient(BuildHandler(ReadBrabetroProxySettings()));
                        }
                    }
                }
                return _client;
            }
        }
    }
}
