using Shared.FeatureFlags;

namespace UI.FeatureFlags
{
    /// <summary>
    /// The installer UI's feature flags, read once at startup from the product's local flag files.
    /// </summary>
    public static class FeatureFlags
    {
        public const string ApplicationName = "Torsavan Timeline";

        public static FeatureFlagsService Instance { get; private set; }

        public static void Initialize()
        {
            Instance = new FeatureFlagsService.Builder().WithApplicationName(ApplicationName).Build();
        }
    }

    public static class KnownFeatureFlags
    {
        public const string UiTest = "UI.Test";
        public const string SentryExceptionTest = "UI.SentryExceptionTest";
    }
}
