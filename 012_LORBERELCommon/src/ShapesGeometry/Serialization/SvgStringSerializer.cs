/*
 * Produces a complete SVG document for a shape: a fresh mask id, the shape's element (tried as a
 * path first, then as a rectangle), and a mask rect filled with a gradient, all inside an svg
 * element sized to the shape. The StringBuilder field is cleared and reused on each call.
 */
using System;
using System.Globalization;
using System.Text;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    class SvgStringSerializer
    {
        /// <summary>
        /// {0} and {1} each appear twice, once for the size attributes and once for the viewBox, so
        /// one user unit equals one canvas unit.
        /// </summary>
        private const string SvgWrapper = "<svg width=\"{0}\" height=\"{1}\" viewBox=\"0 0 {0} {1}\">{2}{3}</svg>";
        /// <summary>
        /// The mask rect covers the whole shape, from (0, 0) to Width by Height.
        /// </summary>
        private const string SvgMask = "<mask id=\"{0}\"><rect x=\"0\" y=\"0\" width=\"{1}\" height=\"{2}\" fill=\"url(#gelGradient)\"></rect></mask>";
        private readonly StringBuilder _builder;
        private readonly SvgPathStringSerializer _pathStringSerializer;
        private readonly SvgRectStringSerializer _rectStringSerializer;

        public SvgStringSerializer()
        {
            _builder = new StringBuilder();
            _pathStringSerializer = new SvgPathStringSerializer();
            _rectStringSerializer = new SvgRectStringSerializer();
        }

        public string GetStringSvgFor(ShapeGeometryBase shape, bool has3DEffect)
        {
            _builder.Clear();
            // A new GUID in "N" format gives 32 hex digits with no hyphens, so mask ids from
            // separate calls differ.
            var maskId = "Mask_" + Guid.NewGuid().ToString("N");
            // Without the 3D effect, the shape element gets an empty id and so writes
            // mask="url(#)", while the mask element below is still emitted with the real id.
            var data = GetDataAsPath(shape as PathGeometryBase, has3DEffect ? maskId : string.Empty);
            // An empty path result comes either from a shape that is not a path or from a null
            // path command; either way the rectangle serializer is tried, and if it also gives
            // nothing, data stays empty.
            if (string.IsNullOrEmpty(data))
                data = GetDataAsRect(shape as RectangleGeometry, has3DEffect ? maskId : string.Empty);
            // Sizes use the invariant culture, so Width 12.5 is written as width="12.5".
            string mask = string.Format(CultureInfo.InvariantCulture, SvgMask, maskId, shape.Width, shape.Height);
            return _builder.AppendFormat(CultureInfo.InvariantCulture, SvgWrapper, shape.Width, shape.Height, mask, data).ToString();
        }

        private string GetDataAsPath(PathGeometryBase path, string maskId)
        {
            if (path != null)
            {
                return _pathStringSerializer.SerializePathDefinition(path, maskId);
            }
            return string.Empty;
        }

        private string GetDataAsRect(RectangleGeometry rect, string maskId)
        {
            if (rect != null)
            {
                return _rectStringSerializer.SerializeRectCommand(rect.Command, maskId);
            }

            return string.Empty;
        }
    }
}
