/*
 * Writes a RectCommand as an SVG rect at the origin, adding rx and ry only when a radius is
 * positive, and points the rect's mask attribute at the given id.
 */
using System.Globalization;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Serialization
{
    class SvgRectStringSerializer
    {
        private const string RectFormat = "<rect x=\"0\" y=\"0\" width=\"{0}\" height=\"{1}\" mask=\"url(#{2})\"/>";
        private const string RectRoundedFormat = "<rect x=\"0\" y=\"0\" width=\"{0}\" height=\"{1}\" rx=\"{2}\" ry=\"{3}\" mask=\"url(#{4})\"/>";

        public string SerializeRectCommand(RectCommand command, string maskId)
        {
            // For example, RadiusX 0 and RadiusY 4 still choose the rounded form and give rx="0"
            // ry="4"; only when both radii are zero or negative is the plain form used.
            if (command.RadiusX > 0 || command.RadiusY > 0)
            {
                return string.Format(CultureInfo.InvariantCulture, RectRoundedFormat, command.Width, command.Height, command.RadiusX, command.RadiusY, maskId);
            }

            return string.Format(CultureInfo.InvariantCulture, RectFormat, command.Width, command.Height, maskId);
        }
    }
}
