/*
 * Turns a RectCommand into a WPF RectangleGeometry placed at the origin, with the command's size
 * and corner radii.
 */
using System.Windows;
using System.Windows.Media;
using LORBEREL.Common.ShapesGeometry.Model;
using RectangleGeometry = System.Windows.Media.RectangleGeometry;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    class RectGeometrySerializer
    {
        public RectangleGeometry SerializeRectCommand(RectCommand command)
        {
            var size = new System.Windows.Size(command.Width, command.Height);
            // new Rect(size) puts the top-left corner at (0, 0), so Width 40 and Height 20 span
            // (0, 0) to (40, 20); a negative size makes the Size constructor throw.
            return new RectangleGeometry(new Rect(size), command.RadiusX, command.RadiusY);
        }
    }
}
