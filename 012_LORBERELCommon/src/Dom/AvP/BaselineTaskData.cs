/*
 * Serializable holder of a baseline start and end date for a task.
 */
using System;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    [Serializable]
    public class BaselineTaskData
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
