/*
 * Draws an open circular arc as a WPF shape and rebuilds its geometry whenever any of its three
 * dependency properties changes. DefiningGeometry turns each angle into a point on a circle
 * centred at (Radius, Radius) through GetPoint. It works out the counterclockwise span to choose
 * the large-arc flag, then returns one ArcSegment path.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace UI.Styles.CustomControls
{
    /// <summary>
    /// Shape that draws a counterclockwise arc between two angles.
    /// </summary>
    public class Arc : Shape
    {
        /// <summary>
        /// The value is in degrees; AffectsRender makes WPF redraw the shape whenever this value
        /// changes.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty =
            DependencyProperty.Register("StartAngle", typeof(double), typeof(Arc), new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndAngleProperty =
            DependencyProperty.Register("EndAngle", typeof(double), typeof(Arc), new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Used both as the centre offset and as the radius, so the arc fits a square of side 2 ×
        /// Radius at the shape's origin.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(double), typeof(Arc), new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double StartAngle
        {
            get { return (double)this.GetValue(StartAngleProperty); }
            set { this.SetValue(StartAngleProperty, value); }
        }

        public double EndAngle
        {
            get { return (double)this.GetValue(EndAngleProperty); }
            set { this.SetValue(EndAngleProperty, value); }
        }

        public double Radius
        {
            get { return (double)this.GetValue(RadiusProperty); }
            set { this.SetValue(RadiusProperty, value); }
        }

        /// <summary>
        /// Builds an open arc from StartAngle to EndAngle, drawn counterclockwise on screen. The angles
        /// are in degrees, measured from the positive x axis and counterclockwise, in maths
        /// convention.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                Point startingPoint = this.GetPoint(this.StartAngle);
                Point endingPoint = this.GetPoint(this.EndAngle);
                // C# % keeps the sign of the dividend, so adding 360 and taking % again maps any
                // difference into 0–359. Start 300 and end 30 give -270, then 90, a small arc;
                // start 30 and end 300 give 270, a large arc. Equal angles, or angles a full 360
                // apart, give 0 with the start and end points the same.
                double counterclockwiseSpan = (((this.EndAngle - this.StartAngle) % 360) + 360) % 360;
                bool isLargeArc = counterclockwiseSpan > 180;

                var figure = new PathFigure { StartPoint = startingPoint, IsClosed = false };
                figure.Segments.Add(
                    new ArcSegment(
                        endingPoint,
                        new Size(this.Radius, this.Radius),
                        0,
                        isLargeArc,
                        SweepDirection.Counterclockwise,
                        isStroked: true));

                return new PathGeometry { Figures = { figure } };
            }
        }

        private Point GetPoint(double angle)
        {
            double angleRad = angle * Math.PI / 180;
            // y is subtracted because screen y grows downward; with Radius 10 and angle 90 the
            // point is (10, 0), the top of the box.
            return new Point(
                this.Radius + (this.Radius * Math.Cos(angleRad)),
                this.Radius - (this.Radius * Math.Sin(angleRad)));
        }
    }
}
