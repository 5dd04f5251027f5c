/*
 * Extension methods on TimelineDocument that reorder its items by index, insert or replace
 * metadata entries, and set a default header width for the first activity.
 */
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    public static class TimelineDocumentOperations
    {
        public static void OrderItemsByIndex(this TimelineDocument document)
        {
            // Tasks whose style is below the timeband sort after the others, then by Index;
            // OrderBy is stable, so equal indexes keep their existing order.
            document.Tasks = document.Tasks
                .OrderBy(a => a.Style.IsBelowTimeband==true?1:0)
                .ThenBy(x => x.Index).ToList();
            document.Milestones = document.Milestones.OrderBy(x => x.Index).ToList();

            // Swimlanes not above the timeband go after those that are, so above-timeband lanes
            // come first.
            List<SwimlaneV2> orderedSwimlanes = document.SwimlanesV2
                .OrderBy(a => !a.Style.IsAboveTimeband?1:0)
                .ThenBy(x => x.Index).ToList();

            // Swimlanes are cleared and re-added through the document's own methods rather than by
            // assigning a new list.
            document.ClearSwimlanesV2();
            
            foreach (SwimlaneV2 swimlane in orderedSwimlanes)
            {
                document.AddSwimlaneV2(swimlane);
            }

            foreach (SwimlaneV2 swimlane in document.SwimlanesV2)
            {
                List<SwimlaneActivity> orderedActivities = swimlane.Activities.OrderBy(x => x.Index).ToList();
                swimlane.ClearActivities();
                
                foreach (SwimlaneActivity activity in orderedActivities)
                {
                    swimlane.AddActivity(activity);
                }

                foreach (SwimlaneActivity swimlaneActivity in swimlane.Activities)
                {
                    swimlaneActivity.OrderRowsByItemsIndex();
                }
            }
        }

        /// <summary>
        /// An existing key's value is overwritten, so a duplicate key never reaches Add and never
        /// throws ArgumentException.
        /// </summary>
        public static void AddOrReplaceInMetadata(this TimelineDocument document, string key, string value)
		{
			if(document.Metadata.ContainsKey(key))
			{
				document.Metadata[key] = value;
			}
			else
			{
				document.Metadata.Add(key, value);
			}
		}

        public static void AddDefaultHeaderWidthForTheFirstActivity(this TimelineDocument document)
        {
            document.Style.TimebandReservedLeftAreaStyle.IsSet = true;
            int defaultActivityHeaderWidth = new SwimlanesV2LayoutParameters().SwimlaneActivityHeaderDefaultWidth;
            document.Style.TimebandReservedLeftAreaStyle.ActivityHeaderWidth = defaultActivityHeaderWidth;
            // The margin grows by the width on every call, so calling this twice shifts the left
            // end caps by twice the default width.
            document.Style.TimebandStyle.LeftEndCapsStyle.Margin.Left += defaultActivityHeaderWidth;
        }
    }
}
