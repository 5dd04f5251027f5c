using System;
using System.Linq;
using System.Net.Http;
using Microsoft.Win32;

namespace UI.Telemetry
{
    /// <summary>
    /// Asks the tracking id service (its address is the bundle's TrackingIdGeneratorService
    /// variable) for the user's tracking id, passing the e-mail address of the Office identity
    /// signed in on this machine when one is found (kept in emailAddress). Any failure gives null.
    /// </summary>
    public static class EmailExplorer
    {
        public static string emailAddress;

        public static string GetTrackingIdFromPes(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            try
            {
                emailAddress = FindOfficeEmailAddress();
                var separator = url.Contains("?") ? "&" : "?";
                var requestUrl = url + separator + "email=" + Uri.EscapeDataString(emailAddress ?? string.Empty);
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                using (var response = client.GetAsync(requestUrl).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    var id = response.Content.ReadAsStringAsync().GetAwaiter().GetResult().Trim().Trim('"');
                    return string.IsNullOrWhiteSpace(id) ? null : id;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string FindOfficeEmailAddress()
        {
            try
            {
                using (var identities = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\16.0\Common\Identity\Identities"))
                {
                    if (identities == null)
                    {
                        return null;
                    }
                    foreach (var name in identities.GetSubKeyNames().OrderBy(n => n, StringComparer.Ordinal))
                    {
                        using (var identity = identities.OpenSubKey(name))
                        {
                            var email = identity?.GetValue("EmailAddress") as string;
                            if (!string.IsNullOrWhiteSpace(email))
                            {
                                return email;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
