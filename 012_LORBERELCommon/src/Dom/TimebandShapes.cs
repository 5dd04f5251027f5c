using System.ComponentModel;
using System;

namespace LORBEREL.Common.Dom
{
    public enum TimebandShapes
    {

        [Description( "Rectangle" )]
        RectangleTimeband,                                //Old "Square" value (with the border), this value is kept so it stays compatible with the old timelines.
        [Obsolete("Rectangle Phases is no more used with T&T 8.0. Production timelines will be reset to RectangleTimeband if contain RectanglePhases")]
        [Description("Rectangle Phases")]
        RectangleTimebandPhases,              //Old "White Square" value (without border), this value is kept so it stays compatible with the old timelines.
        [Description("Snip Diagonal Corner Rectangle")]
        ModernTimeband,
        [Description("Rounded Rectangle")]
        RoundedCornerRectangleTimeband,
        [Description("Ellipse")]
        EllipseTimeband,
        [Description("Round Diagonal Corner Rectangle")]
        LeafTimeband
    }
}
