/*
 * Serializable holder of one baseline date for a milestone.
 */
using System;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    [Serializable]
    public class BaselineMilestoneData 
    { 
        public DateTime Date { get; set; }
    }
}
