using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client.Extensibility;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// MSAL custom web UI: opens the system browser at the authorize address and waits on a
    /// loopback listener at the redirect URI for the answer. Once the authorization code (or an
    /// error) arrives, the browser is sent on to the success page (or the failure page, or an
    /// error page of its own when none is given) instead of being left on a blank loopback tab.
    /// If the browser cannot be started, the address is logged so it can be opened by hand.
    /// </summary>
    public sealed class GracefulLoopbackBrowserWebUi : ICustomWebUi
    {
        /// <summary>
        /// The redirect URI the app is registered with. MSAL accepts the answer of a custom web UI
        /// only on the same host, port and path, so the port is fixed.
        /// </summary>
        public const string SharedRedirectUri = "http://localhost:51437/";

        private static readonly Regex AnswerParameter = new Regex(@"(^|[?&])(code|error)=", RegexOptions.Compiled);

        private readonly string _successUrl;
        private readonly string _failureUrl;
        private readonly Action<string> _log;

        public GracefulLoopbackBrowserWebUi(string successUrl, string failureUrl, Action<string> log)
        {
            _successUrl = successUrl;
            _failureUrl = failureUrl;
            _log = log;
        }

        public async Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
        {
            var prefix = redirectUri.GetLeftPart(UriPartial.Authority) + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Log("  Loopback listener: " + prefix);
                Log("  Opening the browser at: " + authorizationUri.AbsoluteUri);
                try
                {
                    Process.Start(new ProcessStartInfo(authorizationUri.AbsoluteUri) { UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    Log("  The browser could not be started (" + ex.GetType().Name + ": " + ex.Message
                        + "); open the address above in a browser to continue.");
                }

                var cancelled = Task.Delay(Timeout.Infinite, cancellationToken);
                while (true)
                {
                    var next = listener.GetContextAsync();
                    if (await Task.WhenAny(next, cancelled).ConfigureAwait(false) == cancelled)
                    {
                        Log("  Stopped waiting for the browser: cancelled");
                        throw new OperationCanceledException(cancellationToken);
                    }
                    var context = await next.ConfigureAwait(false);
                    var query = context.Request.Url.Query;
                    if (context.Request.Url.AbsolutePath != redirectUri.AbsolutePath || !AnswerParameter.IsMatch(query))
                    {
                        Respond(context.Response, 404, "<p>Waiting for the sign-in answer.</p>");
                        continue;
                    }

                    var isError = query.IndexOf("code=", StringComparison.Ordinal) < 0;
                    Log(isError ? "  Sign-in answer received: error" : "  Sign-in answer received: authorization code");
                    var page = isError ? _failureUrl : _successUrl;
                    if (!string.IsNullOrEmpty(page))
                    {
                        context.Response.Redirect(page);
                        context.Response.Close();
                    }
                    else
                    {
                        Respond(context.Response, 200, isError
                            ? "<h2>Sign-in failed.</h2><p>" + WebUtility.HtmlEncode(Uri.UnescapeDataString(query)) + "</p><p>You can close this tab.</p>"
                            : "<h2>Signed in.</h2><p>You can close this tab.</p>");
                    }
                    return new UriBuilder(redirectUri) { Query = query.TrimStart('?') }.Uri;
                }
            }
        }

        private static void Respond(HttpListenerResponse response, int status, string html)
        {
            var body = Encoding.UTF8.GetBytes("<html><body>" + html + "</body></html>");
            response.StatusCode = status;
            response.ContentType = "text/html; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }

        private void Log(string line)
        {
            _log?.Invoke(line);
        }
    }
}
