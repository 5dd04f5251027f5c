using System;
using Sentry;

namespace Shared.Sentry
{
    /// <summary>
    /// One Sentry session for a component. Init makes the instance the current one; the events go
    /// to the DSN in the SENTRY_DSN environment variable, and without one the SDK stays off and
    /// every call is a no-op. Shutdown flushes, closes the SDK and clears Instance.
    /// </summary>
    public class SentryService
    {
        private IDisposable _sdk;

        public static SentryService Instance { get; private set; }

        public void Init(string release, string component)
        {
            Instance = this;
            var dsn = Environment.GetEnvironmentVariable("SENTRY_DSN");
            if (string.IsNullOrWhiteSpace(dsn))
            {
                return;
            }

            _sdk = SentrySdk.Init(options =>
            {
                options.Dsn = dsn;
                options.Release = release;
                options.TracesSampleRate = 1.0;
                options.AutoSessionTracking = false;
            });
            SentrySdk.ConfigureScope(scope => scope.SetTag("component", component));
        }

        public void CaptureException(Exception exception)
        {
            if (exception != null)
            {
                SentrySdk.CaptureException(exception);
            }
        }

        public void SetTag(string key, string value)
        {
            SentrySdk.ConfigureScope(scope => scope.SetTag(key, value ?? string.Empty));
        }

        public void Shutdown()
        {
            if (_sdk != null)
            {
                SentrySdk.Flush(TimeSpan.FromSeconds(2));
                _sdk.Dispose();
                _sdk = null;
            }
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
