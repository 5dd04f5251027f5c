/*
 * Converts items between the classic task and milestone model and their swimlane forms. Identity,
 * title, dates, progress, note, import id, baseline data and style are copied into fresh objects.
 * Style values the source does not carry, such as timeband placement, connector style, padding and
 * spacing, come from a default style the caller passes in. MilestoneOnTaskManager uses the
 * milestone conversions when it attaches milestones to swimlane tasks or detaches them.
 */
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common
{
	public class ItemTransformations
	{
		/// <summary>
		/// Fields come from the wrapped TaskDefinition except Id, which is taken from the swimlane
		/// task itself; the style starts as a new ExplicitSetableTaskStyle.
		/// </summary>
		public Dom.Task SwimlaneTaskToTask(Dom.SwimlaneTask swimlaneTask, TaskStyle defaultTaskStyle)
		{
			var task = new Dom.Task()
			{
				Id = swimlaneTask.Id,
				Title = swimlaneTask.TaskDefinition.Title,
				StartDate = swimlaneTask.TaskDefinition.StartDate,
				EndDate = swimlaneTask.TaskDefinition.EndDate,
				Style = new ExplicitSetableTaskStyle(),
				Index = swimlaneTask.TaskDefinition.Index,
				PercentageComplete = swimlaneTask.TaskDefinition.PercentageComplete,
				Note = swimlaneTask.TaskDefinition.Note,
				ImportId = swimlaneTask.TaskDefinition.ImportId,
				SmartDurationActivated = swimlaneTask.TaskDefinition.SmartDurationActivated,
			};

			// BaselineData on the definition is read without a null check, so it must be set,
			// unlike in TaskToSwimlaneTask, which checks first.
			task.BaselineData = new BaselineTaskData()
			{
				StartDate = swimlaneTask.TaskDefinition.BaselineData.StartDate,
				EndDate = swimlaneTask.TaskDefinition.BaselineData.EndDate
			};

			var taskStyle = swimlaneTask.TaskDefinition.Style;
			// ApplyStyle runs first and the listed properties are then copied one by one;
			// IsBelowTimeband is taken from the default style, not from the source task.
			task.Style.ApplyStyle(taskStyle);
			task.Style.DateFormat = taskStyle.DateFormat;
			task.Style.WeekNumbering = taskStyle.WeekNumbering;
			task.Style.IsVisible = taskStyle.IsVisible;
			task.Style.DurationFormat = taskStyle.DurationFormat;
			task.Style.Shape = taskStyle.Shape;
			task.Style.IsBelowTimeband = defaultTaskStyle.IsBelowTimeband;

			return task;
		}

		public Milestone SwimlaneMilestoneToMilestone(SwimlaneMilestone swimlaneMilestone, MilestoneStyle defaultMilestoneStyle)
		{
			var milestone = new Milestone()
			{
				Id = swimlaneMilestone.Id,
				Title = swimlaneMilestone.Title,
				Date = swimlaneMilestone.DateTime,
				Style = new MilestoneStyle(),
				Index = swimlaneMilestone.Index,
				PercentageComplete = swimlaneMilestone.PercentageComplete,
				Note = swimlaneMilestone.Note,
				ImportId = swimlaneMilestone.ImportId,
			};

			milestone.BaselineData = new BaselineMilestoneData()
			{
				Date = swimlaneMilestone.BaselineData.Date
			};

			var style = swimlaneMilestone.Style;
			// Each sub-style is applied separately from the source, except the connector style.
			// That one comes from the default, together with padding, spacing and timeband
			// placement.
			milestone.Style.TitleStyle.ApplyStyle(style.TitleStyle);
			milestone.Style.DateStyle.ApplyStyle(style.DateStyle);
			milestone.Style.VarianceStyle.ApplyStyle(style.VarianceStyle);
			milestone.Style.ShapeStyle.ApplyStyle(style.ShapeStyle);
			milestone.Style.ConnectorStyle.ApplyStyle(defaultMilestoneStyle.ConnectorStyle);

			milestone.Style.Shape = style.ShapeType;
			milestone.Style.ShapeSize = style.ShapeSize;
			milestone.Style.DateFormat = style.DateFormat;
			milestone.Style.WeekNumbering = style.WeekNumbering;
			milestone.Style.IsVisible = style.IsVisible;
			milestone.Style.Padding = defaultMilestoneStyle.Padding;
			milestone.Style.Spacing = defaultMilestoneStyle.Spacing;
			milestone.Style.IsBelowTimeband = defaultMilestoneStyle.IsBelowTimeband;
			// Runs last, after Shape and the other style values have been assigned.
			milestone.Style.SetTextHorizontalAlignmentBasedOnShapeType();

			return milestone;
		}

		/// <summary>
		/// DateFormat and WeekNumbering are set on the new definition itself from the source style.
		/// The definition also gets a fresh TaskStyle, which the later steps fill.
		/// </summary>
		public SwimlaneTask TaskToSwimlaneTask(Task task)
		{
			var swimlaneTask = new SwimlaneTask
			{
				TaskDefinition = new Task()
				{
					Id = task.Id,
					Title = task.Title,
					StartDate = task.StartDate,
					EndDate = task.EndDate,
					Style = new TaskStyle(),
					Index = task.Index,
					PercentageComplete = task.PercentageComplete,
					Note = task.Note,
					ImportId = task.ImportId,
					SmartDurationActivated = task.SmartDurationActivated,
					DateFormat = task.Style.DateFormat,
					WeekNumbering = task.Style.WeekNumbering
				}
			};

			// Baseline dates are copied only when the source has baseline data; otherwise the new
			// definition's baseline is left as constructed.
			if (task.BaselineData != null)
				swimlaneTask.TaskDefinition.BaselineData = new BaselineTaskData()
				{
					StartDate = task.BaselineData.StartDate,
					EndDate = task.BaselineData.EndDate
				};

			swimlaneTask.TaskDefinition.Style.ApplyStyle(task.Style);
			swimlaneTask.TaskDefinition.Style.Shape = task.Style.Shape;
			swimlaneTask.TaskDefinition.Style.DurationFormat = task.Style.DurationFormat;
			swimlaneTask.TaskDefinition.Style.IsVisible = task.Style.IsVisible;

			return swimlaneTask;
		}

		public SwimlaneMilestone MilestoneToSwimlaneMilestone(Milestone milestone, SwimlaneMilestoneStyle defaultSwimlaneMilestoneStyle)
		{
			var result = new SwimlaneMilestone()
			{
				Id = milestone.Id,
				Title = milestone.Title,
				DateTime = milestone.Date
			};

			// The nested shape, border, date and title styles are created before ApplyStyle and
			// TransferMilestoneStyle fill them.
			result.Style = new SwimlaneMilestoneStyle()
			{
				ShapeStyle = new ShapeStyle()
				{
					BorderStyle = new LineStyle()
				},
				DateStyle = new TextStyle(),
				TitleStyle = new TextStyle()
			};

			result.Index = milestone.Index;
			result.PercentageComplete = milestone.PercentageComplete;
			result.Note = milestone.Note;
			result.ImportId = milestone.ImportId;

			result.BaselineData = new BaselineMilestoneData()
			{
				Date = milestone.BaselineData.Date
			};

			// Defaults go on first and the milestone's own style is transferred after, so any
			// value the transfer sets wins over the default.
			result.Style.ApplyStyle(defaultSwimlaneMilestoneStyle);
			result.Style.TransferMilestoneStyle(milestone.Style);

			return result;
		}
	}
}
