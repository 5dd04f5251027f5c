/*
 * Carries the dependency scheduling mode, the previous mode, and the action to take when a
 * flexible or a strict schedule is broken. GetFromGeneralSettings reads each value through
 * BrabetroUserSettingsEx, passing AutoFitWithDateConstraints, AskUser and Prevent as the default
 * arguments.
 */
using System;
using DataObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LORBEREL.Common.Dom.Dependencies
{
    [Serializable]
    public class DependencySchedulingSettings
    {
        /// <summary>
        /// StringEnumConverter writes and reads enum names instead of numbers. Renaming an enum
        /// member therefore breaks stored JSON, while reordering the members does not.
        /// </summary>
        [JsonConverter( typeof ( Newtonsoft.Json.Converters.StringEnumConverter ) )]
        public GlobalDependencySchedulingMode DependenciesSchedulingModeSetting { get; set; }

        [JsonConverter( typeof ( StringEnumConverter ) )]
        public GlobalDependencySchedulingMode DependenciesPreviousSchedulingMode { get; set; }

        [JsonConverter( typeof ( StringEnumConverter ) )]
        public OnBreakingFlexibleSchedulingMode OnBreakingFlexibleSchedulingModeSetting { get; set; }

        [JsonConverter( typeof ( StringEnumConverter ) )]
        public OnBreakingStrictSchedulingMode OnBreakingStrictSchedulingModeSetting { get; set; }

        public static DependencySchedulingSettings GetFromGeneralSettings()
        {
            // The same default is passed for both the current and the previous scheduling mode.
            var defaultDependencySchedulingMode = GlobalDependencySchedulingMode.AutoFitWithDateConstraints;
            var defaultOnBreakingFlexibleSchedulingMode = OnBreakingFlexibleSchedulingMode.AskUser;
            var defaultOnBreakingStrictSchedulingMode = OnBreakingStrictSchedulingMode.Prevent;

            return new DependencySchedulingSettings
            { 
                DependenciesSchedulingModeSetting = BrabetroUserSettingsEx.GetDependencySchedulingMode(defaultDependencySchedulingMode),
                DependenciesPreviousSchedulingMode = BrabetroUserSettingsEx.GetDependencyPreviousSchedulingMode (defaultDependencySchedulingMode),
                OnBreakingFlexibleSchedulingModeSetting = BrabetroUserSettingsEx.GetOnBreakingFlexibleSchedulingMode (defaultOnBreakingFlexibleSchedulingMode),
                OnBreakingStrictSchedulingModeSetting = BrabetroUserSettingsEx.GetOnBreakingStrictSchedulingMode (defaultOnBreakingStrictSchedulingMode),
            };
        }
    }
}
