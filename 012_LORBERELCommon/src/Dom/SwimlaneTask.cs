/*
 * Wraps a Task definition for display in a swimlane and exposes its data through many interfaces.
 * It reads and writes through TaskDefinition, so the wrapper keeps no copy of titles, styles or
 * dates. It also owns the milestones attached to the task. Each attached milestone must fall
 * inside the task's dates, points back to the task by RelatedTaskId and shares the task's timeband
 * side. The milestones are renumbered after every attach or detach, so their indices follow the
 * task's Index in date order.
 */
using LORBEREL.Common.Dom.Styles;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Title = {Title}")]
    public class SwimlaneTask : ICustomizableTitle, ICustomizableTimelineElement, IPositionableTitle, ICustomizableDate, ICustomizableTaskShape, ICustomizableDuration, IFormattableDuration, IPositionableDuration, IHidableDuration, ICustomizablePercentageCompleted, IPositionablePercentageCompleted, IIndexableItem, IImportableTimelineElement,IDependencyElement, ICustomizableVarianceText,IPositionableVarianceText
    {
        /// <summary>
        /// Private so attachments change only through AttachMilestone and DetachMilestone, which
        /// keep the indices in order; JsonProperty still serializes the list.
        /// </summary>
        [JsonProperty]
        private List<Milestone> _attachedMilestones = new List<Milestone>();

        public Task TaskDefinition { get; set; }

        [IgnoreDataMember]
        public IReadOnlyList<Milestone> AttachedMilestones => _attachedMilestones.AsReadOnly();
        /// <summary>
        /// Keeps only visible milestones with a non-blank title and returns a new read-only list on
        /// each read.
        /// </summary>
        [IgnoreDataMember]
        public IReadOnlyList<Milestone> RenderableAttachedMilestones => _attachedMilestones.Where(i => i.Style.IsVisible
        && !string.IsNullOrWhiteSpace(i.Title)).ToList().AsReadOnly();

        public void AttachMilestone(Milestone m)
        {
            if (IsMotDateValid(m.Date))
            {
                _attachedMilestones.Add(m);
                // Links the milestone to this task through Id, which is the TaskDefinition's Id.
                m.RelatedTaskId = Id;
                m.Style.IsBelowTimeband = TaskDefinition.Style.IsBelowTimeband;
                CorrectAttachedMilestonesIndices();
            }
            else
            {
                // A milestone outside the interval is never added, so the list stays unchanged
                // when this throws.
                throw new InvalidOperationException($"Milestone date {m.Date} is outside the task interval");
            }
        }

        /// <summary>
        /// An unknown id leaves the list as it is; the renumbering below still runs and simply
        /// rewrites the same indices.
        /// </summary>
        public void DetachMilestone(Guid id)
        {
            Milestone m = _attachedMilestones.FirstOrDefault(x => x.Id == id);
            if (m != null)
            {
                _attachedMilestones.Remove(m);
                m.RelatedTaskId = Guid.Empty;
            }

            CorrectAttachedMilestonesIndices();
        }

        /// <summary>
        /// Both bounds are inclusive, so a milestone on the task's start or end date is accepted;
        /// TaskDefinition must be set before calling.
        /// </summary>
        public bool IsMotDateValid(DateTime milestoneDate)
        {
            return this.TaskDefinition.StartDate <= milestoneDate && milestoneDate <= this.TaskDefinition.EndDate;
        }
        /// <summary>
        /// Sorts the attached milestones by date and renumbers their indices
        /// consecutively, starting right after the index of the task
        /// </summary>
        private void CorrectAttachedMilestonesIndices()
        {
            // List.Sort is not stable, so milestones that share a date may swap their relative
            // order on each renumbering.
            _attachedMilestones.Sort((i, j) =>
            {
                return i.Date.CompareTo(j.Date);
            });

            for (int index = 0; index < _attachedMilestones.Count; index++)
            {
                // Example: with the task at Index 5 and three milestones, the milestones get 6, 7
                // and 8 in date order.
                _attachedMilestones[index].Index = this.TaskDefinition.Index + index + 1;
            }
        }
        /// <summary>
        /// Id, Title and Index forward to TaskDefinition, so setting them changes the wrapped task
        /// directly; IgnoreDataMember keeps them out of this object's serialized members.
        /// </summary>
        [IgnoreDataMember]
        public Guid Id { get => this.TaskDefinition.Id; set => this.TaskDefinition.Id = value; }
        [IgnoreDataMember]
        public string Title { get => this.TaskDefinition.Title; set => this.TaskDefinition.Title = value; }
        [IgnoreDataMember]
        public int Index { get => this.TaskDefinition.Index; set => this.TaskDefinition.Index = value; }
        /// <summary>
        /// These explicit interface members expose the task's separate title, date and duration
        /// text styles without adding public members.
        /// </summary>
        [IgnoreDataMember]
        TextStyle ICustomizableTitle.Style => this.TaskDefinition.Style.TitleStyle;
        [IgnoreDataMember]
        TextStyle ICustomizableDate.Style => this.TaskDefinition.Style.DateStyle;
        [IgnoreDataMember]
        TextStyle ICustomizableDuration.DurationStyle => this.TaskDefinition.Style.DurationStyle;

        [IgnoreDataMember]
        public TextStyle PercentageCompletedStyle => this.TaskDefinition.Style.PercentageCompleteStyle;
        /// <summary>
        /// Each shape member casts TaskDefinition to the same interface, so color, shape,
        /// thickness, spacing and border come straight from the task's own implementation.
        /// </summary>
        Color ICustomizableTaskShape.Color => ((ICustomizableTaskShape)this.TaskDefinition).Color;
        TaskShapes ICustomizableTaskShape.Shape => ((ICustomizableTaskShape)this.TaskDefinition).Shape;
        TaskShapeThickness ICustomizableTaskShape.Thickness => ((ICustomizableTaskShape)this.TaskDefinition).Thickness;
        int ICustomizableTaskShape.Spacing => ((ICustomizableTaskShape)this.TaskDefinition).Spacing;
        Color ICustomizableTaskShape.BorderColor => ((ICustomizableTaskShape)this.TaskDefinition).BorderColor;
        ShapeBorderLineThickness ICustomizableTaskShape.BorderThickness => ((ICustomizableTaskShape)this.TaskDefinition).BorderThickness;
        [IgnoreDataMember]
        TaskElementPositions IPositionableTitle.Position => ((IPositionableTitle)this.TaskDefinition).Position;
        TaskDurationFormat IFormattableDuration.Format => ((IFormattableDuration)this.TaskDefinition).Format;
        [IgnoreDataMember]
        TaskElementPositions IPositionableDuration.Position => ((IPositionableDuration)this.TaskDefinition).Position;
        [IgnoreDataMember]
        bool IHidableDuration.IsVisible => ((IHidableDuration)this.TaskDefinition).IsVisible;
        [IgnoreDataMember]
        TaskElementPositions IPositionablePercentageCompleted.Position => ((IPositionablePercentageCompleted)this.TaskDefinition).Position;
        [IgnoreDataMember]
        double? IImportableTimelineElement.PercentageComplete => ((IImportableTimelineElement)this.TaskDefinition).PercentageComplete;
        [IgnoreDataMember]
        string IImportableTimelineElement.ImportId { get => this.TaskDefinition.ImportId; set => this.TaskDefinition.ImportId = value; }
        [IgnoreDataMember]
        string IImportableTimelineElement.Note { get => this.TaskDefinition.Note; set => this.TaskDefinition.Note = value; }
        [IgnoreDataMember]
        TextStyle ICustomizableVarianceText.Style => this.TaskDefinition.Style.VarianceStyle.TextStyle;
        [IgnoreDataMember]
        TaskElementPositions IPositionableVarianceText.Position => this.TaskDefinition.Style.VariancePosition;
    }
}
