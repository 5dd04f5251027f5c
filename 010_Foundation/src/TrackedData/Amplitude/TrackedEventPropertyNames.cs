/*
 * Defines property keys to attach to events, written in lower snake_case and grouped by area. A
 * few entries are not keys but default values or a group type: SourceDefaultValue,
 * ReferrerDefaultValue, AuthMethodDefaultValue and GroupTypeAccount. Like the other classes, this
 * one holds only const strings, with no state and no call order.
 */
namespace Foundation.TrackedData.Amplitude
{
    public static class TrackedEventPropertyNames
    {
        // general context
        public const string TimelineId = "timeline_id";
        /// <summary>
        /// The same ideas have a different spelling in TrackedInfoLabels, which uses "TemplateId",
        /// while here the key is "template_id". Each class keeps its own naming style.
        /// </summary>
        public const string TemplateId = "template_id";
        public const string TemplateName = "template_name";
        public const string ThemeId = "theme_id";
        public const string ThemeName = "theme_name";
        public const string Source = "source";
        public const string SourcePage = "source_page";
        public const string CtaLocation = "cta_location";
        public const string LaunchSource = "launch_source";
        public const string Referrer = "referrer";

        // source defaults
        public const string SourceDefaultValue = "in-app";
        public const string ReferrerDefaultValue = "direct";

        // auth
        public const string AuthMethodDefaultValue = "unknown";

        // counts
        public const string ItemCount = "item_count";
        public const string RowCount = "row_count";
        public const string MilestoneCount = "milestone_count";
        public const string SwimlaneAttachedMilestoneCount = "swimlane_attached_milestone_count";
        public const string SwimlaneMilestoneCount = "swimlane_milestone_count";
        public const string SwimlaneTaskCount = "swimlane_task_count";
        public const string TaskCount = "task_count";
        public const string TotalItemCount = "total_item_count";
        public const string SwimlaneCount = "swimlane_count";
        public const string SubSwimlaneCount = "sub_swimlane_count";
        public const string DependencyCount = "dependency_count";
        public const string TimescaleCount = "timescale_count";
        public const string SlideCount = "slide_count";

        // duration
        public const string DurationMs = "duration_ms";
        public const string DurationSeconds = "duration_seconds";

        // file
        public const string FileSize = "file_size";

        // changes
        public const string ChangeCount = "change_count";
        public const string ElementsStyled = "elements_styled";
        public const string CategoriesChanged = "categories_changed";

        // flags
        public const string IsFirstLaunch = "is_first_launch";
        public const string IsFirstLogin = "is_first_login";
        public const string IsNew = "is_new";
        public const string IsFirstTimeline = "is_first_timeline";
        public const string HasSwimlanes = "has_swimlanes";
        public const string HasSubSwimlanes = "has_sub_swimlanes";
        public const string HasDependencies = "has_dependencies";
        public const string HasPva = "has_pva";
        public const string HasTimelineOnSlide = "has_timeline_on_slide";
        public const string CriticalPathVisible = "critical_path_visible";

        // shared fields
        public const string ItemType = "item_type";
        public const string IntegrationType = "integration_type";
        public const string Format = "format";
        public const string ShareMethod = "share_method";
        public const string EditType = "edit_type";
        public const string ElementType = "element_type";
        public const string EditCount = "edit_count";
        public const string StyleProperty = "style_property";
        public const string ThemeApplied = "theme_applied";
        public const string AuthMethod = "auth_method";
        public const string Destination = "destination";

        // billing
        public const string PlanType = "plan_type";
        public const string BillingCycle = "billing_cycle";
        /// <summary>
        /// The value is the identifier in lower case: "arr", and "arr_change" for the line below.
        /// </summary>
        public const string Arr = "arr";
        public const string ArrChange = "arr_change";
        public const string FromPlan = "from_plan";
        public const string ToPlan = "to_plan";
        public const string FeatureName = "feature_name";
        /// <summary>
        /// The AI fields further down add an "internal_" prefix to these keys, giving
        /// "internal_current_plan" and "internal_required_plan" as separate properties.
        /// </summary>
        public const string CurrentPlan = "current_plan";
        public const string RequiredPlan = "required_plan";

        // activation
        public const string DaysActive = "days_active";
        public const string KeyEventsCompleted = "key_events_completed";
        public const string TenureDays = "tenure_days";

        // error
        public const string Reason = "reason";
        public const string ErrorCode = "error_code";
        public const string ErrorMessage = "error_message";
        public const string Step = "step";

        // os
        public const string OsVersion = "os_version";
        public const string OfficeVersion = "office_version";

        // telemetry disable
        public const string TelemetryDisabledByAdmin = "is_telemetry_disabled_by_admin";
        public const string TelemetryDisabledByUser = "is_telemetry_disabled_by_user";
        /// <summary>
        /// "Account" is in Title Case rather than snake_case, matching its role as a group type
        /// value rather than a property key.
        /// </summary>
        public const string GroupTypeAccount = "Account";

        // user and group identifiers
        public const string AccountId = "account_id";

        // AI fields
        public const string MessageCount = "message_count";
        public const string InternalCurrentPlan = "internal_current_plan";
        public const string InternalRequiredPlan = "internal_required_plan";
        /// <summary>
        /// AI keys use an "ai_" prefix, and describe-related ones use "ai_describe_".
        /// </summary>
        public const string AIChatSessionId = "ai_chat_session_id";
        public const string AIDescribeSwimlanes = "ai_describe_swimlanes";
        public const string AIDescribeDependencies = "ai_describe_dependencies";
        public const string AIDescribePlannedVsActual = "ai_describe_planned_vs_actual";
        public const string AIDescribeHasFile = "ai_describe_has_file";
        public const string AIDescribeItemCount = "ai_describe_item_count";
        public const string AIDescribeSwimlaneCount = "ai_describe_swimlane_count";
        public const string AIDescribeDependencyCount = "ai_describe_dependency_count";
        public const string AIDescribeFailureReason = "ai_describe_failure_reason";
    }
}
