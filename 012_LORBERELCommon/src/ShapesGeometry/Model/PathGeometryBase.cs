/*
 * Base for path shapes: subclasses set StartPoint and fill Commands in their constructors, and
 * serializers start at StartPoint, walk Commands in order and rotate by RotationDeg about the
 * centre.
 */
using System.Collections.Generic;

namespace LORBEREL.Common.ShapesGeometry.Model
{
    public abstract class PathGeometryBase : ShapeGeometryBase
    {
        public List<PathCommand> Commands { get; private set; }
        public Point StartPoint { get; protected set; }
        public int RotationDeg { get; protected set; }

        protected PathGeometryBase(double width, double height) : base(width, height)
        {
           Commands = new List<PathCommand>();
        }
    }
}
