/*
 * Collects the group names that label telemetry, as string constants arranged under area headings.
 * Most values take an Area.Detail form such as Task.Title, which matches the event-name example in
 * ITelemetryV3.TrackEvent. Dialog, wizard and window groups use a single word instead. Because
 * these are const, each value is copied into the calling assembly when it compiles, so changing
 * one needs its callers rebuilt.
 */
namespace Foundation.TelemetryV3.TrackedData;

public static class TrackedEventsGroups
{
    // Milestone
    public const string MilestoneDateGroup = "Milestone.Date";
    /// <summary>
    /// The two SwimlaneMilestone values start with SwimlaneMilestone. A filter on the prefix
    /// Milestone. misses them, while a plain starts-with on Swimlane matches them together with the
    /// Swimlane. groups.
    /// </summary>
    public const string MilestoneConnectorGroup = "Milestone.Connector";
    public const string MilestoneShapeGroup = "Milestone.Shape";
    public const string SwimlaneMilestoneSpacingGroup = "SwimlaneMilestone.Spacing";
    public const string MilestoneTitleGroup = "Milestone.Title";
    public const string MilestonePositionGroup = "Milestone.Position";
    public const string SwimlaneMilestoneGlobalSpacingGroup = "SwimlaneMilestone.GlobalSpacing";
    public const string MilestoneVarianceGroup = "Milestone.Variance";


    // Task
    public const string TaskTitleGroup = "Task.Title";
    /// <summary>
    /// The member name is plural, but the stored value is Task.Connector. Telemetry receives the
    /// value, so reports must match on that.
    /// </summary>
    public const string TaskConnectorsGroup = "Task.Connector";
    public const string TaskDateGroup = "Task.Date";
    public const string TaskDurationGroup = "Task.Duration";
    public const string TaskPercentageGroup = "Task.Percentage";
    public const string TaskShapeGroup = "Task.Shape";
    public const string TaskPositionGroup = "Task.Position";
    /// <summary>
    /// This value has three segments, Task.Global.Spacing, unlike Swimlane.GlobalSpacing below, so
    /// a Global.Spacing pattern finds only this one.
    /// </summary>
    public const string TaskGlobalSpacing = "Task.Global.Spacing";
    public const string TaskBaselineGroup = "Task.Baseline";
    public const string TaskVarianceGroup = "Task.Variance";
    public const string TaskWorkingDayGroup = "Task.WorkingDay";
    /// <summary>
    /// These three sit under the Task heading, but their values begin with GeneralSettings and
    /// StylePane, so a Task. prefix filter does not return them.
    /// </summary>
    public const string GeneralSettingsVarianceDisplaySettingsGroup = "GeneralSettings.VarianceDisplaySettings";
    public const string StylePaneVarianceDisplaySettingsGroup = "StylePane.VarianceDisplaySettings";
    public const string StylePaneVarianceToastNotification = "StylePane.VarianceToastNotification";
    /// <summary>
    /// In these four values the direction comes first, so Delay.Task falls outside both the Task.
    /// and the Milestone. prefixes; group them by Delay and Advance instead.
    /// </summary>
    public const string DelayTaskGroup = "Delay.Task";
    public const string AdvanceTaskGroup = "Advance.Task";
    public const string DelayMilestoneGroup = "Delay.Milestone";
    public const string AdvanceMilestoneGroup = "Advance.Milestone";


    // Swimlane
    public const string SwimlaneTitleGroup = "Swimlane.Title";
    public const string SwimlaneStyleGroup = "Swimlane.Style";
    public const string SwimlaneActivityGroup = "Swimlane.Activity";
    public const string SwimlaneGridlineGroup = "Swimlane.Gridline";
    public const string SwimlaneHeaderGroup = "Swimlane.Header";
    public const string SwimlaneShapeGroup = "Swimlane.Shape";
    public const string SwimlaneSpacingGroup = "Swimlane.Spacing";
    public const string SwimlaneGlobalSpacingGroup = "Swimlane.GlobalSpacing";

    // Library
    public const string RibbonActionGroup = "Ribbon";

    // Dependency
    public const string DependencyLinkGroup = "Dependency.Link";
    /// <summary>
    /// All five dependency values begin with Dependency., so one prefix filter covers the whole
    /// heading.
    /// </summary>
    public const string DependencyConnectionGroup = "Dependency.Connection";
    public const string DependencyArrowGroup = "Dependency.Arrow";
    public const string DependencyCriticalPath = "Dependency.CriticalPath";
    public const string DependencySchedulingSettingsPopup = "Dependency.SchedulingSettingsPopup";


    // Timeline
    public const string Timeline = "Timeline";
    /// <summary>
    /// Timeline itself has no dot, while the timeband values begin with Timeband.;
    /// TimebandScaleSettings repeats the word, as Timeband.TimebandScaleSettings.
    /// </summary>
    public const string TimebandTimescale = "Timeband.Timescale";
    public const string TimebandScaleSettings = "Timeband.TimebandScaleSettings";
    public const string TimebandEndCaps = "Timeband.EndCaps";
    public const string TimebandSeparators = "Timeband.Separators";
    public const string TimebandTierVisibility = "Timeband.TierVisibility";
    public const string TimebandElapsedTimeSettings = "Timeband.ElapsedTimeSettings";
    public const string TimebandTodayMarkerSettings = "Timeband.TodayMarkerSettings";
    public const string TimebandGridlineGroup = "Timeband.Gridline";

    // Visual Editor
    public const string VisualEditor = "VisualEditor";
    /// <summary>
    /// A starts-with on VisualEditor returns this value, the plain VisualEditor group, and
    /// VisualEditor.AdvancedTools, which is declared further down.
    /// </summary>
    public const string VisualEditorDragDrop = "VisualEditor.DragDrop";

    // PowerPoint
    public const string PowerPoint = "PowerPoint";
    public const string PowerPointDragDrop = "PowerPoint.DragDrop";

    // Upgrade
    public const string WhyUpgrade = "WhyUpgrade";
    /// <summary>
    /// These values carry no dot, so a starts-with on WhyUpgrade matches all six, including the
    /// plain WhyUpgrade group.
    /// </summary>
    public const string WhyUpgradeToPro = "WhyUpgradeToPro";
    public const string WhyUpgradeToPlus = "WhyUpgradeToPlus";
    public const string WhyUpgradeToExpert = "WhyUpgradeToExpert";
    public const string WhyUpgradeToExpertFromPlus = "WhyUpgradeToExpertFromPlus";
    public const string WhyUpgradeToExpertFromLite = "WhyUpgradeToExpertFromLite";

    // Data Entry
    public const string DataEntry = "DataEntry";

    public const string ThreeDEffects = "ThreeDEffects";

    public const string ThemesAndTemplates = "ThemesAndTemplates";

    public const string UpgradeDialog = "UpgradeDialog";

    public const string StandardActivationDialog = "StandardActivationDialog";

    public const string InvalidActivationDialog = "InvalidActivationDialog";

    public const string FirstRunUpgradeDialog = "FirstRunUpgradeDialog";

    public const string ManualActivationDialog = "ManualActivationDialog";

    public const string SlideEditingWarning = "SlideEditingWarning";

    public const string OnboardingWelcomeWizard = "OnboardingWelcomeWizard";

    public const string TemplateSupportWindow = "TemplateSupportWindow";

    public const string ImportSupportWindow = "ImportSupportWindow";
    public const string SyncSupportWindow = "SyncSupportWindow";

    public const string OnboardingChecklist = "OnboardingChecklist";

    public const string OnboardingChecklistPromotionalOnBoardings = "OnboardingChecklistPromotionalOnBoardings";

    public const string ImportJiraWizard = "ImportJiraWizard";
    public const string ImportMspWizard = "ImportMspWizard";
    public const string ImportExcelWizard = "ImportExcelWizard";
    public const string ImportSSWizard = "ImportSSWizard";

    public const string FREMainOnboarding = "FREMainOnboarding";

    public const string NewTimelineWizardMetrics = "NewTimelineWizardMetrics";

    /// <summary>
    /// The member name contains Wizard but the value does not: it is VisualEditor.AdvancedTools
    /// here, and DataEntry.AdvancedTools for the next member.
    /// </summary>
    public const string VisualEditorWizardAdvancedTools = "VisualEditor.AdvancedTools";

    public const string DataEntryWizardAdvancedTools = "DataEntry.AdvancedTools";
    /// <summary>
    /// The value is spelled InternalAuthManger, which differs from the member name; events arrive
    /// under the value as written.
    /// </summary>
    public const string InternalAuthManager = "InternalAuthManger";
    public const string InternalSilentLogin = "InternalSilentLogin";

    public const string SmartSheetConnectors = "SmartSheet.Connectors";

    public const string GlobalUnhandledException = "GlobalUnhandledException";
    public const string TimelineDocument = "TimelineDocument";
    public const string MediaPlayer = "MediaPlayer";
    public const string General = "General";

    public const string BrabetroController = "BrabetroController";
    public const string FrictionlessUpdate = "FrictionlessUpdate";
}
