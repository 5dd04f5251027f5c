using System;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// this is used to describe Timeline panels paddings
    ///  SBST = spacing between swimlane title and tasks
    ///  AT = above timeband
    ///  BT = below timeband
    ///  ABST = above between swimlane title and tasks
    ///  BBST = below between swimlane title and tasks
    /// </summary>
    [Serializable]
    public class PanelsSpacingDefinition
    {
        public int SpacingAboveTimeband { get; set; }
        public int SpacingBelowTimeband { get; set; }
        public int SpacingAboveBetweenSwimlanesAndTasks { get; set; }
        public int SpacingBelowBetweenSwimlanesAndTasks { get; set; }

        [IgnoreDataMember]
        public int SAT => SpacingAboveTimeband;
        [IgnoreDataMember]
        public int SBT => SpacingBelowTimeband;
        [IgnoreDataMember]
        public int SABST => SpacingAboveBetweenSwimlanesAndTasks;
        [IgnoreDataMember]
        public int SBBST => SpacingBelowBetweenSwimlanesAndTasks;
    }
}
