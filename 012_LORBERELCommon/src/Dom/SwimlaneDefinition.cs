/*
 * Marked obsolete in favour of SwimlaneV2, this swimlane keeps its header text, its style and
 * public task and milestone lists together with an Id and a z-order Index.
 */
using LORBEREL.Common.Dom.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    [Obsolete("Use SwimlaneV2",false)]
    public class SwimlaneDefinition  
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Z-order of the element in the document.
        /// </summary>
        public int Index { get; set; }

        public string HeaderText { get; set; }

        public List<SwimlaneTask> Tasks { get; protected set; } = new List<SwimlaneTask>();

        public List<SwimlaneMilestone> Milestones { get; protected set; } = new List<SwimlaneMilestone>();

        public SwimlaneStyle Style { get; set; }

        [IgnoreDataMember]
        public List<SwimlaneMilestone> RenderableMilestones => Milestones.Where(i => i.Style.IsVisible 
        && !string.IsNullOrWhiteSpace(i.Title)).ToList();

        /// <summary>
        /// Drops hidden or untitled tasks and tasks whose end date comes before their start; a task
        /// ending on its start date still renders. Each read builds a new list.
        /// </summary>
        [IgnoreDataMember]
        public List<SwimlaneTask> RenderableTasks => Tasks.Where(i => 
        i.TaskDefinition.Style.IsVisible && !string.IsNullOrWhiteSpace(i.TaskDefinition.Title) && i.TaskDefinition.EndDate >= i.TaskDefinition.StartDate).ToList();

    }
}
