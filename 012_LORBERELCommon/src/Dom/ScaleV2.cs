/*
 * Serializable scale settings for a timeline: date range, working days, fiscal year, today-marker
 * text and timeband scales. Automatic scale type is on by default.
 */
using System;
using Brabetro.Extensions.System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class ScaleV2
    {
        /// <summary>
        /// WorkingDays and TimebandScales are left null here.
        /// </summary>
        public ScaleV2()
        {
            AutoScaleType = true;
            FiscalYear = new FiscalYear();
        }
        
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool AutoDateRange { get; set; }
        public WorkingDays WorkingDays { get; set; }
        public FiscalYear FiscalYear { get; set; }
        public string TodayMarkerText { get; set; }
        public bool AutoScaleType { get; set; }
        public TimebandScales TimebandScales { get; set; }
    }
}
