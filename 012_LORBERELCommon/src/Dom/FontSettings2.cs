/*
 * Plain font description whose Equals treats font sizes within a quarter point as equal and
 * compares the name, bold, italic and underline values exactly.
 */
using System;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// Structure defining a font. 
    /// In BaseTextArea class the FontSize is an integer, different from 
    /// the FontSize in brabetroUserSettings which is a float.
    /// </summary>
    public class FontSettings2
    {
        /// <summary>
        /// Implements a way to check equality between FontSettings objects.
        /// Diferences under 1/4 of a point are being ignored because they
        /// are too common, specially when comparing default values.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(FontSettings2 other)
        {
            // E.g. sizes 10.0 and 10.2 compare as equal but 10.0 and 10.25 do not; font names are
            // compared case-sensitively, and two null names count as equal.
            if (Math.Abs(FontSize - other.FontSize) < 0.25f
                && string.Equals(FontName, other.FontName)
                && IsBold.Equals(other.IsBold)
                && IsItalic.Equals(other.IsItalic)
                && IsUnderlined.Equals(other.IsUnderlined))
                return true;
            return false;
        }

        public float FontSize { get; set; }
        public string FontName { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderlined { get; set; }
    }
}
