/*
 * Holds one timeline's whole content: classic lists of milestones and tasks, and a swimlane tree
 * in which each swimlane holds activities, each activity holds rows, and each row holds milestones
 * and tasks, with tasks carrying attached milestones. It also holds dependencies, styles, scale
 * and settings. Most queries flatten that tree with SelectMany chains and match items by Guid. The
 * Renderable members filter by visibility, non-blank titles and date order, and are recomputed on
 * every read without caching; dependency filtering, date collection and chronology lists build on
 * them. The nested Equivalency class compares two documents member by member, pairing list items
 * by Id.
 */
#region using

using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Dependencies;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Dom.Theme;
using LORBEREL.Common.DomStyleProvider;
using LORBEREL.Common.DateTimeTransformation;
using LORBEREL.Common.DomExtensions.DependenciesExtensions;
using LORBEREL.Common.DomExtensions.Functions.CloneItem;
using LORBEREL.Common.DomExtensions.TimelineDocumentExtensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORBEREL.Common.BaseService.FontCompatibility.JsonContractResolver.Factories;
using LORBEREL.Common.Dto;
using LORBEREL.Common.IO;

using Brabetro.Extensions.System;
using DataObjects;
using Style = LORBEREL.Common.Dom.Styles.Style;

#endregion

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// This class stores the complete timeline structure.
    /// All centralized references will be created using this class as a root.
    /// Because there will only be one instance of a TimelineDocument for every module that wants to insert a timeline,
    /// the idea is to keep all properties centralized so that when a property is changed from one place, all other references
    /// be updated as well.
    /// </summary>
    [Serializable]
    public class TimelineDocument
    {
        #region Dependencies

        /// <summary>
        /// There is no setter, so the DependenciesDefinition created here is the one instance that
        /// every dependency lookup, RenderableDependencies and ClearAllItems work on for the
        /// document's lifetime. The attribute gives it an explicit position in the JSON output.
        /// </summary>
        [JsonProperty(Order = 1)]
        public DependenciesDefinition Dependencies { get; } = new DependenciesDefinition();

        #endregion

        public Guid LastUsedTemplateId { get; set; } = Guid.Empty;

        /// <summary>
        /// Every collection starts empty, so the queries and Renderable properties can enumerate
        /// them without null checks. The document is marked new. Time configuration, first-week
        /// rule and milestone placement are seeded from the current workday and user settings
        /// rather than from fixed values. Version, Effect, ScaleV2, Settings, LastUsedThemeDetails,
        /// DependencySchedulingSettings and CultureInfoName are left unset here, so code that reads
        /// them must allow for null.
        /// </summary>
        public TimelineDocument()
        {
            Style = new TimelineStyle();
            Milestones = new List<Milestone>();
            Tasks = new List<Task>();
            Swimlanes = new List<SwimlaneDefinition>();
            // The field initializer already made an empty list; this assignment replaces it with
            // another empty one.
            _swimlanesV2 = new List<SwimlaneV2>();
            MsProjectItemsTree = new ImportItemsTree();
            Metadata = new Dictionary<string, string>();
            IsNew = true;
            TimeConfiguration = WorkDayConfigurationProvider.GetTimeConfiguration();
            // The stored user setting is cast directly to the FirstWeekOfYear enum, so its numeric
            // values must line up with the enum's members.
            FirstWeekOfYear = (FirstWeekOfYear)DataObjects.BrabetroUserSettingsEx.GetFirstWeekOfYear();
            PlaceMilestoneAtTheBeginningOfTheDay = DataObjects.BrabetroUserSettingsEx.GetPlaceMilestoneOnBeginning();
        }

        /// <summary>
        /// This field gives the Culture Info of the CultureInfo that the instance was created.
        /// This enables code for changing the CultureInfo on the environment where the instance was creted.
        /// </summary>
        public string CultureInfoName { get; set; }

        [Obsolete("This field will be deleted, use Instead the TemplateId")]
        public string StyleName { get; set; }

        public VersionInformation Version { get; set; }

        public ThreeDEffects Effect { get; set; }

        /// <summary>
        /// This is the root style. UseMultipleTiers reads its timeband tiers, and the GetAllTypes
        /// and rendered-types methods pass its default milestone and task styles into the swimlane
        /// conversions, so it must be set before they run.
        /// </summary>
        public TimelineStyle Style { get; set; }

        /// <summary>
        /// @deprecated
        /// </summary>
        [Obsolete("Use ScaleV2")]
        public Scale Scale { get; set; }

        /// <summary>
        /// This is not created by the constructor. The Equivalency comparison treats it as one of
        /// the document's members and accepts null on both sides.
        /// </summary>
        public ScaleV2 ScaleV2 { get; set; }

        public List<Milestone> Milestones { get; set; }

        public List<Task> Tasks { get; set; }

        /// <summary>
        /// This is the only storage of swimlanes. It is serialized through this protected field,
        /// while the public SwimlanesV2 view is marked to stay out of data contracts. From outside
        /// the class it can only change through AddSwimlaneV2, InsertSwimlane, RemoveSwimlaneV2 and
        /// ClearSwimlanesV2.
        /// </summary>
        [JsonProperty]
        protected List<SwimlaneV2> _swimlanesV2 = new List<SwimlaneV2>();

        /// <summary>
        /// @deprecated
        /// </summary>
        [Obsolete("Swimlanes property is obsolete; Use SwimlanesV2")]
        public List<SwimlaneDefinition> Swimlanes { get; set; }

        /// <summary>
        /// @deprecated
        /// </summary>
        [Obsolete("This property is obsolete; please store the latest import data in Metadata dictionary")]
        public ImportItemsTree MsProjectItemsTree { get; set; }

        /// <summary>
        /// A non-empty dictionary makes PatchTimelineImportedFromSmartsheet return without changing
        /// ImportType. The Equivalency comparison does not look at it.
        /// </summary>
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// This is not created by the constructor, and the Equivalency overload for it handles
        /// null.
        /// </summary>
        public BrabetroSettings Settings { get; set; }

        /// <summary>
        /// The constructor sets this to true, and MarkOld is the shown way to clear it. Equivalency
        /// compares this flag, so two documents with equal content still differ if only one has
        /// been marked old.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// IsOld turn IsNew into false, quick method to increase the
        /// readability where it need to be set as old
        /// </summary>
        public void MarkOld() => IsNew = false;

        /// <summary>
        /// TimelineImported, IsImported and TimelineImportedFromExcel are all derived from this
        /// value. PatchTimelineImportedFromSmartsheet may replace NoImport after the fact.
        /// </summary>
        public ImportSourceType ImportType { get; set; }

        public string FilePath { get; set; }

        #region ReadOnlyVariables

        /// <summary>
        /// This is computed from ImportType on each read and marked as not being a data member, so
        /// it is never stored alongside ImportType.
        /// </summary>
        [IgnoreDataMember]
        public bool TimelineImported => ImportType != ImportSourceType.NoImport;

        /// <summary>
        /// Gives the same result as TimelineImported, under a second name.
        /// </summary>
        [IgnoreDataMember]
        public bool IsImported => TimelineImported;

        #region SwimLanes

        /// <summary>
        /// Counts every swimlane, including those whose style is hidden, so this can be true while
        /// RenderableSwimlanes is empty.
        /// </summary>
        [IgnoreDataMember]
        public bool HasSwimlanes => SwimlanesV2.Any();

        /// <summary>
        /// Looks at the activities of every swimlane, hidden or not, and skips any activity flagged
        /// IsDefault. The result is true as soon as one non-default activity exists anywhere.
        /// </summary>
        [IgnoreDataMember]
        public bool HasActivities => SwimlanesV2.SelectMany(s => s.Activities.Where(a => !a.IsDefault)).Any();

        #endregion

        /// <summary>
        /// True when at least one dependency exists, or when the dependency module is enabled. An
        /// enabled module with an empty list therefore still reports true.
        /// </summary>
        [IgnoreDataMember]
        public bool HasDependencies => Dependencies.Dependencies.Any() || DependencyModuleEnabled;

        /// <summary>
        /// Counts the visible tiers out of top, middle and bottom, and reports whether more than
        /// one is shown. Example: top and bottom visible with middle hidden gives 1 + 0 + 1 = 2,
        /// which is greater than 1, so the result is true. A single visible tier gives 1 and false.
        /// </summary>
        [IgnoreDataMember]
        public bool UseMultipleTiers => (Style.TimebandStyle.TopTierScaleStyle.IsVisible ? 1 : 0) + (Style.TimebandStyle.MiddleTierScaleStyle.IsVisible ? 1 : 0) + (Style.TimebandStyle.BottomTierScaleStyle.IsVisible ? 1 : 0) > 1;

        /// <summary>
        /// Only the exact Excel import type counts; every other import type, and NoImport, gives
        /// false.
        /// </summary>
        [IgnoreDataMember]
        public bool TimelineImportedFromExcel => ImportType == ImportSourceType.ImportFromExcel;

        /// <summary>
        /// A new list is built on every read. A classic task renders only when its style is
        /// visible, its title has non-whitespace text, it does not end before it starts, and
        /// IsValidOnImport accepts it. A task whose end equals its start passes. Callers get a
        /// snapshot, so later edits to Tasks do not change a list already returned.
        /// </summary>
        [IgnoreDataMember]
        public List<Task> RenderableTasks => Tasks.Where(i => i.Style.IsVisible && !string.IsNullOrWhiteSpace(i.Title) && i.EndDate >= i.StartDate && IsValidOnImport(i)).ToList();

        /// <summary>
        /// Only imported tasks are rejected, and only when their duration format falls in the hours
        /// or minutes category; tasks that were not imported always pass. Example: an imported task
        /// whose format is in the hours category makes the inner expression true, the negation
        /// returns false, and the task is dropped from RenderableTasks and GetTasksForChronology.
        /// </summary>
        private static bool IsValidOnImport(Task task)
        {
            return !(task.IsImported && (task.Style.DurationFormat.SameCategoryWith(TaskDurationFormat.hours) || task.Style.DurationFormat.SameCategoryWith(TaskDurationFormat.minutes)));
        }

        /// <summary>
        /// RenderableTasks is taken once into taskList so the per-milestone test does not rebuild
        /// it for every milestone. A milestone flagged IsMot survives only when a renderable task
        /// has the Id held in its RelatedTaskId; other milestones skip that test. Both kinds also
        /// need a visible style and a non-blank title. Example: an IsMot milestone whose task is
        /// hidden is dropped even when the milestone itself is visible.
        /// </summary>
        [IgnoreDataMember]
        public List<Milestone> RenderableMilestones
        {
            get
            {
                var taskList = RenderableTasks;
                return Milestones.Where(
                        @_ =>
                            (@_.IsMot && taskList.Any(task => task.Id == @_.RelatedTaskId) ||
                             !@_.IsMot) && @_.Style.IsVisible && !String.IsNullOrWhiteSpace(@_.Title)).ToList();
            }
        }

        /// <summary>
        /// Starts from visible swimlanes and their renderable activities. It then walks every row
        /// of those activities, not only renderable rows, and gathers each row's renderable
        /// milestones. GetAllRenderableSwimlanesMilestones walks the tree differently, so the two
        /// can disagree.
        /// </summary>
        [IgnoreDataMember]
        public List<SwimlaneMilestone> RenderableSwimlaneMilestones =>
            RenderableSwimlanes.SelectMany(a => a.RenderableActivities).SelectMany(a => a.Rows).SelectMany(a => a.RenderableMilestones).ToList();

        /// <summary>
        /// Uses the same walk as RenderableSwimlaneMilestones, visible swimlanes and renderable
        /// activities then all rows, but collects each row's renderable tasks.
        /// </summary>
        [IgnoreDataMember]
        public List<SwimlaneTask> RenderableSwimlaneTasks =>
            RenderableSwimlanes.SelectMany(a => a.RenderableActivities).SelectMany(a => a.Rows).SelectMany(a => a.RenderableTasks).ToList();

        /// <summary>
        /// Attached milestones are reached only through renderable swimlane tasks, so an attached
        /// milestone on a hidden task is never included here.
        /// </summary>
        [IgnoreDataMember]
        public List<Milestone> RenderableSwimlaneAttachedMilestones =>
            RenderableSwimlanes.SelectMany(a => a.RenderableActivities).SelectMany(a => a.Rows).SelectMany(a => a.RenderableTasks).SelectMany(a => a.RenderableAttachedMilestones).ToList();

        #endregion

        /// <summary>
        /// Returns the first dependency with this Id, or null when none matches.
        /// </summary>
        public DependencyDefinition GetDependencyById(Guid dependencyId)
        {
            return Dependencies.Dependencies.FirstOrDefault(i => i.Id == dependencyId);
        }

        /// <summary>
        /// The join keeps the order of the stored dependencies rather than the order of ids. An id
        /// that matches nothing is skipped. An id given twice returns its dependency twice, once
        /// per occurrence.
        /// </summary>
        public List<DependencyDefinition> GetDependenciesByIds(IEnumerable<Guid> ids)
        {
            var result = Dependencies.Dependencies
                                                .Join(ids,
                                                        d => d.Id,
                                                        id => id,
                                                        (d, id) => d);
            return result.ToList();
        }

        /// <summary>
        /// Direction matters here: a dependency running from A to B is found with source A and
        /// destination B, but not with the two reversed.
        /// </summary>
        public DependencyDefinition GetDependencyBySourceAndDestinationId(Guid sourceId, Guid destinationId)
        {
            return Dependencies.Dependencies.FirstOrDefault(a => a.From.Id == sourceId && a.To.Id == destinationId);
        }

        /// <summary>
        /// Ignores direction. A dependency from A to B is found both for the pair A, B and for the
        /// pair B, A, and the first such dependency in list order is returned.
        /// </summary>
        public DependencyDefinition GetDependencyByItemsIds(Guid sourceId, Guid destinationId)
        {
            return Dependencies.Dependencies.FirstOrDefault(a => (a.From.Id == sourceId && a.To.Id == destinationId) || (a.From.Id == destinationId && a.To.Id == sourceId));
        }

        /// <summary>
        /// Rebuilds the full element list on each call. It returns the first match in the order
        /// classic milestones, classic tasks, swimlane milestones, swimlane tasks, attached
        /// milestones, or null when the Id is absent.
        /// </summary>
        public IDependencyElement GetDependencyItemById(Guid itemId)
        {
            return GetDependencyItems().FirstOrDefault(a => a.Id == itemId);
        }

        /// <summary>
        /// Collects items of every visibility from both the classic lists and the swimlane tree, in
        /// a fixed order: classic milestones, classic tasks, swimlane milestones, swimlane tasks,
        /// attached milestones. GetAllDependencyElements builds a list from the same sources in the
        /// same order.
        /// </summary>
        public List<IDependencyElement> GetDependencyItems()
        {
            var result = new List<IDependencyElement>();
            result.AddRange(Milestones);
            result.AddRange(Tasks);
            result.AddRange(GetAllSwimlanesMilestones());
            result.AddRange(GetAllSwimlanesTasks());
            result.AddRange(GetAllSwimlaneAttachedMilestones());
            return result;
        }

        /// <summary>
        /// Each Renderable property used here builds its own list, so one call runs the renderable
        /// filters five times over the document.
        /// </summary>
        public List<IDependencyElement> GetAllRenderableDependencyElements()
        {
            var result = new List<IDependencyElement>();
            result.AddRange(RenderableMilestones);
            result.AddRange(RenderableTasks);
            result.AddRange(RenderableSwimlaneMilestones);
            result.AddRange(RenderableSwimlaneTasks);
            result.AddRange(RenderableSwimlaneAttachedMilestones);

            return result;
        }

        /// <summary>
        /// Gathers the same five sources, in the same order, as GetDependencyItems, with no
        /// visibility filtering.
        /// </summary>
        public List<IDependencyElement> GetAllDependencyElements()
        {
            var result = new List<IDependencyElement>();
            result.AddRange(Milestones);
            result.AddRange(Tasks);
            result.AddRange(GetAllSwimlanesMilestones());
            result.AddRange(GetAllSwimlanesTasks());
            result.AddRange(GetAllSwimlaneAttachedMilestones());

            return result;
        }

        /// <summary>
        /// A dependency is kept when its own style is visible and both endpoints pass IsRenderable.
        /// Each IsRenderable call rebuilds the matching renderable list, so the work grows with the
        /// number of dependencies times the number of items. An endpoint of a type IsRenderable
        /// does not handle makes this property throw.
        /// </summary>
        [IgnoreDataMember]
        public List<DependencyDefinition> RenderableDependencies => Dependencies.Dependencies.Where(a => a.Style.IsVisible && IsRenderable(a.From) && IsRenderable(a.To)).ToList();

        /// <summary>
        /// Matches on exact runtime types: each case guard demands GetType equal to the named type,
        /// so an instance of a derived type falls through to the default branch and throws
        /// ArgumentOutOfRangeException. Membership is checked with Contains against freshly built
        /// renderable lists.
        /// </summary>
        private bool IsRenderable(IDependencyElement dependencyElement)
        {
            switch (dependencyElement)
            {
                case Task task when task.GetType() == typeof(Task):
                    return RenderableTasks.Contains(task);

                // Attached milestones on swimlane tasks are also plain Milestone objects, so this
                // case accepts a milestone that is renderable either in the classic list or as an
                // attachment.
                case Milestone milestone when milestone.GetType() == typeof(Milestone):
                    return RenderableMilestones.Contains(milestone) || RenderableSwimlaneAttachedMilestones.Contains(milestone);

                // The list is built once into a local and then searched, so the swimlane tree is
                // walked a single time for this check.
                case SwimlaneTask swimlaneTask when swimlaneTask.GetType() == typeof(SwimlaneTask):
                    var renderableSwimlanesTasks = RenderableSwimlaneTasks;
                    return renderableSwimlanesTasks.Contains(swimlaneTask);

                case SwimlaneMilestone swimlaneMilestone when swimlaneMilestone.GetType() == typeof(SwimlaneMilestone):
                    var renderableSwimlanesMilestones = RenderableSwimlaneMilestones;
                    return renderableSwimlanesMilestones.Contains(swimlaneMilestone);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Milestone GetMilestoneById(Guid milestoneId)
        {
            return Milestones.FirstOrDefault(i => i.Id == milestoneId);
        }

        public Task GetTaskById(Guid taskId)
        {
            return Tasks.FirstOrDefault(i => i.Id == taskId);
        }

        /// <summary>
        /// Searches every swimlane, including hidden ones, and returns null when the Id is absent.
        /// </summary>
        public SwimlaneV2 GetSwimlaneV2ById(Guid swimlaneId)
        {
            return SwimlanesV2.FirstOrDefault(i => i.Id == swimlaneId);
        }

        /// <summary>
        /// Only visible swimlanes are considered, and the last one in list order on the requested
        /// side wins. The two sides are read from separate style flags, IsAboveTimeband and
        /// IsBelowTimeband. The result is null when no visible swimlane is on that side.
        /// </summary>
        public SwimlaneV2 GetLastSwimlane(bool isAboveTimeband)
        {
            if (!isAboveTimeband)
            {
                return RenderableSwimlanes.Where(i => i.Style.IsBelowTimeband)?.LastOrDefault();
            }
            else
            {
                return RenderableSwimlanes.Where(i => i.Style.IsAboveTimeband)?.LastOrDefault();
            }
        }

        /// <summary>
        /// Activities of every swimlane are searched, hidden or not. The first activity with the Id
        /// is returned, or null.
        /// </summary>
        public SwimlaneActivity GetSwimlaneActivityById(Guid activityId)
        {
            return SwimlanesV2.SelectMany(a => a.Activities).FirstOrDefault(i => i.Id == activityId);
        }

        /// <summary>
        /// The result follows the order of the swimlane tree, not the order of ids. A repeated id
        /// yields its milestone once per occurrence, and ids that match nothing are skipped.
        /// </summary>
        public List<SwimlaneMilestone> GetSwimlanesMilestonesById(IEnumerable<Guid> ids)
        {
            var result = SwimlanesV2
                                .SelectMany(a => a.Activities)
                                .SelectMany(a => a.Rows)
                                .SelectMany(a => a.Milestones)
                                .Join
                                (
                                    ids,
                                    m => m.Id,
                                    id => id,
                                    (m, id) => m
                                );

            return result.ToList();
        }

        /// <summary>
        /// Walks swimlanes, activities, rows and milestones in list order, with no visibility
        /// filter.
        /// </summary>
        public List<SwimlaneMilestone> GetAllSwimlanesMilestones()
        {
            return SwimlanesV2
                    .SelectMany(a => a.Activities)
                    .SelectMany(a => a.Rows)
                    .SelectMany(a => a.Milestones)
                    .ToList();
        }

        /// <summary>
        /// Uses the same walk as GetAllSwimlanesMilestones, collecting row tasks instead.
        /// </summary>
        public List<SwimlaneTask> GetAllSwimlanesTasks()
        {
            return SwimlanesV2
                    .SelectMany(a => a.Activities)
                    .SelectMany(a => a.Rows)
                    .SelectMany(a => a.Tasks)
                    .ToList();
        }

        /// <summary>
        /// Splits Milestones by RelatedTaskId. Entries holding Guid.Empty come back here, and all
        /// others come back from GetAllMilestonesOnTasks, so the two results together contain every
        /// classic milestone exactly once.
        /// </summary>
        public List<Milestone> GetAllClassicMilestones()
        {
            return Milestones.Where(a => a.RelatedTaskId == Guid.Empty).ToList();
        }

        /// <summary>
        /// The counterpart of GetAllClassicMilestones: milestones that name a related task.
        /// </summary>
        public List<Milestone> GetAllMilestonesOnTasks()
        {
            return Milestones.Where(a => a.RelatedTaskId != Guid.Empty).ToList();
        }

        /// <summary>
        /// Looks only in the classic Milestones list. The result follows that list's order, and
        /// repeated ids repeat their milestone.
        /// </summary>
        public List<Milestone> GetMilestonesById(IEnumerable<Guid> ids)
        {
            var result = Milestones
                                .Join
                                (
                                    ids,
                                    m => m.Id,
                                    id => id,
                                    (m, id) => m
                                );

            return result.ToList();
        }

        /// <summary>
        /// Goes one level below row tasks, to each task's attached milestones, before joining with
        /// the ids. Matches come back in tree order.
        /// </summary>
        public List<Milestone> GetSwimlaneAttachedMilestonesById(IEnumerable<Guid> ids)
        {
            var result = SwimlanesV2
                .SelectMany(a => a.Activities)
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Tasks)
                .SelectMany(a => a.AttachedMilestones)
                .Join
                                (
                                    ids,
                                    m => m.Id,
                                    id => id,
                                    (m, id) => m
                                );

            return result.ToList();
        }

        /// <summary>
        /// Every attached milestone on every swimlane task, hidden or not, in tree order.
        /// </summary>
        public List<Milestone> GetAllSwimlaneAttachedMilestones()
        {
            return SwimlanesV2
                .SelectMany(a => a.Activities)
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Tasks)
                .SelectMany(a => a.AttachedMilestones)
                .ToList();
        }

        /// <summary>
        /// Distinguishes two cases: an unknown swimlane id returns null, while a known swimlane
        /// without attached milestones returns an empty list.
        /// </summary>
        public List<Milestone> GetSwimlaneAttachedMilestonesByParentSwimlaneId(Guid swimlaneId)
        {
            var swimlane = SwimlanesV2.FirstOrDefault(a => a.Id == swimlaneId);
            if (swimlane == null)
            {
                return null;
            }

            var attachedMilestones = swimlane.Activities
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Tasks)
                .SelectMany(a => a.AttachedMilestones)
                .ToList();

            return attachedMilestones;
        }

        /// <summary>
        /// The first attached milestone with this Id in tree order, or null.
        /// </summary>
        public Milestone GetSwimlaneAttachedMilestoneById(Guid id)
        {
            return SwimlanesV2
                .SelectMany(a => a.Activities)
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Tasks)
                .SelectMany(a => a.AttachedMilestones)
                .FirstOrDefault(a => a.Id == id);
        }

        /// <summary>
        /// Classic tasks only. Matches follow the order of Tasks, and a repeated id repeats its
        /// task.
        /// </summary>
        public List<Task> GetTasksById(IEnumerable<Guid> ids)
        {
            var result = Tasks
                .Join
                                (
                                    ids,
                                    m => m.Id,
                                    id => id,
                                    (m, id) => m
                                );

            return result.ToList();
        }

        /// <summary>
        /// Swimlane tasks are matched in tree order, and unmatched ids are dropped.
        /// </summary>
        public List<SwimlaneTask> GetSwimlanesTasksById(IEnumerable<Guid> ids)
        {
            var result = SwimlanesV2
                .SelectMany(a => a.Activities)
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Tasks)
                .Join
                                (
                                    ids,
                                    m => m.Id,
                                    id => id,
                                    (m, id) => m
                                );

            return result.ToList();
        }

        /// <summary>
        /// Unlike the neighbouring lookups, this uses SingleOrDefault. It throws
        /// InvalidOperationException when two swimlane tasks share the Id, and returns null when
        /// none has it.
        /// </summary>
        public SwimlaneTask GetSwimlaneTaskById(Guid id)
        {
            return SwimlanesV2
                .SelectMany(a => a.Activities)
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Tasks)
                .SingleOrDefault(a => a.Id == id);
        }

        /// <summary>
        /// The first swimlane milestone with this Id in tree order, or null. Attached milestones
        /// are not searched.
        /// </summary>
        public SwimlaneMilestone GetSwimlaneMilestoneById(Guid id)
        {
            return SwimlanesV2
                .SelectMany(a => a.Activities)
                .SelectMany(a => a.Rows)
                .SelectMany(a => a.Milestones)
                .FirstOrDefault(a => a.Id == id);
        }

        /// <summary>
        /// The swimlane argument must not be null. Milestones from all its activities and rows are
        /// returned, regardless of visibility.
        /// </summary>
        public List<SwimlaneMilestone> GetAllSwimlaneMilestonesFromSwimlane(SwimlaneV2 swimlane)
        {
            var result = swimlane.Activities
                                    .SelectMany(a => a.Rows)
                                    .SelectMany(r => r.Milestones)
                                    .ToList();

            return result.ToList();
        }

        /// <summary>
        /// The swimlane argument must not be null. Tasks from all its activities and rows are
        /// returned.
        /// </summary>
        public List<SwimlaneTask> GetAllSwimlaneTasksFromSwimlane(SwimlaneV2 swimlane)
        {
            var result = swimlane.Activities
                                .SelectMany(a => a.Rows)
                                .SelectMany(r => r.Tasks)
                                .ToList();

            return result.ToList();
        }

        /// <summary>
        /// Flattens each row's tasks into their attached milestones, for the given non-null
        /// swimlane.
        /// </summary>
        public List<Milestone> GetAllSwimlaneAttachedMilestones(SwimlaneV2 swimlane)
        {
            var result = swimlane.Activities
                                .SelectMany(a => a.Rows)
                                .SelectMany(r => r.Tasks.SelectMany(a => a.AttachedMilestones))
                                .ToList();

            return result.ToList();
        }

        /// <summary>
        /// Verifies the Guid, if the Guid was sent Get All Task, excepting the
        /// Task with the Guid sent
        /// </summary>
        /// <param name="possibleSourceId">Possible Source Id</param>
        /// <returns>Task List to work on</returns>
        public List<Task> GetApplyAllTargetsTasks(Guid? possibleSourceId, Guid? possibleSwimlaneSourceId)
        {
            // The comparisons pair a Guid with a Guid?, so a null id equals no item and nothing is
            // excluded. Swimlane tasks are replaced by their TaskDefinition so both kinds come
            // back as Task. Union then drops repeats under Task's equality, keeping classic tasks
            // first.
            var allTasks = Tasks.Where(a => a.Id != possibleSourceId);
            var allSwimlanesTasks = GetAllSwimlanesTasks().Where(a => a.Id != possibleSwimlaneSourceId).Select(a => a.TaskDefinition);
            return allTasks.Union(allSwimlanesTasks).ToList();
        }

        /// <summary>
        /// Verifies the Guid, if the Guid was sent Get All Classic Task, excepting the
        /// Task with the Guid sent
        /// </summary>
        /// <param name="possibleSourceId">Possible Source Id</param>
        /// <returns>Task List to work on</returns>
        public List<Task> GetApplyAllClassicTasks(Guid? possibleSourceId)
        {
            // A null id excludes nothing, so every classic task is returned in list order.
            var allTasks = Tasks.Where(a => a.Id != possibleSourceId).ToList();
            return allTasks;
        }

        /// <summary>
        /// Verifies the Guid, if the Guid was sent Get All Swimlane Task, excepting the
        /// Task with the Guid sent
        /// </summary>
        /// <param name="possibleSwimlaneSourceId">Possible Source Id</param>
        /// <returns>Task List to work on</returns>
        public List<Task> GetApplyAllSwimlaneTasks(Guid? possibleSwimlaneSourceId)
        {
            // Returns the TaskDefinition of each swimlane task except the one with the given id. A
            // null id keeps them all.
            var allSwimlanesTasks = GetAllSwimlanesTasks().Where(a => a.Id != possibleSwimlaneSourceId).Select(a => a.TaskDefinition);
            return allSwimlanesTasks.ToList();
        }

        /// <summary>
        /// Finds the first swimlane that holds the task, then takes tasks from every activity of
        /// that swimlane, not only the source's own activity, leaving out the source. The id must
        /// belong to a swimlane task, because the found swimlane is dereferenced without a null
        /// check.
        /// </summary>
        public List<Task> GetSwimlaneTaskSiblingsTasks(Guid taskSwimlaneSourceId)
        {
            var allTasksInTheSameActivity = SwimlanesV2
                    .FirstOrDefault(a => a.Activities.Any(b => b.Rows.Any(r => r.Tasks.Any(t => t.Id == taskSwimlaneSourceId))))
                    .Activities
                    .SelectMany(r => r.Rows)
                    .SelectMany(a => a.Tasks).Where(a => a.Id != taskSwimlaneSourceId)
                    .Select(a => a.TaskDefinition)
                    .ToList();
            return allTasksInTheSameActivity;
        }

        /// <summary>
        /// Collects milestones across all activities and rows of the given swimlane, leaving out
        /// the one with sourceId. A null sourceId leaves out nothing.
        /// </summary>
        public List<SwimlaneMilestone> GetSwimlaneMilestoneSiblingsMilestones(SwimlaneV2 swimlane, Guid? sourceId)
        {
            var allTasksInTheSameActivity = swimlane.Activities
                    .SelectMany(a => a.Rows)
                    .SelectMany(a => a.Milestones).Where(a => a.Id != sourceId)
                    .ToList();
            return allTasksInTheSameActivity;
        }

        /// <summary>
        /// Same scope as GetSwimlaneMilestoneSiblingsMilestones: the whole given swimlane, applied
        /// to attached milestones. A null sourceId keeps them all.
        /// </summary>
        public List<Milestone> GetSwimlaneAttachedMilestoneSiblingsMilestones(SwimlaneV2 swimlane, Guid? sourceId)
        {
            var allAttachedMilestonesInTheSameActivity = swimlane.Activities
                    .SelectMany(a => a.Rows)
                    .SelectMany(a => a.Tasks.SelectMany(b => b.AttachedMilestones)).Where(a => a.Id != sourceId)
                    .ToList();
            return allAttachedMilestonesInTheSameActivity;
        }

        /// <summary>
        /// The id must belong to an activity of some swimlane, because the found swimlane is
        /// dereferenced directly. The other activities of that swimlane are returned in their
        /// order.
        /// </summary>
        public List<SwimlaneActivity> GetSwimlaneActivitySiblingsActivity(Guid activitySourceId)
        {
            var allActivitiesInTheSameSwimlane = SwimlanesV2.FirstOrDefault(a => a.Activities.Any(b => b.Id == activitySourceId))
                    .Activities.Where(a => a.Id != activitySourceId)
                    .ToList();
            return allActivitiesInTheSameSwimlane;
        }

        /// <summary>
        /// Get all datetime values of all items that are renderable (style is visible + has no empty fields)
        /// </summary>
        /// <returns></returns>
        public List<DateTime> GetAllDatesOfRenderableDocumentItems()
        {
            // Gathers the dates of every renderable item, and of renderable baselines, for
            // computing the date range. Classic items keep duplicate dates, while swimlane task
            // dates are deduplicated by the Union below. Example: swimlane tasks spanning day 1 to
            // day 5 and day 5 to day 9 give start dates day 1 and day 5, then end dates day 5 and
            // day 9. The union keeps day 1, day 5 and day 9, three values, where classic tasks
            // with the same spans would add four.
            var result = new List<DateTime>();
            if (Milestones != null && RenderableMilestones.Count > 0)
            {
                // The list is still empty at this point, so replacing it with the milestone dates
                // loses nothing.
                result = RenderableMilestones.Select(m => m.Date).ToList();
            }

            if (Tasks != null && RenderableTasks.Count > 0)
            {
                // Start and end dates are added as separate passes, so a classic task always
                // contributes two values even when they are equal.
                result.AddRange(RenderableTasks.Select(t => t.StartDate));
                result.AddRange(RenderableTasks.Select(t => t.EndDate));
            }

            var swimlaneRenderableTasks = RenderableSwimlaneTasks;
            if (swimlaneRenderableTasks.Any())
            {
                // Union merges starts and ends by DateTime value, dropping any repeated moment
                // among swimlane task dates.
                var dates = swimlaneRenderableTasks.Select(i => i.TaskDefinition.StartDate).Union(swimlaneRenderableTasks.Select(i => i.TaskDefinition.EndDate));
                result.AddRange(dates);
            }

            var swimlaneRenderableMilestones = RenderableSwimlaneMilestones;
            if (swimlaneRenderableMilestones.Any())
            {
                // Swimlane milestones expose their moment as DateTime, unlike classic and attached
                // milestones, which use Date.
                var dates = swimlaneRenderableMilestones.Select(i => i.DateTime);
                result.AddRange(dates);
            }

            var swimlaneRenderableAttachedMilestones = RenderableSwimlaneAttachedMilestones;
            if (swimlaneRenderableAttachedMilestones.Any())
            {
                var dates = swimlaneRenderableAttachedMilestones.Select(i => i.Date);
                result.AddRange(dates);
            }

            // Adds nothing unless the planned module is enabled; see
            // GetAllDatesOfRenderableBaselines.
            result.AddRange(GetAllDatesOfRenderableBaselines());

            return result;
        }

        /// <summary>
        /// Returns Guid.Empty when no swimlane holds an item with this Id.
        /// </summary>
        public Guid GetParentSwimlaneIdByItemId(Guid itemId)
        {
            return GetParentSwimlaneByItemId(itemId)?.Id ?? Guid.Empty;
        }

        /// <summary>
        /// An item is found whether it is a row milestone, a row task or a milestone attached to a
        /// row task. The first swimlane in list order that holds it is returned, or null.
        /// </summary>
        public SwimlaneV2 GetParentSwimlaneByItemId(Guid id)
        {
            return SwimlanesV2.FirstOrDefault(s => s.Activities.Any(a => a.Rows.Any(r => r.Milestones.Any(b => b.Id == id) || r.Tasks.Any(d => d.Id == id) || r.Tasks.SelectMany(e => e.AttachedMilestones).Any(g => g.Id == id))));
        }

        /// <summary>
        /// Returns the swimlane owning the activity, or null when no swimlane has it.
        /// </summary>
        public SwimlaneV2 GetParentSwimlaneByActivityId(Guid activityId)
        {
            return SwimlanesV2.FirstOrDefault(a => a.Activities.Any(__ => __.Id == activityId));
        }

        /// <summary>
        /// Returns Guid.Empty when neither a row milestone nor an attached milestone has this Id.
        /// </summary>
        public Guid GetParentSwimlaneIdByMilestoneId(Guid id)
        {
            return GetParentSwimlaneByMilestoneId(id)?.Id ?? Guid.Empty;
        }

        /// <summary>
        /// Searches row milestones and attached milestones, but not tasks.
        /// </summary>
        public SwimlaneV2 GetParentSwimlaneByMilestoneId(Guid id)
        {
            return SwimlanesV2.FirstOrDefault(s => s.Activities.Any(a => a.Rows.Any(r => r.Milestones.Any(b => b.Id == id) || r.Tasks.SelectMany(e => e.AttachedMilestones).Any(g => g.Id == id))));
        }

        /// <summary>
        /// Returns Guid.Empty when no swimlane row holds a task with this Id.
        /// </summary>
        public Guid GetParentSwimlaneIdByTaskId(Guid taskId)
        {
            return GetParentSwimlaneByTaskId(taskId)?.Id ?? Guid.Empty;
        }

        /// <summary>
        /// Only row tasks are matched here; attached milestones are not.
        /// </summary>
        public SwimlaneV2 GetParentSwimlaneByTaskId(Guid taskId)
        {
            return SwimlanesV2.FirstOrDefault(s => s.Activities.Any(a => a.Rows.Any(r => r.Tasks.Any(b => b.Id == taskId))));
        }

        /// <summary>
        /// Gives the header text of the owning swimlane, or null when the item is not in any
        /// swimlane.
        /// </summary>
        public string GetParentSwimlaneTitleByItemId(Guid id)
        {
            return GetParentSwimlaneByItemId(id)?.HeaderText;
        }

        /// <summary>
        /// Applies only the visibility and non-blank title test. There is no IsMot check and no
        /// swimlane or activity visibility check, so items inside hidden swimlanes can still
        /// appear.
        /// </summary>
        public List<Milestone> GetMilestonesForChronology()
        {
            return GetAllTypesMilestones().Where(i => i.Style.IsVisible && !string.IsNullOrWhiteSpace(i.Title)).ToList();
        }

        /// <summary>
        /// Will return a list with all the types of milestones found in the document
        /// The document type, the swimlane type or the Tasks milestone type.
        /// </summary>
        /// <returns>List Of Milestones</returns>
        public List<Milestone> GetAllTypesMilestones()
        {
            // Swimlane milestones are converted to new Milestone objects carrying the document's
            // default milestone style, so each call produces fresh instances for them. Union
            // removes repeats under Milestone's equality, with classic milestones first, then
            // attached ones, then converted ones.
            var result = Milestones
                .Union(GetAllSwimlaneAttachedMilestones())
                .Union(GetAllSwimlanesMilestones().Select(a =>
                    new ItemTransformations().SwimlaneMilestoneToMilestone(a, Style.DefaultMilestoneStyle))).ToList();

            return result;
        }

        /// <summary>
        /// Starts from every swimlane, not only visible ones, and walks renderable activities,
        /// renderable rows and renderable items. The Renderable swimlane properties start from
        /// visible swimlanes and walk all rows instead, so the two can return different sets.
        /// </summary>
        public List<Milestone> GetAllTypesOfMilestonesRendered()
        {
            var result = RenderableMilestones
                    .Union(GetAllRenderableSwimlaneAttachedMilestones())
                    .Union(GetAllRenderableSwimlanesMilestones().Select(a =>
                        new ItemTransformations().SwimlaneMilestoneToMilestone(a, Style.DefaultMilestoneStyle))).ToList();

            return result;
        }

        /// <summary>
        /// Walks all swimlanes through renderable activities, rows and tasks down to renderable
        /// attached milestones. Swimlane visibility itself is not tested.
        /// </summary>
        public List<Milestone> GetAllRenderableSwimlaneAttachedMilestones()
        {
            var result = SwimlanesV2
                .SelectMany(a => a.RenderableActivities)
                .SelectMany(a => a.RenderableRows)
                .SelectMany(a => a.RenderableTasks)
                .SelectMany(a => a.RenderableAttachedMilestones)
                .ToList();

            return result;
        }

        /// <summary>
        /// Walks all swimlanes, not only visible ones, through renderable activities and rows, to
        /// each row's renderable milestones.
        /// </summary>
        public List<SwimlaneMilestone> GetAllRenderableSwimlanesMilestones()
        {
            var result = SwimlanesV2
                .SelectMany(a => a.RenderableActivities)
                .SelectMany(a => a.RenderableRows)
                .SelectMany(a => a.RenderableMilestones)
                .ToList();

            return result;
        }

        /// <summary>
        /// Uses the same filter as RenderableTasks, including IsValidOnImport, but over classic
        /// tasks plus converted swimlane tasks. Hidden swimlanes or activities do not exclude their
        /// tasks.
        /// </summary>
        public List<Task> GetTasksForChronology()
        {
            return GetAllTypesTasks().Where(i => i.Style.IsVisible && !string.IsNullOrWhiteSpace(i.Title) && i.EndDate >= i.StartDate && IsValidOnImport(i)).ToList();
        }

        /// <summary>
        /// Will return a list with all the types of task found in the document
        /// The document type, the swimlane type or the other task type.
        /// </summary>
        /// <returns>List Of Task</returns>
        public List<Task> GetAllTypesTasks()
        {
            // Each swimlane task is converted into a new Task that carries the document's default
            // task style. Union keeps classic tasks first and removes repeats under Task's
            // equality.
            return Tasks
                    .Union(GetAllSwimlanesTasks().Select(a =>
                        new ItemTransformations().SwimlaneTaskToTask(a, Style.DefaultTaskStyle))).ToList();
        }

        /// <summary>
        /// Converts the swimlane tasks from GetAllRenderableSwimlaneTasks and merges them after
        /// RenderableTasks.
        /// </summary>
        public List<Task> GetAllTypesOfTasksRendered()
        {
            return RenderableTasks
                    .Union(GetAllRenderableSwimlaneTasks().Select(a =>
                        new ItemTransformations().SwimlaneTaskToTask(a, Style.DefaultTaskStyle))).ToList();
        }

        /// <summary>
        /// Walks all swimlanes, hidden ones included, through renderable activities and rows to
        /// each row's renderable tasks.
        /// </summary>
        public List<SwimlaneTask> GetAllRenderableSwimlaneTasks()
        {
            var result = SwimlanesV2
                .SelectMany(a => a.RenderableActivities)
                .SelectMany(a => a.RenderableRows)
                .SelectMany(a => a.RenderableTasks)
                .ToList();

            return result;
        }

        /// <summary>
        /// Classic imported tasks are mapped without swimlane or activity titles. Imported swimlane
        /// tasks carry the header text of their swimlane and activity. With unEncodeNote left at
        /// true, notes pass through UnencodeRtf before they are placed in the DTO.
        /// </summary>
        public List<ImportTaskDto> GetImportTasksDtos(bool unEncodeNote = true)
        {
            var tasks =
                Tasks
                    .Where(a => a.IsImported)
                    .Select(a => TaskToImportTaskDto(a, unEncodeNote));

            // The SelectMany result selectors carry the swimlane and the activity down to each
            // task, so their headers are still at hand when the DTO is built. The imported flag is
            // read from TaskDefinition.
            var swimlaneTasks =
                SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                    .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                    .SelectMany(a => a.row.Tasks, (a, task) => new { a.swimlane, a.activity, a.row, task })
                    .Where(a => a.task.TaskDefinition.IsImported)
                    .Select(a => new { a.task, swimlaneHeader = a.swimlane.HeaderText, activityHeader = a.activity.HeaderText })
                    .Select(a => TaskToImportTaskDto(a.task.TaskDefinition, unEncodeNote, a.swimlaneHeader, a.activityHeader));

            // Classic DTOs come first, and Union drops repeats under ImportTaskDto's equality.
            return tasks.Union(swimlaneTasks).ToList();
        }

        public List<ImportMilestoneDto> GetImportMilestoneDtos(bool unEncodeNote = true)
        {
            // Imported classic milestones and imported attached milestones are merged first.
            // Attached ones carry their swimlane and activity titles.
            var milestones =
                Milestones
                    .Where(a => a.IsImported)
                    .Select(a => MilestoneToImportMilestoneDto(a, unEncodeNote))
                    .Union(GetImportMilestoneDtoFromSwimlaneAttachedMilestones(unEncodeNote)).ToList();

            // Imported row milestones of every swimlane are mapped with their swimlane and
            // activity headers.
            var swimlaneMilestone =
                SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                    .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                    .SelectMany(a => a.row.Milestones, (a, milestone) => new { a.swimlane, a.activity, a.row, milestone })
                    .Where(a => a.milestone.IsImported)
                    .Select(a => new { a.milestone, swimlaneHeader = a.swimlane.HeaderText, activityHeader = a.activity.HeaderText })
                    .Select(a => SwimlaneMilestoneToImportMilestoneDto(a.milestone, unEncodeNote, a.swimlaneHeader, a.activityHeader));

            var result = milestones.Union(swimlaneMilestone).ToList();
            return result;
        }

        /// <summary>
        /// Attached milestones are plain Milestone objects, so they go through
        /// MilestoneToImportMilestoneDto, not the swimlane milestone mapper. The headers come from
        /// the swimlane and activity above the owning task.
        /// </summary>
        private List<ImportMilestoneDto> GetImportMilestoneDtoFromSwimlaneAttachedMilestones(bool unEncodeNote)
        {
            var result =
                                SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                    .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                    .SelectMany(a => a.row.Tasks, (a, task) => new { a.swimlane, a.activity, a.row, task })
                    .SelectMany(a => a.task.AttachedMilestones, (a, mot) => new { a.swimlane, a.activity, a.row, a.task, mot })
                    .Where(a => a.mot.IsImported)
                    .Select(a => new { a.mot, swimlaneHeader = a.swimlane.HeaderText, activityHeader = a.activity.HeaderText })
                    .Select(a => MilestoneToImportMilestoneDto(a.mot, unEncodeNote, a.swimlaneHeader, a.activityHeader));

            return result.ToList();
        }

        /// <summary>
        /// RenderableMilestones already drops IsMot milestones whose task is not renderable. This
        /// keeps only IsMot milestones and checks their related task once more against a newly
        /// built RenderableTasks.
        /// </summary>
        public List<Milestone> GetRenderableClassicMots()
        {
            return RenderableMilestones.Where(milestone => milestone.IsMot && RenderableTasks.Any(task => task.Id == milestone.RelatedTaskId)).ToList();
        }

        /// <summary>
        /// Looks up a swimlane row task by the Id a milestone stores as its related task, returning
        /// the first match or null.
        /// </summary>
        public SwimlaneTask GetMilestoneRelatedSwimlaneTaskById(Guid relatedTaskId)
        {
            return SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                              .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                              .SelectMany(a => a.row.Tasks, (a, task) => new { a.swimlane, a.activity, a.row, task })
                              .Where(a => a.task.Id == relatedTaskId)
                              .Select(a => a.task)
                              .FirstOrDefault();
        }

        #region TimelineElements methods

        /// <summary>
        /// Uses the same five sources and order as GetDependencyItems, typed as importable
        /// elements.
        /// </summary>
        public IEnumerable<IImportableTimelineElement> GetAllImportableItems()
        {
            var result = new List<IImportableTimelineElement>();
            result.AddRange(Milestones);
            result.AddRange(Tasks);
            result.AddRange(GetAllSwimlanesMilestones());
            result.AddRange(GetAllSwimlanesTasks());
            result.AddRange(GetAllSwimlaneAttachedMilestones());
            return result;
        }

        /// <summary>
        /// Every item of every kind, hidden ones included: classic milestones, classic tasks,
        /// swimlane milestones, swimlane tasks, attached milestones.
        /// </summary>
        public IEnumerable<IIndexableItem> GetAllIndexableItems()
        {
            var result = new List<IIndexableItem>();
            result.AddRange(Milestones);
            result.AddRange(Tasks);
            result.AddRange(GetAllSwimlanesMilestones());
            result.AddRange(GetAllSwimlanesTasks());
            result.AddRange(GetAllSwimlaneAttachedMilestones());
            return result;
        }

        /// <summary>
        /// Builds the whole indexable list on each call and returns the first item with this Id, or
        /// null.
        /// </summary>
        public IIndexableItem GetIndexableItemById(Guid id)
        {
            return GetAllIndexableItems().FirstOrDefault(a => a.Id.Equals(id));
        }

        #endregion

        #region Update methods

        /// <summary>
        /// Locates the first row holding a milestone with the same Id and asks that row to remove
        /// the given object. When no row matches, the conditional call does nothing.
        /// </summary>
        public void RemoveSwimlaneMilestone(SwimlaneMilestone swimlaneMilestone)
        {
            SwimlanesV2.SelectMany(s => s.Activities).SelectMany(a => a.Rows).FirstOrDefault(a => a.Milestones.Any(m => m.Id == swimlaneMilestone.Id))?.RemoveMilestone(swimlaneMilestone);

        }

        /// <summary>
        /// Locates the row by task Id, as RemoveSwimlaneMilestone does, and does nothing when no
        /// row holds the task.
        /// </summary>
        public void RemoveSwimlaneTask(SwimlaneTask swimlaneTask)
        {
            SwimlanesV2.SelectMany(s => s.Activities).SelectMany(a => a.Rows).FirstOrDefault(a => a.Tasks.Any(t => t.Id == swimlaneTask.Id))?.RemoveTask(swimlaneTask);
        }

        /// <summary>
        /// Each call adds a new single-item row to the activity, so adding two milestones creates
        /// two rows rather than sharing one.
        /// </summary>
        public void AddSwimlaneMilestoneToActivity(SwimlaneActivity activity, SwimlaneMilestone swimlaneMilestone)
        {
            var sRow = activity.AddSingleItemRow();
            sRow.Add(swimlaneMilestone);
        }

        /// <summary>
        /// As with milestones, the task gets its own new single-item row.
        /// </summary>
        public void AddSwimlaneTaskToActivity(SwimlaneActivity activity, SwimlaneTask swimlaneTask)
        {
            var sRow = activity.AddSingleItemRow();
            sRow.Add(swimlaneTask);
        }

        /// <summary>
        /// Returns the first activity holding the Id as a row milestone or as a milestone attached
        /// to a row task, or null.
        /// </summary>
        public SwimlaneActivity GetParentActivityByMilestoneId(Guid milestoneId)
        {
            return SwimlanesV2.SelectMany(s => s.Activities).FirstOrDefault(a => a.Rows.Any(r => r.Milestones.Any(b => b.Id == milestoneId) || r.Tasks.SelectMany(e => e.AttachedMilestones).Any(g => g.Id == milestoneId)));
        }

        /// <summary>
        /// Returns the first activity with a row task of this Id. Attached milestones are not
        /// searched.
        /// </summary>
        public SwimlaneActivity GetParentActivityByTaskId(Guid taskId)
        {
            return SwimlanesV2.SelectMany(s => s.Activities).FirstOrDefault(a => a.Rows.Any(r => r.Tasks.Any(b => b.Id == taskId)));
        }

        /// <summary>
        /// Produces one entry per task in every swimlane, with Activity, Row and Task filled in.
        /// The Swimlane property is not assigned by this query.
        /// </summary>
        public List<SwimlaneTaskWithParentInfo> GetAllSwimlaneTasksWithParentInfo()
        {
            var result = SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                .SelectMany(a => a.row.Tasks, (a, task) => new SwimlaneTaskWithParentInfo
                        {
                            Activity = a.activity,
                            Row = a.row,
                            Task = task
                        });

            return result.ToList();
        }


        /// <summary>
        /// The new activity is not added to any swimlane; the caller must attach it. Its style is
        /// built from the given base colour.
        /// </summary>
        public SwimlaneActivity CreateDefaultActivity(SolidColorBrush swimlaneBaseColor)
        {
            var activity = SwimlaneActivity.CreateDefault();
            activity.Style = new SwimlaneActivityStyleBuilder().Build(swimlaneBaseColor);
            return activity;
        }

        /// <summary>
        /// The style comes from the provider for the given swimlane style. As with the other
        /// overload, the activity is returned without being attached anywhere.
        /// </summary>
        public SwimlaneActivity CreateDefaultActivity(SwimlaneV2Style swimlaneStyle, IStyleProvider styleProvider)
        {
            var activity = SwimlaneActivity.CreateDefault();
            activity.Style = styleProvider.GetActivityStyle(swimlaneStyle);
            return activity;
        }

        /// <summary>
        /// Fills all four members, Swimlane, Activity, Row and Task, for the first task with this
        /// Id. Returns null when no swimlane task matches.
        /// </summary>
        public SwimlaneTaskWithParentInfo GetSwimlaneTaskWithParentInfo(Guid itemId)
        {
            var result = SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                .SelectMany(a => a.row.Tasks, (a, task) => new { a.swimlane, a.activity, a.row, task })
                .Where(a => a.task.Id == itemId)
                .Select(a => new SwimlaneTaskWithParentInfo
                {
                    Swimlane = a.swimlane,
                    Activity = a.activity,
                    Row = a.row,
                    Task = a.task
                });

            return result.FirstOrDefault();
        }

        /// <summary>
        /// Fills all four members for the first row milestone with this Id. Attached milestones are
        /// not matched, and the result is null when none is found.
        /// </summary>
        public SwimlaneMilestoneWithParentInfo GetSwimlaneMilestoneWithParentInfo(Guid itemId)
        {
            var result = SwimlanesV2.SelectMany(swimlane => swimlane.Activities, (swimlane, activity) => new { swimlane, activity })
                .SelectMany(a => a.activity.Rows, (a, row) => new { a.swimlane, a.activity, row })
                .SelectMany(a => a.row.Milestones, (a, milestone) => new { a.swimlane, a.activity, a.row, milestone })
                .Where(a => a.milestone.Id == itemId)
                .Select(a => new SwimlaneMilestoneWithParentInfo
                {
                    Swimlane = a.swimlane,
                    Activity = a.activity,
                    Row = a.row,
                    Milestone = a.milestone
                });
            

            return result.FirstOrDefault();
        }

        /// <summary>
        /// Takes the last renderable row of the milestone's activity and checks whether the
        /// milestone renders there. Example: with renderable rows R1 and R2, a milestone in R2
        /// gives true and one in R1 gives false. An unknown Id, or an activity with no renderable
        /// rows, yields null, and comparing with true turns that into false.
        /// </summary>
        public bool IsRenderableSwMilestoneOnLastActivityRow(Guid id)
        {
            return GetSwimlaneMilestoneWithParentInfo(id)?.Activity.RenderableRows.LastOrDefault()?.RenderableMilestones.Any(swimlaneMilestone => swimlaneMilestone.Id == id) == true;
        }

        /// <summary>
        /// Uses the same test as IsRenderableSwMilestoneOnLastActivityRow, applied to a swimlane
        /// task. An unknown Id gives false.
        /// </summary>
        public bool IsRenderableTaskOnLastActivityRow(Guid id)
        {
            return GetSwimlaneTaskWithParentInfo(id)?.Activity.RenderableRows.LastOrDefault()?.RenderableTasks.Any(swTask => swTask.Id == id) == true;
        }

        #region Resizing methods

        /// <summary>
        /// Any task not flagged below the timeband counts as above. Ordering by Index and taking
        /// the last gives the highest Index; among equal indexes, the stable sort leaves the one
        /// latest in the list last. Null when no such task exists.
        /// </summary>
        public Task GetLastRenderableTaskAboveTimeband()
        {
            return RenderableTasks
                                    .Where(t => !t.Style.IsBelowTimeband)
                                    .OrderBy(t => t.Index)
                                    .LastOrDefault();
        }

        /// <summary>
        /// Picks the renderable classic task below the timeband with the highest Index, or null.
        /// </summary>
        public Task GetRenderableLastTaskBelowTimeband()
        {
            return RenderableTasks
                                    .Where(t => t.Style.IsBelowTimeband)
                                    .OrderBy(t => t.Index)
                                    .LastOrDefault();
        }

        /// <summary>
        /// Merges classic group names with swimlane row ids written as strings, and drops
        /// duplicates.
        /// </summary>
        public List<string> GetRenderableGroupIds()
        {
            return GetRenderableClassicGroupIds().Union(GetRenderableSwimlaneGroupIds()).ToList();
        }
        #endregion

        /// <summary>
        /// Only rows that are not single-item rows count as groups, taken from visible swimlanes
        /// through renderable activities and rows. Each row Id is turned into its string form.
        /// </summary>
        private List<string> GetRenderableSwimlaneGroupIds()
        {
            var result = RenderableSwimlanes
                .SelectMany(a => a.RenderableActivities)
                .SelectMany(a => a.RenderableRows)
                .Where(a => !a.IsSingleItemRow)
                .Select(row => row.Id.ToString())
                .ToList();

            return result;
        }

        /// <summary>
        /// Only grouped renderable classic tasks contribute, and each group name appears once.
        /// </summary>
        private List<string> GetRenderableClassicGroupIds()
        {
            return
                RenderableTasks.Where(a => a.IsGrouped).Select(a => a.GroupName).Distinct().ToList();
        }

        #region Dispose

        /// <summary>
        /// Empties classic milestones, classic tasks, swimlanes and dependencies. Styles, scale,
        /// metadata, settings and flags such as IsNew and ImportType stay as they are.
        /// </summary>
        public void ClearAllItems()
        {
            Milestones.Clear();
            Tasks.Clear();
            ClearSwimlanesV2();
            Dependencies.ClearDependencies();
        }

        #endregion

        /// <summary>
        /// Gets whether this Timeline is the result of a theme built on predefined existing one (Brabetro)
        /// </summary>
        [IgnoreDataMember]
        public bool IsBasedOnBrabetroTheme => LastUsedThemeDetails.Category == DomThemeCategory.Brabetro || LastUsedThemeDetails.Category == DomThemeCategory.BrabetroExtracted;

        #endregion

        /// <summary>
        /// Reports only whether the planned module is enabled, whatever the tasks hold.
        /// </summary>
        public bool HasBaselines => PlannedModuleEnabled;

        /// <summary>
        /// Returns an empty list when the planned module is off. Otherwise it adds every start date
        /// first and then every end date of the renderable task baselines, keeping duplicates.
        /// </summary>
        private List<DateTime> GetAllDatesOfRenderableBaselines()
        {
            var result = new List<DateTime>();

            if (!PlannedModuleEnabled)
                return result;

            //Tasks Baseline
            var renderableTaskBaselines = RenderableTaskBaselines;
            result.AddRange(renderableTaskBaselines.Select(r => r.StartDate));
            result.AddRange(renderableTaskBaselines.Select(r => r.EndDate));

            return result;
        }

        /// <summary>
        /// Empty when the planned module is off. Otherwise it takes baselines of renderable classic
        /// and swimlane tasks whose baseline shape is visible and whose baseline does not end
        /// before it starts. Union removes repeats, with classic baselines first.
        /// </summary>
        [IgnoreDataMember]
        public List<BaselineTaskData> RenderableTaskBaselines
        {
            get
            {
                var result = new List<BaselineTaskData>();

                if (!PlannedModuleEnabled)
                    return result;

                result.AddRange(RenderableTasks.Where(r => r.Style.BaselineStyle.ShapeStyle.IsVisible && r.BaselineData.StartDate <= r.BaselineData.EndDate).Select(a => a.BaselineData).Union(
                    RenderableSwimlaneTasks.Where(r => r.TaskDefinition.Style.BaselineStyle.ShapeStyle.IsVisible && r.TaskDefinition.BaselineData.StartDate <= r.TaskDefinition.BaselineData.EndDate).Select(a => a.TaskDefinition.BaselineData)).ToList());

                return result;
            }
        }

        #region Swimlanes V2

        /// <summary>
        /// A new read-only wrapper over the live list is returned on each read. It reflects later
        /// additions and removals, but callers cannot change the list through it.
        /// </summary>
        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneV2> SwimlanesV2 => _swimlanesV2.AsReadOnly();

        /// <summary>
        /// Filters only on the swimlane's own style visibility, keeping list order.
        /// </summary>
        [IgnoreDataMember]
        public List<SwimlaneV2> RenderableSwimlanes => _swimlanesV2.Where(i => i.Style.IsVisible).ToList();

        /// <summary>
        /// Appends to the end, after all existing swimlanes.
        /// </summary>
        public void AddSwimlaneV2(SwimlaneV2 s)
        {
            _swimlanesV2.Add(s);
        }

        /// <summary>
        /// The index follows List.Insert rules: from 0 up to and including the current count, with
        /// ArgumentOutOfRangeException outside that range.
        /// </summary>
        public void InsertSwimlane(int index, SwimlaneV2 swimlane)
        {
            _swimlanesV2.Insert(index, swimlane);
        }

        /// <summary>
        /// Only swimlanes are removed; classic items and dependencies stay.
        /// </summary>
        public void ClearSwimlanesV2()
        {
            _swimlanesV2.Clear();
        }

        /// <summary>
        /// Removes the first entry equal to the given swimlane. Nothing happens when it is not in
        /// the list.
        /// </summary>
        public void RemoveSwimlaneV2(SwimlaneV2 swimlane)
        {
            _swimlanesV2.Remove(swimlane);
        }

        #endregion

        /// <summary>
        /// This is a temporary fix while the ModuleType is not yet merged
        /// </summary>
        public void PatchTimelineImportedFromSmartsheet()
        {
            // The import type is only replaced while it is still NoImport; any other value is
            // kept.
            if (ImportType != ImportSourceType.NoImport) return;
            //If it has non-empty Metadata info, it's certainly from BRABETRO and is not Smartsheet import
            if (Metadata.Count != 0) return;
            // Only classic milestones and tasks are checked for the imported flag; swimlane items
            // play no part in this decision.
            if (Milestones.Any(i => i.IsImported) || Tasks.Any(i => i.IsImported))
                ImportType = ImportSourceType.ImportFromSmartsheet;
        }

        /// <summary>
        /// Seeded by the constructor from the workday configuration provider, and compared field by
        /// field in Equivalency.
        /// </summary>
        public TimeConfiguration TimeConfiguration { get; set; }

        public ThemeDetails LastUsedThemeDetails { get; set; }

        public FirstWeekOfYear FirstWeekOfYear { get; set; }

        public bool PlaceMilestoneAtTheBeginningOfTheDay { get; set; }

        /// <summary>
        /// This is not created by the constructor.
        /// </summary>
        public DependencySchedulingSettings DependencySchedulingSettings { get; set; }

        /// <summary>
        /// HasDependencies reads this flag, so enabling it makes that property true even without
        /// any dependency.
        /// </summary>
        public bool DependencyModuleEnabled { get; set; }

        /// <summary>
        /// Gates all baseline output. When false, HasBaselines is false, and
        /// RenderableTaskBaselines and the baseline dates come back empty.
        /// </summary>
        public bool PlannedModuleEnabled { get; set; }

        /// <summary>
        /// Returns if timeline was copied from Template
        /// </summary>
        [IgnoreDataMember]
        public bool CreatedFromTemplate => LastUsedTemplateId != Guid.Empty;

        /// <summary>
        /// This value is important because will store the memory if the Rendering Strategy
        /// used before was the oldOne. If yes we need to renderer according to the new One
        /// because of the complexity of the features.
        ///
        /// More information:
        /// - Under Timelines With Oversize Bug
        /// - Timeline Regression (comparacao old new)
        /// - Timeline Refresh (Wanted refresh after changed)
        /// - Timeline Issue "TODAY" and "DATE TEXT"
        /// </summary>
        public bool OldFixedIntervalsRenderingStrategyUsedBefore { get; private set; } = false;

        /// <summary>
        /// When the Rendering Strategy used is the oldOne the Document
        /// need to not have the two layers overflowing, because the algorith
        /// Some call also save time with the functionality "isTransitionTime" set in
        /// CalculateIntervalsWithRendering method
        /// </summary>
        public void SetOldFixedIntervalsRenderingStrategyUsedBefore()
        {
            // The setter is private and this method only ever sets true, so once raised the flag
            // stays set for the rest of this instance's life.
            OldFixedIntervalsRenderingStrategyUsedBefore = true;
        }

        /// <summary>
        /// A milestone is a single moment, so StartDate and BaselineStartDate are always null. The
        /// milestone date fills EndDate, and the baseline date fills BaselineEndDate. A null note
        /// stays null whether or not unencoding is asked for.
        /// </summary>
        public static ImportMilestoneDto MilestoneToImportMilestoneDto(Milestone milestone, bool unencodeNote, string swimlaneTitle = null, string activityTitle = null)
        {
            return new ImportMilestoneDto
            {
                Id = milestone.Id,
                ImportId = milestone.ImportId,
                Title = milestone.Title,
                SwimlaneTitle = swimlaneTitle,
                ActivityTitle = activityTitle,
                StartDate = null,
                EndDate = milestone.Date,
                BaselineStartDate = null,
                BaselineEndDate = milestone.BaselineData.Date,
                Note = unencodeNote ? milestone.Note?.UnencodeRtf() : milestone.Note,
                PercentageComplete = milestone.PercentageComplete,
                Index = milestone.Index
            };
        }

        /// <summary>
        /// Has the same shape as MilestoneToImportMilestoneDto, but reads the swimlane milestone's
        /// DateTime for EndDate.
        /// </summary>
        public static ImportMilestoneDto SwimlaneMilestoneToImportMilestoneDto(SwimlaneMilestone swMilestone, bool unencodeNote, string swimlaneTitle = null, string activityTitle = null)
        {
            return new ImportMilestoneDto
            {
                Id = swMilestone.Id,
                ImportId = swMilestone.ImportId,
                Title = swMilestone.Title,
                SwimlaneTitle = swimlaneTitle,
                ActivityTitle = activityTitle,
                StartDate = null,
                EndDate = swMilestone.DateTime,
                BaselineStartDate = null,
                BaselineEndDate = swMilestone.BaselineData.Date,
                Note = unencodeNote ? swMilestone.Note?.UnencodeRtf() : swMilestone.Note,
                PercentageComplete = swMilestone.PercentageComplete,
                Index = swMilestone.Index
            };
        }

        /// <summary>
        /// Both the task and baseline start and end dates are copied. The note is passed through
        /// UnencodeRtf only when unencodeNote is true and the note is not null.
        /// </summary>
        public static ImportTaskDto TaskToImportTaskDto(Task task, bool unencodeNote, string swimlaneTitle = null, string activityTitle = null)
        {
            return new ImportTaskDto
            {
                Id = task.Id,
                ImportId = task.ImportId,
                Title = task.Title,
                SwimlaneTitle = swimlaneTitle,
                ActivityTitle = activityTitle,
                StartDate = task.StartDate,
                EndDate = task.EndDate,
                BaselineStartDate = task.BaselineData.StartDate,
                BaselineEndDate = task.BaselineData.EndDate,
                Note = unencodeNote ? task.Note?.UnencodeRtf() : task.Note,
                PercentageComplete = task.PercentageComplete,
                Index = task.Index
            };
        }

        /// <summary>
        /// Pairs a swimlane task with the containers it sits in.
        /// </summary>
        public class SwimlaneTaskWithParentInfo : SwimlaneItemWithParentInfoBase
        {
            public SwimlaneTask Task { get; set; }

            /// <summary>
            /// Visible only when the swimlane, the activity and the task's own style are all
            /// visible. Swimlane and Activity must be set before this is called.
            /// </summary>
            public override bool IsVisible()
            {
                return Swimlane.Style.IsVisible && Activity.Style.IsVisible && Task.TaskDefinition.Style.IsVisible;
            }
        }

        /// <summary>
        /// Pairs a swimlane milestone with the containers it sits in.
        /// </summary>
        public class SwimlaneMilestoneWithParentInfo : SwimlaneItemWithParentInfoBase
        {
            public SwimlaneMilestone Milestone { get; set; }

            /// <summary>
            /// Needs Swimlane and Activity assigned. True only when the swimlane, the activity and
            /// the milestone are all visible.
            /// </summary>
            public override bool IsVisible()
            {
                return Swimlane.Style.IsVisible && Activity.Style.IsVisible && Milestone.Style.IsVisible;
            }
        }

        /// <summary>
        /// Shared container links for the two result types above. IsVisible in each subclass reads
        /// these links.
        /// </summary>
        public abstract class SwimlaneItemWithParentInfoBase
        {
            public abstract bool IsVisible();
            public SwimlaneV2 Swimlane { get; set; }
            public SwimlaneActivity Activity { get; set; }
            public SwimlaneActivityRow Row { get; set; }
        }

        /// <summary>
        /// Value comparison for documents and their parts. Which overload runs is chosen by the
        /// static type of each argument, so a value held in a variable of a base type is compared
        /// only on that base type's members. Members compared with == use their type's equality
        /// operator, which for a reference type without an overload means the same instance.
        /// </summary>
        public static class Equivalency
        {
            /// <summary>
            /// Two nulls are equivalent, and one null is not. Only two solid colour brushes can be
            /// equivalent, and then by colour alone; any other kind of brush compares as not
            /// equivalent.
            /// </summary>
            public static bool AreEquivalent(Brush left, Brush right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                if (left is SolidColorBrush leftSolidColor && right is SolidColorBrush rightSolidColor)
                {
                    return AreEquivalent(leftSolidColor, rightSolidColor);
                }

                return false;
            }

            /// <summary>
            /// Pairs items by Id, so order does not matter. Example: left [A, B] and right [A, C]
            /// have equal counts, but the join yields one pair. One is not two, so the lists are
            /// not equivalent. Ids are assumed unique within each list, because the count check
            /// only detects unmatched items under that assumption.
            /// </summary>
            public static bool AreEquivalent(IReadOnlyList<Milestone> left, IReadOnlyList<Milestone> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Follows the same pairing by Id as the milestone list overload, comparing each pair
            /// with the swimlane milestone overload.
            /// </summary>
            public static bool AreEquivalent(List<SwimlaneMilestone> left, List<SwimlaneMilestone> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Pairs tasks by Id, so order does not matter, and compares each pair with the Task
            /// overload.
            /// </summary>
            public static bool AreEquivalent(List<Task> left, List<Task> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Pairs swimlane tasks by Id and compares each pair, including its attached
            /// milestones.
            /// </summary>
            public static bool AreEquivalent(List<SwimlaneTask> left, List<SwimlaneTask> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Pairs swimlanes by Id, so reordering swimlanes alone does not make documents differ.
            /// Any Index difference is still caught inside the per-swimlane comparison.
            /// </summary>
            public static bool AreEquivalent(IReadOnlyList<SwimlaneV2> left, IReadOnlyList<SwimlaneV2> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Pairs activities by Id, using the same checks as the other list overloads.
            /// </summary>
            public static bool AreEquivalent(List<SwimlaneActivity> left, List<SwimlaneActivity> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Mixes two kinds of check: plain == for values such as background, sizes, margins and
            /// positions, and nested overloads for border, end caps, tier styles and today marker
            /// styles. A difference in any single member makes the result false.
            /// </summary>
            public static bool AreEquivalent(TimebandStyle left, TimebandStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.AbsolutePosition == right.AbsolutePosition &&
                    left.Background == right.Background &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.ElapsedTimeBackground == right.ElapsedTimeBackground &&
                    left.ElapsedTimeFormat == right.ElapsedTimeFormat &&
                    left.Height == right.Height &&
                    left.IsVisible == right.IsVisible &&
                    AreEquivalent(left.LeftEndCapsStyle, right.LeftEndCapsStyle) &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.QuickPosition == right.QuickPosition &&
                    AreEquivalent(left.RightEndCapsStyle, right.RightEndCapsStyle) &&
                    left.ScaleMarking == right.ScaleMarking &&
                    left.ScaleMarking == right.ScaleMarking &&
                    AreEquivalent(left.TopTierScaleStyle, right.TopTierScaleStyle) &&
                    AreEquivalent(left.TopTierShapeStyle, right.TopTierShapeStyle) &&
                    AreEquivalent(left.MiddleTierScaleStyle, right.MiddleTierScaleStyle) &&
                    AreEquivalent(left.MiddleTierShapeStyle, right.MiddleTierShapeStyle) &&
                    AreEquivalent(left.BottomTierScaleStyle, right.BottomTierScaleStyle) &&
                    AreEquivalent(left.BottomTierShapeStyle, right.BottomTierShapeStyle) &&
                    left.TodayMarkerPosition == right.TodayMarkerPosition &&
                    AreEquivalent(left.TodayMarkerStyle, right.TodayMarkerStyle) &&
                    AreEquivalent(left.TodayTextStyle, right.TodayTextStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Items are gathered from all rows of each activity through the list overloads, so
            /// they are matched by Id and not by their row.
            /// </summary>
            public static bool AreEquivalent(SwimlaneActivity left, SwimlaneActivity right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Index == right.Index &&
                    left.Id == right.Id &&
                    left.HeaderText == right.HeaderText &&
                    left.IsDefault == right.IsDefault &&
                    AreEquivalent(left.Style, right.Style) &&
                    AreEquivalent(left.GetAllSwimlaneMilestones(), right.GetAllSwimlaneMilestones()) &&
                    AreEquivalent(left.GetAllSwimlaneTasks(), right.GetAllSwimlaneTasks());
            }

            /// <summary>
            /// Compares the task's Index, its TaskDefinition through the Task overload, and its
            /// attached milestones.
            /// </summary>
            public static bool AreEquivalent(SwimlaneTask left, SwimlaneTask right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Index == right.Index &&
                    AreEquivalent(left.TaskDefinition, right.TaskDefinition) &&
                    AreEquivalent(left.AttachedMilestones, right.AttachedMilestones);
            }

            /// <summary>
            /// Compares the header's size, margins and visibility with ==, and its border, text and
            /// parent styles through nested overloads.
            /// </summary>
            public static bool AreEquivalent(SwimlaneActivityHeaderStyle left, SwimlaneActivityHeaderStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Background == right.Background &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.Height == right.Height &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.TextStyle, right.TextStyle) &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Padding and Margin go through the nested overload here, rather than through == as in
            /// most other style comparisons.
            /// </summary>
            public static bool AreEquivalent(SwimlaneActivityStyle left, SwimlaneActivityStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.IsVisible == right.IsVisible &&
                    left.Height == right.Height &&
                    left.Width == right.Width &&
                    AreEquivalent(left.BackgroundStyle, right.BackgroundStyle) &&
                    AreEquivalent(left.Background, right.Background) &&
                    AreEquivalent(left.HeaderStyle, right.HeaderStyle) &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    AreEquivalent(left.Padding, right.Padding) &&
                    AreEquivalent(left.Margin, right.Margin);
            }

            /// <summary>
            /// Pairs dependencies by Id and compares each pair with the DependencyDefinition
            /// overload.
            /// </summary>
            public static bool AreEquivalent(IReadOnlyList<DependencyDefinition> left, IReadOnlyList<DependencyDefinition> right)
            {
                if (left == null && right == null)
                {
                    return true; // Both null: equal.
                }

                if (left == null || right == null)
                {
                    return false; // Only one null: not equal.
                }

                if (left.Count != right.Count)
                {
                    return false; // Different amount: not equal.
                }

                var joined = left.Join(right,
                                       l => l.Id,
                                       r => r.Id,
                                       (l, r) => new { Left = l, Right = r }).ToList();

                if (joined.Count != left.Count)
                {
                    return false; // Unmatched items: not equal.
                }

                foreach (var pair in joined)
                {
                    if (!AreEquivalent(pair.Left, pair.Right))
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Endpoints are compared by Id only. Two dependencies linking the same items count as
            /// equivalent even when the items themselves differ.
            /// </summary>
            public static bool AreEquivalent(DependencyDefinition left, DependencyDefinition right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.IsAutoMode == right.IsAutoMode &&
                    left.CnxEndKind == right.CnxEndKind &&
                    left.CnxStartKind == right.CnxStartKind &&
                    left.From.Id == right.From.Id &&
                    left.To.Id == right.To.Id &&
                    left.Id == right.Id &&
                    left.Kind == right.Kind &&
                    left.Lag == right.Lag &&
                    AreEquivalent(left.Style, right.Style);
            }

            /// <summary>
            /// Compares front placement and visibility, then the line style and the end arrowhead
            /// style.
            /// </summary>
            public static bool AreEquivalent(DependencyStyle left, DependencyStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.BringToFront == right.BringToFront &&
                    left.IsVisible == right.IsVisible &&
                    AreEquivalent(left.LineStyle, right.LineStyle) &&
                    AreEquivalent(left.EndArrowheadLineStyle, right.EndArrowheadLineStyle);
            }
            
            /// <summary>
            /// Compares the arrowhead's kind, length and width.
            /// </summary>
            public static bool AreEquivalent(ArrowheadLineStyle left, ArrowheadLineStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Kind == right.Kind &&
                    left.Length == right.Length &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Compares name, size and the three emphasis flags, then the parent style.
            /// </summary>
            public static bool AreEquivalent(FontSettings left, FontSettings right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return 
                    left.FontName == right.FontName && 
                    left.FontSize == right.FontSize &&
                    left.IsBold == right.IsBold &&
                    left.IsItalic == right.IsItalic && 
                    left.IsUnderlined == right.IsUnderlined && 
                    AreEquivalent(left.ParentStyle, right.ParentStyle);
            }
            
            /// <summary>
            /// Equivalent only when both address and sub-address match.
            /// </summary>
            public static bool AreEquivalent(Hyperlink left, Hyperlink right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return left.Address == right.Address && left.SubAddress == right.SubAddress;
            }

            /// <summary>
            /// Includes the IsChanged and IsNew flags, so the same milestone before and after being
            /// marked as changed is not equivalent. The date format is compared with ==, not
            /// through its own overload.
            /// </summary>
            public static bool AreEquivalent(Milestone left, Milestone right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Date == right.Date &&
                    left.DateFormat == right.DateFormat &&
                    AreEquivalent(left.Hyperlink, right.Hyperlink) &&
                    left.Id == right.Id &&
                    left.ImportId == right.ImportId &&
                    left.Index == right.Index &&
                    left.IsChanged == right.IsChanged &&
                    left.IsNew == right.IsNew &&
                    left.Note == right.Note &&
                    left.PercentageComplete == right.PercentageComplete &&
                    AreEquivalent(left.Position, right.Position) &&
                    left.RelatedTaskId == right.RelatedTaskId &&
                    AreEquivalent(left.Style, right.Style) &&
                    left.Title == right.Title;
            }

            /// <summary>
            /// Compares every formatting flag plus the format string and separator with plain ==.
            /// </summary>
            public static bool AreEquivalent(BrabetroDateFormat left, BrabetroDateFormat right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.AmPmDesignator == right.AmPmDesignator &&
                    left.DateIsVisible == right.DateIsVisible &&
                    left.FormatString == right.FormatString &&
                    left.HourDigits == right.HourDigits &&
                    left.LastKnownVisibilityState == right.LastKnownVisibilityState &&
                    left.Separator == right.Separator &&
                    left.TimeIsVisible == right.TimeIsVisible &&
                    left.Trim00Minutes == right.Trim00Minutes &&
                    left.UseInternationalDateFormat == right.UseInternationalDateFormat;
            }

            /// <summary>
            /// Compares the numeric layout settings with == and the nested options through the
            /// options overload.
            /// </summary>
            public static bool AreEquivalent(BrabetroSettings left, BrabetroSettings right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.CompresionPercentage == right.CompresionPercentage &&
                    left.Epsilon == right.Epsilon &&
                    left.GenerateInvisibleShapes == right.GenerateInvisibleShapes &&
                    AreEquivalent(left.ImpaOptions, right.ImpaOptions) &&
                    left.InactiveIntervalWidth == right.InactiveIntervalWidth &&
                    left.InactiveIntervalWidthThreshold == right.InactiveIntervalWidthThreshold &&
                    left.MinPointsToFormACluster == right.MinPointsToFormACluster &&
                    left.SmartTimelineTaskPercentageFit == right.SmartTimelineTaskPercentageFit &&
                    left.SplitTasks == right.SplitTasks &&
                    left.UseCluster == right.UseCluster &&
                    left.UseCompression == right.UseCompression;
            }

            /// <summary>
            /// TimebandScales is read on both sides without a null check, so both scales must have
            /// it set. The three layers are compared by type and format only.
            /// </summary>
            public static bool AreEquivalent(ScaleV2 left, ScaleV2 right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.AutoDateRange == right.AutoDateRange &&
                    left.AutoScaleType == right.AutoScaleType &&
                    left.EndDate == right.EndDate &&
                    left.StartDate == right.StartDate &&
                    left.TodayMarkerText == right.TodayMarkerText &&
                    AreEquivalent(left.TimebandScales.TopScaleLayer, right.TimebandScales.TopScaleLayer) &&
                    AreEquivalent(left.TimebandScales.MiddleScaleLayer, right.TimebandScales.MiddleScaleLayer) &&
                    AreEquivalent(left.TimebandScales.BottomScaleLayer, right.TimebandScales.BottomScaleLayer) &&
                    left.WorkingDays == right.WorkingDays;
            }

            /// <summary>
            /// Only the layer type and format matter.
            /// </summary>
            public static bool AreEquivalent(ScaleLayer left, ScaleLayer right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return left.Type == right.Type && left.Format == right.Format;
            }

            /// <summary>
            /// Equivalent when both are null, or when both colours are equal.
            /// </summary>
            public static bool AreEquivalent(SolidColorBrush left, SolidColorBrush right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return left.Color == right.Color;
            }

            /// <summary>
            /// Covers the same members, in the same order, as the TaskStyle overload, for the
            /// explicitly settable variant.
            /// </summary>
            public static bool AreEquivalent(ExplicitSetableTaskStyle left, ExplicitSetableTaskStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.DateFormat == right.DateFormat &&
                    left.DateIsVisible == right.DateIsVisible &&
                    AreEquivalent(left.DateStyle, right.DateStyle) &&
                    left.DurationFormat == right.DurationFormat &&
                    left.DurationPosition == right.DurationPosition &&
                    AreEquivalent(left.DurationStyle, right.DurationStyle) &&
                    left.EndDatePosition == right.EndDatePosition &&
                    AreEquivalent(left.HorizontalConnectorStyle, right.HorizontalConnectorStyle) &&
                    left.IsBelowTimeband == right.IsBelowTimeband &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.PercentageCompletedPosition == right.PercentageCompletedPosition &&
                    left.PercentageCompleteShapeOpacity == right.PercentageCompleteShapeOpacity &&
                    AreEquivalent(left.PercentageCompleteStyle, right.PercentageCompleteStyle) &&
                    left.Shape == right.Shape &&
                    AreEquivalent(left.ShapeStyle, right.ShapeStyle) &&
                    left.ShapeThickness == right.ShapeThickness &&
                    left.Spacing == right.Spacing &&
                    left.StartDatePosition == right.StartDatePosition &&
                    left.TitlePosition == right.TitlePosition &&
                    AreEquivalent(left.TitleStyle, right.TitleStyle) &&
                    AreEquivalent(left.VerticalConnectorStyle, right.VerticalConnectorStyle);
            }

            /// <summary>
            /// Compares the gridline panel's size, margins, padding and visibility with ==, and its
            /// border and gridline styles through nested overloads.
            /// </summary>
            public static bool AreEquivalent(GridlinePanelStyle left, GridlinePanelStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Background == right.Background &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    AreEquivalent(left.GridlineStyle, right.GridlineStyle) &&
                    left.Height == right.Height &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// The line colour goes through the Brush overload, so a non-solid colour never
            /// matches. Type and weight are compared with ==.
            /// </summary>
            public static bool AreEquivalent(LineStyle left, LineStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    AreEquivalent(left.LineColor, right.LineColor) &&
                    left.LineType == right.LineType &&
                    left.LineWeight == right.LineWeight &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle);
            }

            /// <summary>
            /// Compares the connector style, date style, shape style and title style through nested
            /// overloads. The remaining settings, such as shape size, spacing and padding, are
            /// compared with ==.
            /// </summary>
            public static bool AreEquivalent(MilestoneStyle left, MilestoneStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.ConnectorMargin == right.ConnectorMargin &&
                    AreEquivalent(left.ConnectorStyle, right.ConnectorStyle) &&
                    left.DateFormat == right.DateFormat &&
                    AreEquivalent(left.DateStyle, right.DateStyle) &&
                    left.HideDate == right.HideDate &&
                    left.IsBelowTimeband == right.IsBelowTimeband &&
                    left.IsVisible == right.IsVisible &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.PositionOnTask == right.PositionOnTask &&
                    left.Shape == right.Shape &&
                    left.ShapeSize == right.ShapeSize &&
                    AreEquivalent(left.ShapeStyle, right.ShapeStyle) &&
                    left.Spacing == right.Spacing &&
                    AreEquivalent(left.TitleStyle, right.TitleStyle);
            }

            /// <summary>
            /// FontSettings, Background and Foreground are compared with == here, not through their
            /// overloads, so their type's equality operator decides the result.
            /// </summary>
            public static bool AreEquivalent(ScaleStyle left, ScaleStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Shape == right.Shape &&
                    left.AutoSize == right.AutoSize &&
                    left.Background == right.Background &&
                    left.BackgroundFillType == right.BackgroundFillType &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.FontSettings == right.FontSettings &&
                    left.Foreground == right.Foreground &&
                    left.Height == right.Height &&
                    left.HorizontalAlignment == right.HorizontalAlignment &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.MaxHeight == right.MaxHeight &&
                    left.MaxWidth == right.MaxWidth &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.SegmentSeparatorOpacity == right.SegmentSeparatorOpacity &&
                    left.ShowSegmentSeparators == right.ShowSegmentSeparators &&
                    left.SmartForeground == right.SmartForeground &&
                    left.SmartForegroundIsActive == right.SmartForegroundIsActive &&
                    left.VerticalAlignment == right.VerticalAlignment &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Compares the shape's size, margins, padding and visibility with ==, and its border
            /// and parent styles through nested overloads.
            /// </summary>
            public static bool AreEquivalent(ShapeStyle left, ShapeStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Background == right.Background &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.Height == right.Height &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Nothing but the parent style is compared; any other member of the style is ignored.
            /// </summary>
            public static bool AreEquivalent(Styles.Style left, Styles.Style right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return AreEquivalent(left.ParentStyle, right.ParentStyle);
            }

            /// <summary>
            /// Compares the full set of task display settings. Date, duration, percentage, shape
            /// and title styles go through nested overloads; positions, sizes and formats go
            /// through ==.
            /// </summary>
            public static bool AreEquivalent(TaskStyle left, TaskStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.DateFormat == right.DateFormat &&
                    left.DateIsVisible == right.DateIsVisible &&
                    AreEquivalent(left.DateStyle, right.DateStyle) &&
                    left.DurationFormat == right.DurationFormat &&
                    left.DurationPosition == right.DurationPosition &&
                    AreEquivalent(left.DurationStyle, right.DurationStyle) &&
                    left.EndDatePosition == right.EndDatePosition &&
                    AreEquivalent(left.HorizontalConnectorStyle, right.HorizontalConnectorStyle) &&
                    left.IsBelowTimeband == right.IsBelowTimeband &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.PercentageCompletedPosition == right.PercentageCompletedPosition &&
                    left.PercentageCompleteShapeOpacity == right.PercentageCompleteShapeOpacity &&
                    AreEquivalent(left.PercentageCompleteStyle, right.PercentageCompleteStyle) &&
                    left.Shape == right.Shape &&
                    AreEquivalent(left.ShapeStyle, right.ShapeStyle) &&
                    left.ShapeThickness == right.ShapeThickness &&
                    left.Spacing == right.Spacing &&
                    left.StartDatePosition == right.StartDatePosition &&
                    left.TitlePosition == right.TitlePosition &&
                    AreEquivalent(left.TitleStyle, right.TitleStyle) &&
                    AreEquivalent(left.VerticalConnectorStyle, right.VerticalConnectorStyle);
            }

            /// <summary>
            /// The background is checked only when the left fill type is SolidFill, but the fill
            /// types must always match. Example: two gradient-filled texts with different
            /// backgrounds are still equivalent, while two solid fills with different colours are
            /// not.
            /// </summary>
            public static bool AreEquivalent(TextStyle left, TextStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.AutoSize == right.AutoSize &&
                    (left.BackgroundFillType != FillType.SolidFill || AreEquivalent(left.Background, right.Background)) &&
                    left.BackgroundFillType == right.BackgroundFillType &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.FontSettings == right.FontSettings &&
                    left.Foreground == right.Foreground &&
                    left.Height == right.Height &&
                    left.HorizontalAlignment == right.HorizontalAlignment &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.MaxHeight == right.MaxHeight &&
                    left.MaxWidth == right.MaxWidth &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.SmartForeground == right.SmartForeground &&
                    left.SmartForegroundIsActive == right.SmartForegroundIsActive &&
                    left.VerticalAlignment == right.VerticalAlignment &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Compares all four sides.
            /// </summary>
            public static bool AreEquivalent(Thickness left, Thickness right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Bottom == right.Bottom &&
                    left.Left == right.Left &&
                    left.Right == right.Right &&
                    left.Top == right.Top;
            }

            /// <summary>
            /// Only the default milestone style, the default task style, the gridline panel and the
            /// timeband take part in the comparison.
            /// </summary>
            public static bool AreEquivalent(TimelineStyle left, TimelineStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    AreEquivalent(left.DefaultMilestoneStyle, right.DefaultMilestoneStyle) &&
                    AreEquivalent(left.DefaultTaskStyle, right.DefaultTaskStyle) &&
                    AreEquivalent(left.GridlinePanelStyle, right.GridlinePanelStyle) &&
                    AreEquivalent(left.TimebandStyle, right.TimebandStyle);
            }

            /// <summary>
            /// The base visual members: size, margins, padding, visibility, border and parent
            /// style.
            /// </summary>
            public static bool AreEquivalent(VisualStyle left, VisualStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Background == right.Background &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.Height == right.Height &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Only renderable activities are compared, so hidden activities never affect the
            /// result. The style is cast to VisualStyle, which selects the VisualStyle overload, so
            /// members beyond the base visual ones are not compared here.
            /// </summary>
            public static bool AreEquivalent(SwimlaneV2 left, SwimlaneV2 right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.HeaderText == right.HeaderText &&
                    left.Id == right.Id &&
                    left.Index == right.Index &&
                    AreEquivalent(left.RenderableActivities, right.RenderableActivities) &&
                    AreEquivalent((VisualStyle)left.Style, (VisualStyle)right.Style);
            }

            /// <summary>
            /// Compares the header's size, margins and visibility with ==, and its border,
            /// rectangle, text and parent styles through nested overloads.
            /// </summary>
            public static bool AreEquivalent(SwimlaneHeaderStyle left, SwimlaneHeaderStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.Background == right.Background &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    left.Height == right.Height &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    AreEquivalent(left.RectangleStyle, right.RectangleStyle) &&
                    AreEquivalent(left.TextStyle, right.TextStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Attached milestones are not part of a swimlane milestone, so the comparison covers
            /// the milestone's own fields and its style.
            /// </summary>
            public static bool AreEquivalent(SwimlaneMilestone left, SwimlaneMilestone right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.DateTime == right.DateTime &&
                    AreEquivalent(left.Hyperlink, right.Hyperlink) &&
                    left.Id == right.Id &&
                    left.ImportId == right.ImportId &&
                    left.Index == right.Index &&
                    left.Note == right.Note &&
                    left.PercentageComplete == right.PercentageComplete &&
                    AreEquivalent(left.Style, right.Style) &&
                    left.Title == right.Title;
            }

            /// <summary>
            /// Compares the milestone's positions, shape size and shape type with ==, and its date,
            /// shape and title styles through nested overloads.
            /// </summary>
            public static bool AreEquivalent(SwimlaneMilestoneStyle left, SwimlaneMilestoneStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.DateFormat == right.DateFormat &&
                    left.DatePosition == right.DatePosition &&
                    AreEquivalent(left.DateStyle, right.DateStyle) &&
                    left.IsVisible == right.IsVisible &&
                    left.ShapeSize == right.ShapeSize &&
                    AreEquivalent(left.ShapeStyle, right.ShapeStyle) &&
                    left.ShapeType == right.ShapeType &&
                    left.TitlePosition == right.TitlePosition &&
                    AreEquivalent(left.TitleStyle, right.TitleStyle);
            }

            /// <summary>
            /// Compares the header, background and border styles through nested overloads, together
            /// with size, margins, position flag and visibility.
            /// </summary>
            public static bool AreEquivalent(SwimlaneStyle left, SwimlaneStyle right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    AreEquivalent(left.BackgroundStyle, right.BackgroundStyle) &&
                    AreEquivalent(left.BorderStyle, right.BorderStyle) &&
                    AreEquivalent(left.HeaderStyle, right.HeaderStyle) &&
                    left.Height == right.Height &&
                    left.IsAboveTimeband == right.IsAboveTimeband &&
                    left.IsVisible == right.IsVisible &&
                    left.Margin == right.Margin &&
                    left.Padding == right.Padding &&
                    AreEquivalent(left.ParentStyle, right.ParentStyle) &&
                    left.Width == right.Width;
            }

            /// <summary>
            /// Includes the edit flags IsChanged and IsNew and the smart duration flag. The task
            /// style goes through the TaskStyle overload.
            /// </summary>
            public static bool AreEquivalent(Task left, Task right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.DateFormat == right.DateFormat &&
                    left.EndDate == right.EndDate &&
                    left.GroupName == right.GroupName &&
                    AreEquivalent(left.Hyperlink, right.Hyperlink) &&
                    left.Id == right.Id &&
                    left.ImportId == right.ImportId &&
                    left.Index == right.Index &&
                    left.IsChanged == right.IsChanged &&
                    left.IsNew == right.IsNew &&
                    left.Note == right.Note &&
                    left.PercentageComplete == right.PercentageComplete &&
                    left.SmartDurationActivated == right.SmartDurationActivated &&
                    left.StartDate == right.StartDate &&
                    AreEquivalent(left.Style, right.Style) &&
                    left.Title == right.Title;
            }

            /// <summary>
            /// Compares whether time is used and the start and end of the working day.
            /// </summary>
            public static bool AreEquivalent(TimeConfiguration left, TimeConfiguration right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.UseTime == right.UseTime &&
                    left.WorkDayEnd == right.WorkDayEnd &&
                    left.WorkDayStart == right.WorkDayStart;
            }

            /// <summary>
            /// Metadata, theme details, the dependency module flag, the first-week rule, milestone
            /// placement and dependency scheduling settings are not compared. Documents differing
            /// only there count as equivalent, so a new member must be added here to affect the
            /// result.
            /// </summary>
            public static bool AreEquivalent(TimelineDocument left, TimelineDocument right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.CultureInfoName == right.CultureInfoName &&
                    left.Effect == right.Effect &&
                    left.FilePath == right.FilePath &&
                    left.ImportType == right.ImportType &&
                    left.IsNew == right.IsNew &&
                    left.LastUsedTemplateId == right.LastUsedTemplateId &&
                    AreEquivalent(left.Milestones, right.Milestones) &&
                    AreEquivalent(left.ScaleV2, right.ScaleV2) &&
                    AreEquivalent(left.Settings, right.Settings) &&
                    AreEquivalent(left.Style, right.Style) &&
                    AreEquivalent(left.SwimlanesV2, right.SwimlanesV2) &&
                    AreEquivalent(left.Tasks, right.Tasks) &&
                    AreEquivalent(left.TimeConfiguration, right.TimeConfiguration) &&
                    AreEquivalent(left.Version, right.Version) &&
                    AreEquivalent(left.Dependencies.Dependencies, right.Dependencies.Dependencies) &&
                    left.PlannedModuleEnabled == right.PlannedModuleEnabled;
            }

            /// <summary>
            /// Compares the saved edition and both version values.
            /// </summary>
            public static bool AreEquivalent(VersionInformation left, VersionInformation right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.LastSavedEdition == right.LastSavedEdition &&
                    left.OriginalAssemblyVersion == right.OriginalAssemblyVersion &&
                    left.Version == right.Version;
            }

            /// <summary>
            /// Compares the custom flag and the ratio.
            /// </summary>
            public static bool AreEquivalent(VisualOffset left, VisualOffset right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.IsCustom == right.IsCustom &&
                    left.Ratio == right.Ratio;
            }

            /// <summary>
            /// Compares the direction flag and the payload options with ==.
            /// </summary>
            public static bool AreEquivalent(ImpaOptions left, ImpaOptions right)
            {
                var leftIsNull = left == null;
                var rightIsNull = right == null;

                if (leftIsNull && rightIsNull) { return true; }
                if (leftIsNull || rightIsNull) { return false; }

                return
                    left.LeftToRight == right.LeftToRight &&
                    left.PayloadOptions == right.PayloadOptions;
            }
        }
    }
}
