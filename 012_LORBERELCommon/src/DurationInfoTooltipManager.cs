/*
 * Builds the tooltip text that tells which weekdays a task duration counts, from a WorkingDays
 * flag set. The main method answers the Standard value directly. Otherwise it asks
 * GetSelectedWorkingDays for the set day flags in ascending value order, then uses
 * SelectionSkipsSomeDays to choose between listing every day, naming one day, or writing a first -
 * last range.
 */
using System;
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
    public class DurationInfoTooltipManager
    {
        private const string TheFirstPartOfTheTooltip = "Task duration is based on the working days, ";
        private const string TheLastPartOfTheTooltip = "configured for this timeline.";

        public static string GetDurationInfoTooltipBasedOnWorkingDays(WorkingDays weekWorkingDays)
        {
            string generatedTooltip = TheFirstPartOfTheTooltip;
            // This is compared with ==, so only the exact Standard value gets this fixed Monday -
            // Friday text, and its bits are not examined.
            if (weekWorkingDays == WorkingDays.Standard)
            {
                generatedTooltip = string.Format("{0} {1} - {2}, {3}",generatedTooltip, 
                                                 WorkingDays.Monday, WorkingDays.Friday,TheLastPartOfTheTooltip);
                return generatedTooltip;
            }
            List<WorkingDays> selectedWorkingDays = GetSelectedWorkingDays(weekWorkingDays);
            // When there is a gap, every day is listed, since a first - last range would also name
            // the unset days in between.
            if (SelectionSkipsSomeDays(selectedWorkingDays))
            {
                foreach (var day in selectedWorkingDays)
                {
                    generatedTooltip = string.Format("{0} {1},",generatedTooltip, day);
                }
                generatedTooltip += " configured for this timeline.";
            }
            else if (selectedWorkingDays.Count == 1)
            {
                generatedTooltip = string.Format("{0} {1}, {2}", generatedTooltip, selectedWorkingDays[0], TheLastPartOfTheTooltip);
            }
            else
            {
                // Contiguous selection of two or more days. An empty selection, with no day flag
                // set, also lands here, and indexing element zero then throws
                // ArgumentOutOfRangeException.
                generatedTooltip = string.Format("{0} {1} - {2},  {3}",
                                                 generatedTooltip, selectedWorkingDays[0],
                                                 selectedWorkingDays[selectedWorkingDays.Count - 1],
                                                 TheLastPartOfTheTooltip);
            }
            return generatedTooltip;
        }

        public static List<WorkingDays> GetSelectedWorkingDays(WorkingDays weekWorkingDays)
        {
            var selectedWorkingDays = new List<WorkingDays>();
            // Enum.GetValues yields members in ascending value order, which sets the list order.
            // Skipping None, Standard and All leaves only the individual day members to test with
            // HasFlag.
            foreach (WorkingDays value in Enum.GetValues(typeof(WorkingDays)))
            {
                switch (value)
                {
                    case WorkingDays.None:
                        continue;
                    case WorkingDays.Standard:
                        continue;
                    case WorkingDays.All:
                        continue;
                }
                if (weekWorkingDays.HasFlag(value))
                {
                    selectedWorkingDays.Add(value);
                }
            }
            return selectedWorkingDays;
        }

        public static bool SelectionSkipsSomeDays(List<WorkingDays> selectedWorkingDays)
        {
            bool selectionSkipsSomeDays = false;
            for (int index = 0; index < selectedWorkingDays.Count - 1; index++)
            {
                // Two neighbours count as adjacent only when the later value is at most twice the
                // earlier. Values 1 and 4 give 4 > 2, so a day is skipped, while 1 and 2 are
                // adjacent. Lists of zero or one element never enter the loop and return false.
                if ((int) selectedWorkingDays[index + 1] > 2 * ((int) selectedWorkingDays[index]))
                {
                    selectionSkipsSomeDays = true;
                    break;
                }
            }
            return selectionSkipsSomeDays;
        }
    }
}
