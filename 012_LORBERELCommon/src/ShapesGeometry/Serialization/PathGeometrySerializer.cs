/*
 * Builds a WPF PathGeometry from a path shape: one PathFigure starts at StartPoint, each command
 * becomes a stroked segment in list order, and a nonzero RotationDeg adds a RotateTransform about
 * the shape's centre. The command kind decides which Point subclass the stored point is cast to,
 * so a command and its point type must match.
 */
using System;
using System.Windows;
using System.Windows.Media;
using LORBEREL.Common.ShapesGeometry.Model;
using BezierSegment = System.Windows.Media.BezierSegment;
using LineSegment = System.Windows.Media.LineSegment;
using Point = LORBEREL.Common.ShapesGeometry.Model.Point;
using QuadraticBezierSegment = System.Windows.Media.QuadraticBezierSegment;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    class PathGeometrySerializer
    {
        /// <summary>
        /// An empty Commands list gives a figure that holds only its start point and draws nothing.
        /// </summary>
        public PathGeometry SerializePathDefinition(PathGeometryBase pathShape)
        {
            var pathFigure = GetPathFigure(pathShape.StartPoint);

            pathFigure.Segments = new PathSegmentCollection();
            foreach (var pathCommand in pathShape.Commands)
            {
                var firstSegment = GetSegmentForCommand(pathCommand);
                if (firstSegment != null)
                {
                    pathFigure.Segments.Add(firstSegment);
                }
            }

            var pathData = new PathGeometry
            {
                Figures = new PathFigureCollection { pathFigure },
            };
            // Rotation is about (Width / 2, Height / 2); for a 10 by 6 shape with RotationDeg 180
            // the centre is (5, 3), so the corner (0, 0) lands on (10, 6).
            if (pathShape.RotationDeg != 0)
            {
                pathData.Transform = new RotateTransform(pathShape.RotationDeg, pathShape.Width / 2, pathShape.Height / 2);
            }
            return pathData;
        }

        /// <summary>
        /// MoveTo is not handled and falls to the exception like any other unlisted kind, so a
        /// figure's start may come only from StartPoint.
        /// </summary>
        private System.Windows.Media.PathSegment GetSegmentForCommand(PathCommand command)
        {
            switch (command.Command)
            {
                case PathCommands.LineTo:
                    return GetLineSegment(command.Point, true);

                case PathCommands.QuadricCurveTo:
                    // A QuadricCurveTo command holding a plain Point makes this cast throw
                    // InvalidCastException.
                    return GetQuadraticBezierSegment((QuadricPoint)command.Point, true);

                case PathCommands.CubicCurveTo:
                    return GetBezierSegment((CubicCurvePoint)command.Point, true);
            }
            throw new ArgumentException("command");
        }

        /// <summary>
        /// Copies the model point into a WPF point, since the two Point types share a name but are
        /// unrelated.
        /// </summary>
        private PathFigure GetPathFigure(Point startPoint)
        {
            return new PathFigure
            {
                StartPoint = new System.Windows.Point(startPoint.X, startPoint.Y)
            };
        }

        /// <summary>
        /// Every caller passes true, so each segment is drawn.
        /// </summary>
        private LineSegment GetLineSegment(Point point, bool isStroked)
        {
            return new LineSegment
            {
                Point = new System.Windows.Point(point.X, point.Y),
                IsStroked = isStroked
            };
        }

        /// <summary>
        /// Point1 is the control point and Point2 the end point; ControlPoint must be set, or
        /// reading its X throws.
        /// </summary>
        private QuadraticBezierSegment GetQuadraticBezierSegment(QuadricPoint point, bool isStroked)
        {
            return new QuadraticBezierSegment
            {
                // ReSharper disable PossibleNullReferenceException
                Point1 = new System.Windows.Point(point.ControlPoint.X, point.ControlPoint.Y),
                Point2 = new System.Windows.Point(point.X, point.Y),
                // ReSharper restore PossibleNullReferenceException
                IsStroked = isStroked
            };
        }

        /// <summary>
        /// Point1 and Point2 are the two control points in order and Point3 is the end point, so
        /// both control points must be set.
        /// </summary>
        private BezierSegment GetBezierSegment(CubicCurvePoint point, bool isStroked)
        {
            return new BezierSegment
            {
                // ReSharper disable PossibleNullReferenceException
                Point1 = new System.Windows.Point(point.ControlPoint1.X, point.ControlPoint1.Y),
                Point2 = new System.Windows.Point(point.ControlPoint2.X, point.ControlPoint2.Y),
                // ReSharper restore PossibleNullReferenceException
                Point3 = new System.Windows.Point(point.X, point.Y),
                IsStroked = isStroked
            };
        }
    }
}
