/*
 * Converts a shape model into a WPF Geometry by type test: path shapes go to
 * PathGeometrySerializer, rectangle shapes go to RectGeometrySerializer, and any other shape
 * yields null.
 */
using System.Windows.Media;
using LORBEREL.Common.ShapesGeometry.Model;
using RectangleGeometry = LORBEREL.Common.ShapesGeometry.Model.RectangleGeometry;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    class GeometrySerializer
    {
        private readonly PathGeometrySerializer _pathGeometrySerializer;
        private readonly RectGeometrySerializer _rectGeometrySerializer;

        public GeometrySerializer()
        {
            _pathGeometrySerializer = new PathGeometrySerializer();
            _rectGeometrySerializer = new RectGeometrySerializer();
        }

        public Geometry GetGeometryFor(ShapeGeometryBase shape, bool has3DEffect)
        {
            var path = shape as PathGeometryBase;
            if (path != null)
            {
                return _pathGeometrySerializer.SerializePathDefinition(path);
            }

            var rect = shape as RectangleGeometry;
            if (rect != null)
            {
                // The rectangle's size comes from Command's Width and Height, not from the shape's
                // own Width and Height, so the two should agree.
                return _rectGeometrySerializer.SerializeRectCommand(rect.Command);
            }
            return null;
        }
    }
}
