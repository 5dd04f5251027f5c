/*
 * Keeps milestones attached to tasks consistent with the task dates. This covers classic
 * milestones linked by RelatedTaskId and milestones held in a swimlane task's AttachedMilestones.
 * When a milestone's date falls outside its task's inclusive start–end range, the code looks for
 * another task covering that date: one in the same group for classic tasks, or one on the same row
 * for swimlane tasks. If none is found, the milestone is detached, and a detached swimlane
 * milestone becomes a free swimlane milestone on the task's row. CheckSwimlanesForMilestoneOnTask
 * works the other way, attaching free swimlane milestones to tasks whose range covers their date.
 */
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using System;
using System.Linq;

namespace LORBEREL.Common
{
	public static class MilestoneOnTaskManager
	{
		public static void UpdateMilestonesOnTask(TimelineDocument document)
		{
			UpdateSwimlaneAttachedMilestonesOnTask(document);
			UpdateClassicMilestonesOnTask(document);
		}

		public static bool CheckSwimlanesForMilestoneOnTask(TimelineDocument document)
		{
			var result = false;
			// Only rows that hold milestones and are not single-item rows are searched.
			var swimlaneCells = document.SwimlanesV2.SelectMany(a => a.Activities).SelectMany(a => a.Rows).Where(a => a.Milestones.Any() && !a.IsSingleItemRow);
			foreach (var swimlaneCell in swimlaneCells)
			{
				// Iterates a copy because RemoveMilestone changes the collection being looped
				// over.
				foreach (var milestone in swimlaneCell.Milestones.ToList())
				{
					// The first task whose range contains the date wins, with both ends inclusive:
					// a task running from day 1 to day 5 takes a milestone on day 5.
					var taskWithSameDateRangeOfMilestone = swimlaneCell.Tasks.FirstOrDefault(a => a.TaskDefinition.StartDate <= milestone.DateTime && a.TaskDefinition.EndDate >= milestone.DateTime);
					if (taskWithSameDateRangeOfMilestone != null)
					{
						AttachSwimlaneMilestoneOnTask(milestone, taskWithSameDateRangeOfMilestone, document);
						swimlaneCell.RemoveMilestone(milestone);
						result = true;
					}
				}
			}

			// Every row's multiple-items status is refreshed afterwards, whether or not anything
			// moved.
			foreach (var row in document.SwimlanesV2.SelectMany(a => a.Activities).SelectMany(a => a.Rows))
			{
				row.UpdateMultipleItemsRowStatus();
			}

			return result;
		}

		private static void UpdateClassicMilestonesOnTask(TimelineDocument document)
		{
			// Guid.Empty marks a classic milestone as not attached.
			var classicMilestonesOnTask = document.Milestones.Where(m => m.RelatedTaskId != Guid.Empty);

			foreach (var milestone in classicMilestonesOnTask)
			{
				var relatedTask = document.GetTaskById(milestone.RelatedTaskId);
				if (relatedTask != null)
				{
					AddOrRemoveMilestoneOnTaskIfNecessary(milestone, relatedTask, document);
				}
				else
				{
					// A task id that no longer resolves leaves the milestone detached.
					DetachMilestone(milestone);
				}
			}
		}

		private static void AddOrRemoveMilestoneOnTaskIfNecessary(Milestone milestone, Task relatedTask, TimelineDocument doc)
		{
			if (relatedTask.StartDate > milestone.Date || relatedTask.EndDate < milestone.Date)
			{
				bool isAttachedOnTaskInOtherSubmatrix = TryToAttachOnNewRelatedTaskIfExists(milestone, relatedTask, doc);

				if (!isAttachedOnTaskInOtherSubmatrix)
				{
					DetachMilestone(milestone);
				}
			}
		}

		private static bool TryToAttachOnNewRelatedTaskIfExists(Milestone m, Task relatedTask, TimelineDocument doc)
		{
			if (relatedTask.GroupName != null)
			{
				// Only tasks with the same GroupName, other than the current task, are candidates;
				// a null GroupName means no move is tried.
				var tasksWithSameGroupNameExcludedRelatedTask = doc.Tasks.Where(a => a.GroupName == relatedTask.GroupName && a.Id != relatedTask.Id).ToList();
				var newRelatedTask = tasksWithSameGroupNameExcludedRelatedTask.FirstOrDefault(a => a.StartDate <= m.Date && a.EndDate >= m.Date);

				if (newRelatedTask != null)
				{
					AttachMilestone(m, newRelatedTask.Id);
					return true;
				}
			}

			return false;
		}

		private static void DetachMilestone(Milestone m)
		{
			m.Style.PositionOnTask = MilestoneOnTaskPosition.None;
			m.RelatedTaskId = Guid.Empty;
		}

		private static void AttachMilestone(Milestone m, Guid newRelatedTaskId)
		{
			m.RelatedTaskId = newRelatedTaskId;
		}

		private static void UpdateSwimlaneAttachedMilestonesOnTask(TimelineDocument document)
		{
			// Collected into a list first because the attaching and detaching below change
			// AttachedMilestones during the loop.
			var attachedMilestoneOnTasksCount = document.GetAllSwimlanesTasks().Where(t => t.AttachedMilestones.Count > 0).SelectMany(a => a.AttachedMilestones).ToList();

			foreach (var milestone in attachedMilestoneOnTasksCount)
			{
				var swimlaneTask = document.GetSwimlaneTaskById(milestone.RelatedTaskId);
				// A milestone whose task id does not resolve is left untouched.
				if (swimlaneTask != null)
				{
					AddOrRemoveMilestoneOnTaskIfNecessary(milestone, swimlaneTask, document);
				}
			}
		}

		private static bool TryToAttachOnNewRelatedTaskIfExists(Milestone m, SwimlaneTask relatedTask, TimelineDocument doc)
		{
			var swimlaneTaskWithParentInfo = doc.GetSwimlaneTaskWithParentInfo(relatedTask.Id);
			// A second task must exist on the row before another one can take the milestone.
			if (swimlaneTaskWithParentInfo.Row.Tasks.Count > 1)
			{
				var otherTasksOnRow = swimlaneTaskWithParentInfo.Row.Tasks.Where(a => a.Id != relatedTask.Id);
				var newRelatedTask = otherTasksOnRow.FirstOrDefault(a => a.TaskDefinition.StartDate <= m.Date && a.TaskDefinition.EndDate >= m.Date);

				if (newRelatedTask != null)
				{
					// The milestone leaves the old task before joining the new one, so it sits on
					// one task at a time.
					relatedTask.DetachMilestone(m.Id);
					newRelatedTask.AttachMilestone(m);
					return true;
				}
			}
			return false;
		}

		public static void AddOrRemoveMilestoneOnTaskIfNecessary(Milestone milestone, SwimlaneTask relatedTask, TimelineDocument doc)
		{
			if (relatedTask.TaskDefinition.StartDate > milestone.Date || relatedTask.TaskDefinition.EndDate < milestone.Date)
			{
				bool isAttachedOnTaskInOtherSubmatrix = TryToAttachOnNewRelatedTaskIfExists(milestone, relatedTask, doc);

				if (!isAttachedOnTaskInOtherSubmatrix)
				{
					relatedTask.DetachMilestone(milestone.Id);
					// The milestone is detached first, then re-added as a swimlane milestone on
					// the row holding the old task; if no row holds that task, nothing is added.
					ConvertMilestoneToSwimlaneMilestone(milestone, relatedTask, doc);
				}
			}
		}

		private static void ConvertMilestoneToSwimlaneMilestone(Milestone milestone, SwimlaneTask relatedTask, TimelineDocument doc)
		{
			var swimlaneV2 = doc.GetParentSwimlaneByTaskId(relatedTask.Id);
			var itemsTransformations = new ItemTransformations();
			var swimlaneMilestone = itemsTransformations.MilestoneToSwimlaneMilestone(milestone, swimlaneV2.Style.DefaultSwimlaneMilestoneStyle);
			var row = swimlaneV2.Activities.SelectMany(a => a.Rows).FirstOrDefault(sw => sw.Tasks.Any(t => t.Id == relatedTask.Id));
			row?.Add(swimlaneMilestone);
		}

		private static void AttachSwimlaneMilestoneOnTask(SwimlaneMilestone milestone, SwimlaneTask relatedTask, TimelineDocument doc)
		{
			var itemsTransformations = new ItemTransformations();
			var milestoneToBeAdded = itemsTransformations.SwimlaneMilestoneToMilestone(milestone, doc.Style.DefaultMilestoneStyle);
			// A milestone with a pole gets the static on-task position, and one without a pole
			// gets the dynamic position.
			milestoneToBeAdded.Style.PositionOnTask = milestoneToBeAdded.HasPole ? MilestoneOnTaskPosition.StaticOnTask : MilestoneOnTaskPosition.DynamicOnTask;
			relatedTask.AttachMilestone(milestoneToBeAdded);
		}
	}
}
