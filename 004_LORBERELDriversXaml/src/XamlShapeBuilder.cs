/*
 * Converts the diagram's visuals into WPF elements for drawing on a Canvas: shapes become a filled
 * and stroked Path, connectors become one Line per visible segment, and dependencies become an
 * ArcPolyline body plus a separate arrowhead Path. Geometry for shapes and arrowheads comes from
 * the shared geometry library as SVG-derived Geometry, so this class only maps colors, weights and
 * dash patterns onto WPF properties. A dependency is drawn with two calls, BuildConnectorShape for
 * the line and BuildArrowShape for the head, both keyed off the same last point. The Flip helpers
 * change an element's RenderTransform in place and return it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.ShapesGeometry;
using LORBEREL.Common.ShapesGeometry.Serialization;
using LORBEREL.Common.Utility;
using LORBEREL.Core;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using LORBEREL.Drivers.Xaml;
using Brabetro.Dependencies.Algorithms.Layout.DependencyArrow;
using SolidColorBrush = LORBEREL.Common.Dom.SolidColorBrush;
using Visual = LORBEREL.Core.Visuals.Visual;

// ReSharper disable once CheckNamespace

namespace LORBEREL.Drivers.Xaml
{
	public class XamlShapeBuilder
	{
		/// <summary>
		/// Multiplies a border LineWeight before it becomes a Path StrokeThickness, so a weight of
		/// 4 is drawn 3 units thick.
		/// </summary>
		public const double LineWeightConversionFactor = .75;
		protected readonly Visual _visual;

		protected XamlShapeBuilder(Visual visual)
		{
			_visual = visual;
		}

		/// <summary>
		/// Positions the Path with Canvas attached properties, so the element only lands at
		/// Position when its parent is a Canvas.
		/// </summary>
		public static UIElement BuildShape(ShapeVisual visual)
		{
			var path = new Path();
			path.SetValue(Canvas.LeftProperty, visual.Position.X);
			path.SetValue(Canvas.TopProperty, visual.Position.Y);
			path.Data = GetShapeGeometry(visual);
			if (visual.Background is SolidColorBrush) {
				var background = visual.Background as SolidColorBrush;
				path.Fill = background.ToBrush();
			} else if (visual.Background is GradientColorBrush) {
				var linearGradientBrush = new LinearGradientBrush();
				var background = visual.Background as GradientColorBrush;
				linearGradientBrush.StartPoint = new System.Windows.Point(0.5, 0);
				linearGradientBrush.EndPoint = new System.Windows.Point(0.5, 1);
				linearGradientBrush.GradientStops.Add(new GradientStop((System.Windows.Media.Color)background.GradientStops[0].Color, background.GradientStops[0].Position));
				linearGradientBrush.GradientStops.Add(new GradientStop((System.Windows.Media.Color)background.GradientStops[1].Color, background.GradientStops[1].Position));
				path.Fill = linearGradientBrush;
			}
			// Without a border style the stroke brush stays unset and the thickness falls back to
			// 2.0.
			if (visual.BorderStyle != null) {
				path.StrokeThickness = visual.BorderStyle.LineWeight * XamlShapeBuilder.LineWeightConversionFactor;
				if (visual.BorderStyle != null) {
					path.Stroke = (visual.BorderStyle.LineColor as SolidColorBrush)?.ToBrush();
					path.StrokeDashArray = (DoubleCollection)visual.BorderStyle.LineType.ToStrokeDashArray();
				}
			} else
				path.StrokeThickness = 2.0;
			return path;
		}

		public static List<UIElement> BuildShape(ConnectorVisual visual)
		{
			var xamlShapes = new List<UIElement>();
			foreach (var segment in visual.VisibleSegments) {
				if (segment != null)
					xamlShapes.Add(BuildShape(segment, visual));
			}

			return xamlShapes;
		}

		/// <summary>
		/// Casts the connector Background straight to a solid brush, so a connector whose
		/// background is any other brush kind fails here.
		/// </summary>
		private static UIElement BuildShape(Segment visibleSegment, ConnectorVisual connectorVisual)
		{
			var polygon = new Line
			{
				Stroke = ((SolidColorBrush)connectorVisual.Background).ToBrush(),
				X1 = visibleSegment.Point1.X,
				X2 = visibleSegment.Point2.X,
				Y1 = visibleSegment.Point1.Y,
				Y2 = visibleSegment.Point2.Y,
				StrokeThickness = connectorVisual.LineWeight
			};
			// Dotted segments get a 2-on, 2-off dash; every other line type is drawn solid.
			if (visibleSegment.LineType == LineType.Dotted)
				polygon.StrokeDashArray = new DoubleCollection(new List<double> { 2, 2 });
			return polygon;
		}

		public static UIElement BuildConnectorShape(DependencyVisual visual)
		{
			// ToList gives the connector and the arrow separate point lists, so MakeAdjustments
			// can replace the connector's last point without removing one from the arrow's list.
			// The line takes ForegroundColor while the arrow data takes the style's line color.
			var connectorDto = new ConnectorDto
			{
				LineColor = new SolidColorBrush(visual.ForegroundColor),
				LineWeight = visual.LineWeight,
				ElbowRadius = visual.DataContext.Style.ElbowRadius,
				LineType = visual.LineType,
				Points = visual.Points.ToList()
			};
			var arrowDto = new ArrowDto
			{
				Points = visual.Points.ToList(),
				EndDecorationWidth = visual.DataContext.Style.EndArrowheadLineStyle.Width,
				EndDecorationLength = visual.DataContext.Style.EndArrowheadLineStyle.Length,
				LineColor = visual.DataContext.Style.LineStyle.LineColor,
				LineWeight = visual.LineWeight,
				CnxKind = visual.CnxKind,
				EndDecorationKind = visual.DataContext.Style.EndArrowheadLineStyle.Kind,
			};
			var dependencyArrow = BuildConnectorShape(connectorDto, arrowDto);
			return dependencyArrow;
		}

		public static UIElement BuildConnectorShape(ConnectorDto connectorDto, ArrowDto arrowDto)
		{
			MakeAdjustments(connectorDto, arrowDto);
			return BuildArcPolyline(connectorDto);
		}

		public static UIElement BuildConnectorShape(ConnectorDto connectorDto)
		{
			return BuildArcPolyline(connectorDto);
		}

		/// <summary>
		/// Moves the connector's end point away from the target along the destination side so the
		/// line stops inside the arrowhead instead of running to its tip. With an arrow width of 8
		/// and the 0.3 offset, a West destination shifts X by 7.7. Any destination other than the
		/// four compass sides throws.
		/// </summary>
		private static void MakeAdjustments(ConnectorDto connectorDto, ArrowDto arrowDto)
		{
			var offset = .3;
			var arrowSize = new DependencyArrowSizeCalculator(arrowDto.EndDecorationKind, arrowDto.EndDecorationWidth, arrowDto.EndDecorationLength, arrowDto.LineWeight).GetArrowSize();
			var lastPoint = arrowDto.Points.Last();
			switch (arrowDto.CnxKind.CnxDestination) {
				case VisualDependencyConnectionKind.West:
					lastPoint.X -= arrowSize.Width - offset;
					break;
				case VisualDependencyConnectionKind.East:
					lastPoint.X += arrowSize.Width - offset;
					break;
				case VisualDependencyConnectionKind.North:
					lastPoint.Y -= arrowSize.Width - offset;
					break;
				case VisualDependencyConnectionKind.South:
					lastPoint.Y += arrowSize.Width - offset;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// The last connector point is swapped for the shifted copy, keeping the point count
			// the same.
			connectorDto.Points.RemoveAt(connectorDto.Points.Count - 1);
			connectorDto.Points.Add(lastPoint);
		}

		private static ArcPolyline BuildArcPolyline(ConnectorDto connectorDto)
		{
			var arcPolyline = new ArcPolyline
			{
				Stroke = (connectorDto.LineColor as SolidColorBrush).ToBrush(),
				StrokeThickness = connectorDto.LineWeight,
				Radius = connectorDto.ElbowRadius,
				StrokeDashArray = DependencyLineTypeTranslator.GetStrokeDashForWpf(connectorDto.LineType)?.Item2
			};
			var pointCollection = new PointCollection();
			foreach (var point in connectorDto.Points.Select(point => new System.Windows.Point(point.X, point.Y))) {
				pointCollection.Add(point);
			}

			arcPolyline.Points = pointCollection;
			return arcPolyline;
		}

		public static Path BuildArrowShape(DependencyVisual visual)
		{
			var arrowDto = new ArrowDto
			{
				Points = visual.Points.ToList(),
				EndDecorationWidth = visual.EndDecorationWidth,
				EndDecorationLength = visual.EndDecorationLength,
				LineColor = new SolidColorBrush(visual.ForegroundColor),
				LineWeight = visual.LineWeight,
				CnxKind = visual.CnxKind,
				EndDecorationKind = visual.EndDecorationKind,
			};
			var pathArrow = BuildArrowShape(arrowDto);

			return pathArrow;
		}

		public static Path BuildArrowShape(ArrowDto arrowDto)
		{
			// Uses the same size calculation as MakeAdjustments so the shortened connector and the
			// arrowhead meet at the same distance.
			var arrowSize = new DependencyArrowSizeCalculator(arrowDto.EndDecorationKind, arrowDto.EndDecorationWidth, arrowDto.EndDecorationLength, arrowDto.LineWeight).GetArrowSize();
			var lastPoint = arrowDto.Points.Last();
			var svgGeometry = new Common.ShapesGeometry.Shapes.Dependency.DependencyArrow(new Common.ShapesGeometry.Model.Point(lastPoint.X, lastPoint.Y), arrowSize.Width, arrowSize.Height, arrowDto.CnxKind.CnxDestination).ToSvgGeometry(false);
			// Zero stroke thickness means the arrowhead is drawn by its fill alone, in the arrow's
			// line color.
			var pathArrowHead = new Path
			{
				StrokeThickness = 0,
				Data = svgGeometry,
				Fill = (arrowDto.LineColor as SolidColorBrush).ToBrush()
			};

			return pathArrowHead;
		}

		private static Geometry GetShapeGeometry(ShapeVisual visual)
		{
			var shapeRequest = new ShapeRequest
			{
				Width = visual.Size.Width,
				Height = visual.Size.Height,
				ShapeType = visual.ShapeType,
				Transform = visual.Transform
			};
			// Only the Shadow 3D effect changes the geometry; the shadow flag is passed into the
			// SVG conversion.
			var thereIsShadow = visual.ThreeDEffect == ThreeDEffects.Shadow;
			var geometry = ShapeFactory.GetShape(shapeRequest).ToSvgGeometry(thereIsShadow);

			return geometry;
		}

		public static UIElement FlipVertical(UIElement xamlShapeElement)
		{
			// Pivoting at the element's center keeps the flipped element within its own bounds
			// rather than moving it off its position.
			xamlShapeElement.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
			xamlShapeElement.RenderTransform = new ScaleTransform { ScaleX = -1 };
			return xamlShapeElement;
		}

		public static UIElement FlipHorizontal(UIElement xamlShapeElement)
		{
			// Assigning RenderTransform replaces any earlier transform, so calling both flips
			// keeps only the last one.
			xamlShapeElement.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
			xamlShapeElement.RenderTransform = new ScaleTransform { ScaleY = -1 };
			return xamlShapeElement;
		}
	}
}
