/*
 * Holds feature-flag keys as string constants. Because const values are compiled into their
 * callers, a changed key needs those callers rebuilt. The keys mix dot and hyphen forms, so copy
 * each one exactly.
 */
namespace Foundation.FeatureFlags;

public static class KnownFeatureFlags
{
    public const string DevTestButton = "otldesktop.dev.test-button.enabled";
    public const string SentryTestExceptions = "otldesktop.sentry-test-exceptions";
    public const string AIChat = "otldesktop-ai-chat-enabled";
    public const string LastUsedPptxTrialExpertFre = "otldesktop.last-used-pptx-trial-expert-fre";
    public const string AIDescribeWithFre = "otldesktop-ai-describe-with-fre-enabled";
    public const string DisableCheckForUpdates = "otldesktop-disable-check-for-updates";
}
