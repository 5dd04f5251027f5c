/*
 * Extension methods that let any shape produce either SVG markup or a WPF Geometry, through one
 * serializer of each kind that the static constructor creates once and that all callers share.
 */
using System.Windows.Media;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    public static class ShapeSerializationExtension
    {
        private static readonly GeometrySerializer GeometrySerializer;
        /// <summary>
        /// SvgStringSerializer clears and refills one internal StringBuilder on each call, so all
        /// ToSvgString calls share that buffer.
        /// </summary>
        private static readonly SvgStringSerializer StringSerializer;

        static ShapeSerializationExtension()
        {
            GeometrySerializer = new GeometrySerializer();
            StringSerializer = new SvgStringSerializer();
        }

        public static string ToSvgString(this ShapeGeometryBase shape, bool has3DEffect)
        {
            return StringSerializer.GetStringSvgFor(shape, has3DEffect);
        }

        public static Geometry ToSvgGeometry(this ShapeGeometryBase shape, bool has3DEffect)
        {
            return GeometrySerializer.GetGeometryFor(shape, has3DEffect);
        }
    }
}
