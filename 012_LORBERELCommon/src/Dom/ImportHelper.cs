using LORBEREL.Common;
using OfficeTIMELINE;
using System.Linq;

namespace LORBEREL.Common.Dom
{
    public class ImportHelper
    {
        public void ApplyConstraintsOnImportForDateAndTime(TimelineDocument timelineDocument)
        {
            if(!timelineDocument.IsImported)
            {
                return;
            }

            timelineDocument.TimeConfiguration.UseTime = false;

            CheckDateFormatConstraints(timelineDocument);
            CheckTaskDurationFormatConstraints(timelineDocument);
        }

        private void CheckDateFormatConstraints(TimelineDocument timelineDocument)
        {
            var useEuropeanDateFormat = OfficeTIMELINE.BrabetroUserSettings.GetUseEuropeanDateFormat();

            CheckConstraintsOnTimeVisibility(timelineDocument.Style.DefaultTaskStyle.DateFormat, useEuropeanDateFormat);
            CheckConstraintsOnTimeVisibility(timelineDocument.Style.DefaultMilestoneStyle.DateFormat, useEuropeanDateFormat);
            CheckConstraintsOnTimeVisibility(timelineDocument.Style.DefaultMotStyle.DateFormat, useEuropeanDateFormat);

            CheckConstraintsOnVisibilityForSwimlaneDefaultStyles(timelineDocument.Style.DefaultSwimlaneV2Style, useEuropeanDateFormat);

            foreach (var style in timelineDocument.Style.AdditionalSwimlaneV2Styles)
            {
                CheckConstraintsOnVisibilityForSwimlaneDefaultStyles(style, useEuropeanDateFormat);
            }

            timelineDocument.Tasks.ForEach(a => CheckConstraintsOnTimeVisibility(a.Style.DateFormat, useEuropeanDateFormat));
            timelineDocument.Milestones.ForEach(a => CheckConstraintsOnTimeVisibility(a.Style.DateFormat, useEuropeanDateFormat));

            foreach (var swimlane in timelineDocument.SwimlanesV2)
            {
                CheckConstraintsOnVisibilityForSwimlaneDefaultStyles(swimlane.Style, useEuropeanDateFormat);

                var swimlaneTasks = timelineDocument.GetAllSwimlaneTasksFromSwimlane(swimlane);
                foreach (var swimlaneTask in swimlaneTasks)
                {
                    CheckConstraintsOnTimeVisibility(swimlaneTask.TaskDefinition.Style.DateFormat, useEuropeanDateFormat);

                    var attachedMilestones = swimlaneTask.AttachedMilestones;
                    foreach (var swimlaneTaskMilestone in attachedMilestones)
                    {
                        CheckConstraintsOnTimeVisibility(swimlaneTaskMilestone.Style.DateFormat, useEuropeanDateFormat);
                    }
                }

                var swimlaneMilestones = timelineDocument.GetAllSwimlaneMilestonesFromSwimlane(swimlane);
                swimlaneMilestones.ForEach(a => CheckConstraintsOnTimeVisibility(a.Style.DateFormat, useEuropeanDateFormat));
            }
        }

        private void CheckConstraintsOnVisibilityForSwimlaneDefaultStyles(SwimlaneV2Style swStyle, bool useEuropeanDateFormat)
        {
            CheckConstraintsOnTimeVisibility(swStyle.DefaultSwimlaneTaskStyle.DateFormat, useEuropeanDateFormat);
            CheckConstraintsOnTimeVisibility(swStyle.DefaultSwimlaneMilestoneStyle.DateFormat, useEuropeanDateFormat);
            CheckConstraintsOnTimeVisibility(swStyle.DefaultSwimlaneMotStyle.DateFormat, useEuropeanDateFormat);
        }

        /// <summary>
        /// In timelines created in Timeline 2013, date&time or only time items are possible. In Timeline 2016 this is not anymore possible.
        /// Which means that the date upon import is going to be '01/01/0001' -because we need to enter a date- and the TIME will be dispayed.
        /// This is wrong also because we do not support time anymore so it will not be updated when re-opened in Timeline/Converted to POT.
        /// Therefore, whenever time=visible we need to set the date to visible to dispaly the date as well , set the format to regional one and time=not visible.
        /// </summary>
        private void CheckConstraintsOnTimeVisibility(BrabetroDateFormat dateFormat, 
            bool useEuropeanDateFormat)
        {
            if (dateFormat.TimeIsVisible)
            {
                dateFormat.FormatString = useEuropeanDateFormat ? "d/M/yyyy" : "M/d/yyyy";
                dateFormat.Separator = '/';
                dateFormat.DateIsVisible = true;
                dateFormat.TimeIsVisible = false;
                return;
            }

            if (!dateFormat.DateIsVisible)
            {
                if (dateFormat.LastKnownVisibilityState == null)
                {
                    dateFormat.LastKnownVisibilityState = new DatePartsVisibilityState();
                }

                dateFormat.LastKnownVisibilityState.DatePartIsVisible = true;
                dateFormat.LastKnownVisibilityState.TimePartIsVisible = false;
            }
        }

        /// <summary>
        ///  In timelines created in Timeline 2013, duration format can be expressed in hours (h)/ minutes (m). From TL2016 onwards, only days (d) and empty are supported.
        ///  In the validation step thigs are going to be harder (if/then cases) so we apply this constraint upfront upon import.
        /// </summary>
        private void CheckTaskDurationFormatConstraints(TimelineDocument timelineDocument)
        {
            if (IsDurationFormatInHoursOrMinutes(timelineDocument.Style.DefaultTaskStyle.DurationFormat))
            {
                timelineDocument.Style.DefaultTaskStyle.DurationFormat = TaskDurationFormat.days;
            }

            var faultyTimelineDocumentTasks = timelineDocument.Tasks.Where(t1 => IsDurationFormatInHoursOrMinutes(t1.Style.DurationFormat));
            foreach (var aTask in faultyTimelineDocumentTasks)
            {
                aTask.Style.DurationFormat = TaskDurationFormat.days;
            }

            foreach (var swimlane in timelineDocument.SwimlanesV2)
            {
                var faultySwimlaneTasks =
                    timelineDocument.GetAllSwimlaneTasksFromSwimlane(swimlane).Where(a => IsDurationFormatInHoursOrMinutes(a.TaskDefinition.Style.DurationFormat));
                foreach (var swimlaneTask in faultySwimlaneTasks)
                {
                    swimlaneTask.TaskDefinition.Style.DurationFormat = TaskDurationFormat.days;
                }

                if (IsDurationFormatInHoursOrMinutes(swimlane.Style.DefaultSwimlaneTaskStyle.DurationFormat))
                {
                    swimlane.Style.DefaultSwimlaneTaskStyle.DurationFormat = TaskDurationFormat.days;
                }
            }

            if (IsDurationFormatInHoursOrMinutes(timelineDocument.Style.DefaultSwimlaneV2Style.DefaultSwimlaneTaskStyle.DurationFormat))
            {
                timelineDocument.Style.DefaultSwimlaneV2Style.DefaultSwimlaneTaskStyle.DurationFormat = TaskDurationFormat.days;
            }

            foreach (var style in timelineDocument.Style.AdditionalSwimlaneV2Styles.Where(a => IsDurationFormatInHoursOrMinutes(a.DefaultSwimlaneTaskStyle.DurationFormat)))
            {
                style.DefaultSwimlaneTaskStyle.DurationFormat = TaskDurationFormat.days;
            }
        }

        private static bool IsDurationFormatInHoursOrMinutes(TaskDurationFormat durationFormat)
        {
            return durationFormat == TaskDurationFormat.h ||
                   durationFormat == TaskDurationFormat.hours ||
                   durationFormat == TaskDurationFormat.hours ||
                   durationFormat == TaskDurationFormat.mins ||
                   durationFormat == TaskDurationFormat.mins ||
                   durationFormat == TaskDurationFormat.m ||
                   durationFormat == TaskDurationFormat.minutes;
        }
    }
}
