using System;
using Shared.Sentry;
using UI.FeatureFlags;

namespace UI
{
    /// <summary>
    /// Sentry verification: when the UI.SentryExceptionTest feature flag is on, each phase sends one
    /// handled test exception, so a release can be checked end to end in Sentry.
    /// </summary>
    public static class SentryExceptionTests
    {
        public static void RunPhase1() => Run("Phase1 (Run)");

        public static void RunPhase2() => Run("Phase2 (Engine.Detect)");

        private static void Run(string phase)
        {
            if (FeatureFlags.FeatureFlags.Instance?.IsFlagEnabled(KnownFeatureFlags.SentryExceptionTest) != true)
            {
                return;
            }
            try
            {
                throw new InvalidOperationException("Sentry verification test exception: " + phase);
            }
            catch (InvalidOperationException ex)
            {
                SentryPerformance.AddBreadcrumbBeforeExceptionCapture(ex, isBackgroundOperation: false);
                SentryService.Instance?.CaptureException(ex);
            }
        }
    }
}
