using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class GradientColorBrush : Brush, IEquatable<GradientColorBrush>
    {
        /// <summary>
        /// Gradient type.
        /// </summary>
        public GradientType GradientType { get; set; }

        /// <summary>
        /// List of colors along with the position of each color.
        /// </summary>
        public List<GradientStopPoint> GradientStops { get; set; }

        /// <summary>
        /// TRUE if the bar should be rotated with the shape. 
        /// </summary>
        public bool RotateWithShape { get; set; }

        /// <summary>
        /// Compares parameter with obj
        /// </summary>
        /// <param name="other"></param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public bool Equals(GradientColorBrush other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            bool stopsAreEqual = GradientStops == null || other.GradientStops == null
                ? GradientStops == other.GradientStops
                : GradientStops.SequenceEqual(other.GradientStops);

            return Equals(GradientType, other.GradientType)
                   && RotateWithShape == other.RotateWithShape
                   && stopsAreEqual;
        }
    }
}
