/*
 * Holds the tasks and milestones placed on one swimlane activity row, and uses Id to mark whether
 * the row carries a single item: Guid.Empty means single. Both Add overloads give the row a fresh
 * Guid once it holds more than one item. The Remove methods leave Id untouched, so callers restore
 * the single-item marker by calling UpdateMultipleItemsRowStatus afterwards.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneActivityRow
    {
        /// <summary>
        /// The lists are private so every change passes through Add and the Remove methods;
        /// JsonProperty still lets Json.NET write and read them.
        /// </summary>
        [JsonProperty]
        private List<SwimlaneTask> _tasks = new List<SwimlaneTask>();
        [JsonProperty]
        private List<SwimlaneMilestone> _milestones = new List<SwimlaneMilestone>();
        public Guid Id { get; set; }

        public bool IsSingleItemRow => Id == Guid.Empty;

        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneTask> Tasks => _tasks.AsReadOnly();

        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneMilestone> Milestones => _milestones.AsReadOnly();

        public void Add(SwimlaneTask task)
        {
            _tasks.Add(task);
            UpdateSingleItemRowStatus();
        }

        public void Add(SwimlaneMilestone milestone)
        {
            _milestones.Add(milestone);
            UpdateSingleItemRowStatus();
        }

        private void UpdateSingleItemRowStatus()
        {
            // Example: a row with one task and an empty Id receives a milestone, the count becomes
            // 2, and a new Guid is assigned; later adds keep that Guid.
            if (ItemsCount() > 1 && IsSingleItemRow) Id = Guid.NewGuid();
        }

        public void UpdateMultipleItemsRowStatus()
        {
            // Only a row left with exactly one item goes back to Guid.Empty; an emptied row keeps
            // its Guid.
            if (ItemsCount() == 1 && !IsSingleItemRow) Id = Guid.Empty;
        }

        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneMilestone> RenderableMilestones => Milestones.Where(i => i.Style.IsVisible 
        && !string.IsNullOrWhiteSpace(i.Title)).ToList();

        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneTask> RenderableTasks => Tasks.Where(i =>
        i.TaskDefinition.Style.IsVisible && !string.IsNullOrWhiteSpace(i.TaskDefinition.Title) && i.TaskDefinition.EndDate >= i.TaskDefinition.StartDate).ToList();

        public bool RemoveTask(SwimlaneTask task)
        {
            return _tasks.Remove(task);
        }
        public bool RemoveMilestone(SwimlaneMilestone milestone)
        {
           return _milestones.Remove(milestone);
        }
        public int ItemsCount()
        {
            return _milestones.Count + _tasks.Count;
        }
    }
}
