// Shared.FeatureFlags.FeatureFlagsService is Foundation's FeatureFlagsService (010): the same local
// feature flags (a flag is on when LocalApplicationData\{application}\Settings\FeatureFlags holds
// flag.json, or the cached remote snapshot turns it on), built once there.
global using FeatureFlagsService = Foundation.FeatureFlags.FeatureFlagsService;

namespace Shared.FeatureFlags
{
}
