/*
 * Serializable set of brushes, a border line style, option flags and a visibility switch that
 * together say how deviated items and their baseline and variance parts are drawn.
 */
using System;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    [Serializable]
    public class DeviatedItemsStyle
    {
        public PvADeviatedItemsStyleOptions StyleOptions { get; set; }
        public SolidColorBrush TitleForeground { get; set; }

        public SolidColorBrush ActualShapesBackground { get; set; }

        public LineStyle ActualShapesBorderStyle { get; set; }

        public SolidColorBrush BaselineShapesBackground { get; set; }

        public SolidColorBrush VarianceForeground { get; set; }

        public bool IsVisible { get; set; }
    }
}
