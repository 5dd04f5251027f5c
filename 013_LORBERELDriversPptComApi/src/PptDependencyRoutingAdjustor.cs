using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core;

namespace LORBEREL.Drivers.PptComApi
{
    public class PptDependencyRoutingAdjustor
    {
        private readonly LORBEREL.Core.Visuals.Dependencies.DependencyVisual _dependencyVisual;

        public PptDependencyRoutingAdjustor(LORBEREL.Core.Visuals.Dependencies.DependencyVisual dependencyVisual)
        {
            _dependencyVisual = dependencyVisual;
        }

        /// <summary>
        /// Insert additional points to ensure that the PPT API renders correct routing for the dependency<para></para>
        /// LORBEREL routing points <i>mark</i> direction changes.<br></br>
        /// PPT requires only the points for all segments including start and end, and it seems to
        /// consider rounding radius at direction changes as it handles the rendering.
        /// </summary>
        public List<List<Point>> GetPptRoutingPoints()
        {
            if (_dependencyVisual.Radius == 0)
            {
                return GetPptRoutingPoints_SharpDependency();
            }

            var routes = GetPptRoutingPoints_RoundedDependency();
            DeviateRouteForPptArrowFitting(routes);
            return routes;
        }
        
        private List<List<Point>> GetPptRoutingPoints_SharpDependency()
        {
            var actualPoints = _dependencyVisual.Points.ToList();
            
            //PPT doesn't draw a line for a single point, so move the same point by a tiny offset to make a really small line (that mostly looks like a dot)
            if (_dependencyVisual.FirstPoint.Equals(_dependencyVisual.LastPoint))
            {
                actualPoints[0] = new Point(_dependencyVisual.FirstPoint.X+0.01f, _dependencyVisual.FirstPoint.Y);
            }

            List<List<Point>> routePoints = new List<List<Point>>();

            foreach (var point in actualPoints)
            {
                routePoints.Add(new List<Point>{point});
            }
            
            //add additional point so the last segment fits the arrow, and so arrow will be drawn exactly to the required point
            if (_dependencyVisual.EndDecorationKind == DependencyLineEndDecorationKind.Arrow)
            {
                DeviateRouteForPptArrowFitting(routePoints);
            }
            return routePoints;
        }

        private void DeviateRouteForPptArrowFitting(List<List<Point>> routePoints)
        {
            //we want to deviate the route to fit the arrow exactly, so it will point towards the actual destination
            //the arrow segment will be shorter than the dependency arrow width, and its ending will be shortened to exactly the required dependency end

            var segmentDirection = this.GetSegmentDirection(_dependencyVisual.PenultimatePoint, _dependencyVisual.LastPoint);

            if (LastSegmentShorterThenArrow(_dependencyVisual))
            {
                var newOptionalLastPoint = _dependencyVisual.LastPoint;

                switch (segmentDirection)
                {
                    case PointingDirection.Left:
                        newOptionalLastPoint.X += _dependencyVisual.EndArrowWidth;
                        break;
                    case PointingDirection.Right:
                        newOptionalLastPoint.X -= _dependencyVisual.EndArrowWidth;
                        break;
                    case PointingDirection.Up:
                        newOptionalLastPoint.Y = GetDeviatedPointY(
                            (routePoints.Last().Last()).Y, _dependencyVisual.EndArrowWidth,
                            true, _dependencyVisual.LineWeight);
                        break;
                    case PointingDirection.Down:
                        newOptionalLastPoint.Y = GetDeviatedPointY(
                            (routePoints.Last().Last()).Y, _dependencyVisual.EndArrowWidth,
                            false, _dependencyVisual.LineWeight);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                routePoints.Insert(routePoints.Count-1, new List<Point>{ newOptionalLastPoint });
            }
        }
        
        
        /// <summary>
        /// PPT removes the arrow from the route if the last segment is shorter then the required arrow width.
        /// This is not only a style issue, as the end decorationn sets  the dependency routing end.
        /// </summary>
        private bool LastSegmentShorterThenArrow(LORBEREL.Core.Visuals.Dependencies.DependencyVisual dependencyVisual)
        {
            if (dependencyVisual.EndDecorationKind == DependencyLineEndDecorationKind.Arrow &&
                dependencyVisual.LastRoutingSegmentWidth < dependencyVisual.EndArrowWidth)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Insert additional points to ensure that the PPT API renders correct routing for the dependency<para></para>
        /// LORBEREL routing points <i>mark</i> direction changes.<br></br>
        /// PPT requires only the points for all segments including start and end, and it seems to
        /// consider rounding radius at direction changes as it handles the rendering.
        /// </summary>
        private List<List<Point>> GetPptRoutingPoints_RoundedDependency()
        {
            var actualPoints = _dependencyVisual.Points.ToList();
            if (_dependencyVisual.FirstPoint.Equals(_dependencyVisual.LastPoint))
            {
                actualPoints[0] = new Point(_dependencyVisual.FirstPoint.X+0.01f, _dependencyVisual.FirstPoint.Y);
            }
            
            var routePoints = new List<List<Point>>();
            routePoints.Add(new List<Point>{actualPoints[0]});

            Point lastPoint = actualPoints[0];
            for (int i = 1; i < actualPoints.Count-1; i++)
            {
                var currentPoint = actualPoints[i];
                var nextPoint = actualPoints[i + 1];

                var segmentWidth1 = GetSegmentWidth(currentPoint, lastPoint);
                var segmentWidth2 = GetSegmentWidth(currentPoint, nextPoint);
                
                
                var isLastSegment = (i == actualPoints.Count-2);
                var actualRadius = GetActualRadius(_dependencyVisual.Radius, segmentWidth1, segmentWidth2, i == 1, isLastSegment);

                if (isLastSegment && LastSegmentShorterThenArrow(_dependencyVisual))
                {
                    routePoints.Add(new List<Point>{currentPoint});
                }
                else
                {
                    var adjacentPoints = GetCornerAdjacentPoints(currentPoint, lastPoint, nextPoint, actualRadius);
                    if (segmentWidth1 > actualRadius)
                    {
                        routePoints.Add(new List<Point>{adjacentPoints.Item1});
                    }
                
                    routePoints.Add(new List<Point>{currentPoint, adjacentPoints.Item2});
                    
                }

                
                lastPoint = currentPoint;
                

                
                
            }
            
            lastPoint = actualPoints[actualPoints.Count - 1];
            
            //may the last point be an artefact of the dependency routing rather then an actual required routing point, so ensure it is added
            var tmp = routePoints.Last().Last(); 
            if (!tmp.X.SafeEquals(lastPoint.X,4) || !tmp.Y.SafeEquals(lastPoint.Y,4))
            {
                routePoints.Add(new List<Point>{lastPoint});
            }

            return routePoints;
        }

        private Tuple<Point, Point> GetCornerAdjacentPoints(Point currentPoint, Point lastPoint, Point nextPoint, double radius)
        {
            var newPoint1 = currentPoint;
            var newPoint2 = newPoint1;

            PointingDirection linkingDirection = GetSegmentDirection(lastPoint, currentPoint);
            PointingDirection plottingDirection = GetSegmentDirection(currentPoint, nextPoint);

            switch (linkingDirection)
            {
                case PointingDirection.Left:
                    newPoint1.X += radius;
                    break;
                case PointingDirection.Right:
                    newPoint1.X -= radius;
                    break;
                case PointingDirection.Up:
                    newPoint1.Y += radius;
                    break;
                case PointingDirection.Down:
                    newPoint1.Y -= radius;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            
            switch (plottingDirection)
            {
                case PointingDirection.Left:
                    newPoint2.X -= radius;
                    break;
                case PointingDirection.Right:
                    newPoint2.X += radius;
                    break;
                case PointingDirection.Up:
                    newPoint2.Y -= radius;
                    break;
                case PointingDirection.Down:
                    newPoint2.Y += radius;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return new Tuple<Point, Point>(newPoint1, newPoint2);
        }

        private PointingDirection GetSegmentDirection(Point point1, Point point2)
        {

            bool isHorizontal = point1.Y.SafeEquals(point2.Y, 4);
            bool isIncremental = point1.X < point2.X;

            if (isHorizontal)
            {
                return isIncremental ? PointingDirection.Right : PointingDirection.Left;
            }
            else
            {
               return point1.Y < point2.Y ? PointingDirection.Down : PointingDirection.Up; 
            }
        }

        private enum PointingDirection
        {
            Left,
            Right,
            Up,
            Down = 4
        }

        private double GetActualRadius(double desiredRadius, double segment1, double segment2, bool isFirstSegment, bool isLastSegment)
        {
            if (isFirstSegment && isLastSegment)
            {
                return Math.Min( Math.Min(segment1,segment2),  desiredRadius );
            }
            else if (isFirstSegment)
            {
                return Math.Min( Math.Min(segment1,segment2/2),  desiredRadius );
            }
            else if (isLastSegment)
            {
                return Math.Min( Math.Min(segment1/2,segment2),  desiredRadius );
            }
            else
            {
                return Math.Min( Math.Min(segment1/2,segment2/2),  desiredRadius );
            }
        }

        private double GetSegmentWidth(Point p1, Point p2)
        {
            bool isHorizontal = p1.X.SafeEquals(p2.X,4);
            if (isHorizontal)
            {
                return Math.Abs(p1.Y - p2.Y);
            }
            else
            {
                return Math.Abs(p1.X - p2.X);
            }
        }

        private static double GetDeviatedPointY(double lastPointY, double arrowLength, bool arrowIsPointingUp,
            float lineWeight)
        {
            var offset = 0.2 * arrowLength;

            return arrowIsPointingUp ? lastPointY + arrowLength + offset : lastPointY - arrowLength - offset;
        }
        
    }
}
