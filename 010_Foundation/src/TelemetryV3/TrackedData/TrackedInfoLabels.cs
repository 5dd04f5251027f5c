/*
 * Defines a fixed set of compile-time string constants that serve as keys, grouped by area:
 * actions, document counts, templates, themes, time scale, dialogs, environment, license and
 * build. Some values come from nameof, so they always equal the constant's own identifier. Others
 * are literals whose text can differ from the identifier. Some literals carry a dotted
 * "Area.Property" prefix. Each value is a const, so it is copied into every assembly that reads it
 * when that assembly is compiled. Changing a value therefore only takes effect once those
 * assemblies are rebuilt.
 */
namespace Foundation.TelemetryV3.TrackedData
{
    public static class TrackedInfoLabels
    {
        /// <summary>
        /// nameof is evaluated at compile time to the identifier text, here "ActionName". Renaming
        /// the constant therefore also renames the key it holds.
        /// </summary>
        public const string ActionName = nameof(ActionName);
        public const string ActionGroup = nameof(ActionGroup);
        public const string AdditionalInfo = nameof(AdditionalInfo);
        /// <summary>
        /// Joining two constants still gives a constant: nameof(Duration) yields "Duration", and
        /// adding "InMs" gives "DurationInMs", which puts the milliseconds unit in the key itself.
        /// </summary>
        public const string Duration = nameof(Duration) + "InMs";
        /// <summary>
        /// The literal "NewVisibilityValue" does not match the identifier, and that literal is the
        /// key consumers receive.
        /// </summary>
        public const string StylePaneVisibilityValue = "NewVisibilityValue";

        public const string SyncImportedDataType = "SyncDataType";

        public const string TimelineVerticalPosition = "PositionValue";
        /// <summary>
        /// This is built from the constant above: "Custom" + "PositionValue" gives
        /// "CustomPositionValue", so editing the TimelineVerticalPosition value changes this key as
        /// well.
        /// </summary>
        public const string TimelineCustomVerticalPosition = "Custom" + TimelineVerticalPosition;

        /// <summary>
        /// These keys share a "Document." prefix. They are plain literals, so renaming a constant
        /// leaves its key text unchanged.
        /// </summary>
        public const string DocumentMilestonesCount = "Document.MilestonesCount";
        public const string DocumentTasksCount = "Document.TasksCount";
        public const string DocumentDependenciesCount = "Document.DependenciesCount";
        public const string DocumentSwimLanesCount = "Document.SwimLanesCount";
        public const string DocumentCriticalPath = "Document.CriticalPath";

        public const string TemplateName = nameof(TemplateName);
        public const string TemplateId = nameof(TemplateId);
        public const string CreatedFromTemplate = nameof(CreatedFromTemplate);
        public const string TemplateFeatureHasDependencies = nameof(TemplateFeatureHasDependencies);
        public const string TemplateFeatureHasPvAEnabled = nameof(TemplateFeatureHasPvAEnabled);

        public const string ThemeName = nameof(ThemeName);
        public const string ThemeId = nameof(ThemeId);

        public const string Effect = nameof(Effect);

        public const string TimeScale = "TimeScale";
        /// <summary>
        /// The value drops the "TimeScale" prefix of the identifier, so TimeScaleAutoTimeScale
        /// holds "AutoTimeScale". Only the TimeScale constant itself keeps that word.
        /// </summary>
        public const string TimeScaleAutoTimeScale = "AutoTimeScale";
        public const string TimeScaleUseMultipleTiers = "UseMultipleTiers";
        public const string TimeScaleTopTierScaleVisible = "TopTierScaleVisible";
        public const string TimeScaleTopScaleLayerType = "TopScaleLayerType";
        public const string TimeScaleMiddleTierScaleVisible = "MiddleTierScaleVisible";
        public const string TimeScaleMiddleScaleLayerType = "MiddleScaleLayerType";
        public const string TimeScaleBottomTierScaleVisible = "BottomTierScaleVisible";
        public const string TimeScaleBottomScaleLayerType = "BottomScaleLayerType";

        public const string FIPSEnabledStatus = nameof(FIPSEnabledStatus);
        /// <summary>
        /// The value is a dotted path that does not repeat the identifier, for example
        /// "WelcomeWizard.TabIndex".
        /// </summary>
        public const string OnboardingWelcomeWizardTabIndex = "WelcomeWizard.TabIndex";
        public const string DataEntryPvADeactivatedDialogResult = "DataEntry.PvA.DeactivatedDialogResult";
        public const string VisualEditorPvADeactivatedDialogResult = "VisualEditor.PvA.DeactivatedDialogResult";

        public const string GeneralSettingsVarianceDispalySettingsRequestParameters = "GeneralSettings.VarianceDispalySettings.RequestParameters";
        public const string StylePaneVarianceDispalySettingsRequestParameters = "StylePane.VarianceDispalySettings.RequestParameters";
        public const string StylePaneVarianceDispalySettingsRequestStatus = "StylePane.VarianceDispalySettings.RequestStatus";

        public const string IsTerminating = nameof(IsTerminating);
        public const string ExceptionSource = nameof(ExceptionSource);

        #region Common Cache Item labels

        /// <summary>
        /// Keys in this region follow "Area.Property". The NetFrameworkVersion key is filed under
        /// the "Windows." prefix, giving "Windows.NetFrameworkVersion".
        /// </summary>
        public const string WindowsVersion = "Windows.Version";
        public const string WindowsBitness = "Windows.Bitness";
        public const string WindowsBuildNumber = "Windows.BuildNumber";
        public const string NetFrameworkVersion = "Windows.NetFrameworkVersion";

        public const string OfficeVersion = "Office.Version";
        public const string OfficeBitness = "Office.Bitness";
        public const string OfficeBuild = "Office.Build";
        public const string OfficeUpdateChannel = "Office.UpdateChannel";
        public const string OfficeProductId = "Office.ProductId";
        public const string DeviceId = "Device.Id";
        public const string HardwareId = "Hardware.Id";
        public const string B2CHardwareId = "B2CHardware.Id";
        public const string PESUserId = "PESUser.Id";
        public const string BrowserType = nameof(BrowserType);

        public const string DisabledByAdmin = "Disabled.ByAdmin";

        public const string EnabledByUser = "Enabled.ByUser";

        public const string AddinVersion = "Addin.Version";

        public const string PreviousLicenseType = "License.PreviousType";
        public const string LicenseType = "License.Type";
        public const string LicenseId = "License.Id";
        public const string SubscriptionId = "Subscription.Id";

        public const string TrackingId = nameof(TrackingId);

        /// <summary>
        /// Build keys nest one level deeper under "Addin.", for example "Addin.Build.Type".
        /// </summary>
        public const string BuildType = "Addin.Build.Type";
        public const string BuildFlavor = "Addin.Build.Flavor";

        public const string IsDebuggerAttached = "Addin.Runtime.IsDebuggerAttached";

        /// <summary>
        /// The value keeps only "ActivationTrigger" and drops the "WhyUpgrade" part of the
        /// identifier.
        /// </summary>
        public const string WhyUpgradeActivationTrigger = "ActivationTrigger";

        public const string PerfPatchState = "Addin.PerfPatchState";

        public const string DisplayCount = nameof(DisplayCount);
        public const string Display = nameof(Display);

        public const string ChassisType = "ChassisType";

        /// <summary>
        /// nameof here yields "Exception" whether it binds to this constant or to a type of that
        /// name, because nameof returns only the simple name.
        /// </summary>
        public const string Exception = nameof(Exception);
        public const string CommandName = nameof(CommandName);
        #endregion Common Cache Item labels
    }
}
