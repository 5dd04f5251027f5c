/*
 * Supplies fixed sizes for the second swimlane layout as get-only properties that return
 * constants. Every instance gives the same numbers, and none can be overridden.
 */
namespace LORBEREL.Common
{
    public class SwimlanesV2LayoutParameters
    {
        public int SwimlaneHeaderDefaultWidth
        {
            get { return 76; }
        }

        public int SwimlaneHeaderMinWidth
        {
            get { return 19; }
        }

        public int SwimlaneHeaderRightMargin
        {
            get { return 10; }
        }

        public int SwimlaneItemsPanelMargin
        {
            get { return 3; }
        }

        public int SwimlaneItemInternalSpacing
        {
            get { return 5; }
        }

        public int SwimlaneLeftMargin
        {
            get { return 5; }
        }

        public int SwimlaneMinHeight
        {
            get { return 32; }
        }

        /// <summary>
        /// Activity headers use the same numbers as swimlane headers: a 76 default width, a 19
        /// minimum width and a 32 minimum row height.
        /// </summary>
        public int SwimlaneActivityHeaderDefaultWidth
        {
            get { return 76; }
        }

        public int SwimlaneActivityHeaderMinWidth
        {
            get { return 19; }
        }

        public int SwimlaneActivityItemsPanelMargin
        {
            get { return 3; }
        }

        public int SwimlaneActivityMinHeight
        {
            get { return 32; }
        }

        public int SwimlaneActivityHeaderTextLeftMargin
        {
            get { return 5; }
        }

        public int SwimlaneActivityHeaderTextRightMargin
        {
            get { return 5; }
        }
    }
}
