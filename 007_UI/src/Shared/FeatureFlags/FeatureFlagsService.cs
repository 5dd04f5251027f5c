using System;
using System.IO;

namespace Shared.FeatureFlags
{
    /// <summary>
    /// Local feature flags: a flag is on when a file named after it (flag.json) lies in
    /// LocalApplicationData\{application}\Settings\FeatureFlags. Same role and members as
    /// Foundation.FeatureFlags.FeatureFlagsService, which this joins once Foundation is referenced.
    /// </summary>
    public class FeatureFlagsService
    {
        private string _featureFlagsDirectory;

        public class Builder
        {
            private string _applicationName;

            public Builder WithApplicationName(string applicationName)
            {
                this._applicationName = applicationName;
                return this;
            }

            public FeatureFlagsService Build()
            {
                if (string.IsNullOrEmpty(this._applicationName))
                {
                    throw new InvalidOperationException("Application name must be provided via WithApplicationName()");
                }
                var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return new FeatureFlagsService { _featureFlagsDirectory = Path.Combine(localAppData, this._applicationName, "Settings", "FeatureFlags") };
            }
        }

        public bool IsFlagEnabled(string flagName)
        {
            return !string.IsNullOrEmpty(flagName) && _featureFlagsDirectory != null
                && File.Exists(Path.Combine(_featureFlagsDirectory, flagName + ".json"));
        }
    }
}
