/*
 * Writes a path shape as an SVG path element: a MoveTo to StartPoint and then each command in
 * order go into one StringBuilder, closed with z and wrapped with a mask reference and an optional
 * rotate transform. Coordinates are rounded to two decimals and written with the invariant
 * culture, so decimals use a dot. The builder is an instance field cleared at the start of each
 * call, so one instance must not serialize two shapes at once.
 */
using System;
using System.Globalization;
using System.Text;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    class SvgPathStringSerializer
    {
        /// <summary>
        /// {0} is the path data and {1} the mask id; the z after {0} closes the path back to the
        /// MoveTo point.
        /// </summary>
        private const string PathWrapper = "<path d=\"{0}z\" mask=\"url(#{1})\"/>";
        private const string PathWrapperRotated = "<path d=\"{0}z\" mask=\"url(#{1})\" transform=\"rotate({2} {3} {4})\"/>";

        private const string PathMoveToFormat = "M{0},{1}";
        private const string PathLineToFormat = "L{0},{1}";
        private const string PathQuardricCurveFormat = "Q{0},{1} {2},{3}";
        private const string PathCurveFormat = "C{0},{1} {2},{3} {4},{5}";

        private readonly StringBuilder _pathData;
        public SvgPathStringSerializer()
        {
            _pathData = new StringBuilder();
        }

        public string SerializePathDefinition(PathGeometryBase pathShape, string maskId)
        {
            // Without this Clear, the previous shape's data would be prefixed to this one.
            _pathData.Clear();

            // The start point goes through the same formatter as a MoveTo, so it gets the same
            // rounding as every other point.
            SerializePathCommand(new PathCommand 
                {
                    Command = PathCommands.MoveTo, 
                    Point = pathShape.StartPoint
                });

            foreach (var command in pathShape.Commands)
            {
                // A null entry abandons the whole path and returns an empty string; the caller
                // then tries the rectangle serializer, which yields nothing for a path shape, so
                // the svg holds only the mask.
                if (command == null)
                    return string.Empty;

                SerializePathCommand(command);
            }

            // For RotationDeg 180 on a 10 by 6 shape this appends transform="rotate(180 5 3)",
            // which turns the path about its centre.
            if (pathShape.RotationDeg != 0)
                return string.Format(CultureInfo.InvariantCulture, PathWrapperRotated, _pathData, maskId, pathShape.RotationDeg, pathShape.Width / 2, pathShape.Height / 2);

            // Culture does not matter here because both arguments are already text.
            return string.Format(PathWrapper, _pathData, maskId);
        }

        private void SerializePathCommand(PathCommand command)
        {
            switch (command.Command)
            {
                case PathCommands.MoveTo:
                    // For example, the point (12.3456, 3.0) is written as M12.35,3 because the
                    // invariant culture drops trailing zeros.
                    _pathData.AppendFormat(CultureInfo.InvariantCulture, PathMoveToFormat, Math.Round(command.Point.X, 2), Math.Round(command.Point.Y, 2));
                    break;
                case PathCommands.LineTo:
                    _pathData.AppendFormat(CultureInfo.InvariantCulture, PathLineToFormat, Math.Round(command.Point.X, 2), Math.Round(command.Point.Y, 2));
                    break;

                // SVG Q takes the control point first and then the end point, which is the order
                // this format uses.
                case PathCommands.QuadricCurveTo:
                    // ReSharper disable once AssignNullToNotNullAttribute
                    var q = (QuadricPoint) command.Point;
                    // ReSharper disable PossibleNullReferenceException
                    _pathData.AppendFormat(
                        CultureInfo.InvariantCulture,
                        PathQuardricCurveFormat,
                        Math.Round(q.ControlPoint.X, 2),
                        Math.Round(q.ControlPoint.Y, 2),
                        Math.Round(q.X, 2),
                        Math.Round(q.Y, 2));
                    // ReSharper restore PossibleNullReferenceException
                    break;

                // SVG C takes both control points and then the end point, so ControlPoint1 and
                // ControlPoint2 must both be set.
                case PathCommands.CubicCurveTo:
                    // ReSharper disable once AssignNullToNotNullAttribute
                    var c = (CubicCurvePoint) command.Point;
                    // ReSharper disable PossibleNullReferenceException
                    _pathData.AppendFormat(
                        CultureInfo.InvariantCulture,
                        PathCurveFormat,
                        Math.Round(c.ControlPoint1.X, 2),
                        Math.Round(c.ControlPoint1.Y, 2),
                        Math.Round(c.ControlPoint2.X, 2),
                        Math.Round(c.ControlPoint2.Y, 2),
                        Math.Round(c.X, 2),
                        Math.Round(c.Y, 2));
                    break;
                // ReSharper restore PossibleNullReferenceException
                default:
                    // Any kind not listed above throws, with the kind's name in the message.
                    throw new ArgumentException("Command: " + command.Command);
            }
        }
    }
}
