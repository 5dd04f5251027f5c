/*
 * Describes a text font by size, name, bold, italic and underline, with value equality over those
 * five settings and copy-style application from another FontSettings. The five properties are
 * stored through the base Style's GetPropertyValue and SetProperty rather than in fields of this
 * class. It also keeps two static lookup lists: a fixed list of font sizes, and a sorted list of
 * font names that is built lazily, once, from installed font families merged with theme fonts.
 * BeginFontNameInitialization can start that build early on a background task, so a later read of
 * the names often finds it ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using System.Xml.Serialization;
using System.Drawing;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// This class provides a style of the text, including font properties (family, size,
    /// bold, italic and underlined) and text color.
    /// </summary>
    [Serializable]
    public class FontSettings : Style, IEquatable<FontSettings>, IFont
    {
        public const int MaxFontSize = 96;
        public const int MinFontSize = 1;

        private static readonly object SyncLock = new object();

        /// <summary>
        /// Volatile so that the double-checked reads in the getter and in InitializeFontNames see
        /// the list only after it has been fully built and assigned.
        /// </summary>
        private static volatile List<string> _powerPointKnownFontNames;
        /// <summary>
        /// The same mutable instance is returned on every read, so a change made by one caller is
        /// visible to all others.
        /// </summary>
        private static readonly List<int> _powerPointKnownFontSizes = new List<int>
        {
            8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 32, 36, 40,
            44, 48, 54, 60, 66, 72, 80, 88, 96
        };

        /// <inheritdoc />
        public bool Equals(FontSettings other)
		{
            // The name comparison is ordinal and case-sensitive; the three style flags are
            // compared only once size and name match.
            if (FontSize == other.FontSize &&
                string.Equals(FontName, other.FontName))
            {
                if (IsBold.Equals(other.IsBold))
                {
                    if (IsItalic.Equals(other.IsItalic))
                    {
                        return IsUnderlined.Equals(other.IsUnderlined);
                    }
                }
            }

            return false;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so through this overload a derived instance
            // never equals a plain FontSettings.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((FontSettings)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same five values that Equals compares, so equal fonts always share a
                // hash code.
                int hashCode = FontSize;
                hashCode = (hashCode * 397) ^ (FontName != null ? FontName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsBold.GetHashCode();
                hashCode = (hashCode * 397) ^ IsItalic.GetHashCode();
                hashCode = (hashCode * 397) ^ IsUnderlined.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Only this constructor sets defaults (size 12, not bold, italic or underlined); the
        /// parent-style constructor below leaves all values to the base class.
        /// </summary>
        public FontSettings()
        {
            FontSize = 12;
            FontName = "Calibri";
            IsBold = false;
            IsItalic = false;
            IsUnderlined = false;
        }

        public FontSettings(FontSettings parentStyle) : base(parentStyle)
        {}

        public int FontSize
        {
            get
            {
                return GetPropertyValue<int>();
            }
            set
            {
                SetProperty(value);
            }
        }

        public string FontName
        {
            get
            {
                return GetPropertyValue<string>();
            }
            set
            {
                SetProperty(value);
            }
        }

        public bool IsBold
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetProperty(value);
            }
        }

        public bool IsItalic
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetProperty(value);
            }
        }

        public bool IsUnderlined
        {
            get
            {
                return GetPropertyValue<bool>();
            }
            set
            {
                SetProperty(value);
            }
        }

        public static bool operator ==(FontSettings first, FontSettings second)
        {
            if ((object)first == null && (object)second == null)
            {
                return true;
            }

            if ((object)first == null || (object)second == null)
            {
                return false;
            }

            return first.Equals(second);
        }

        public static bool operator !=(FontSettings first, FontSettings second)
        {
            return !(first == second);
        }

        public void Copy(FontSettings other)
        {
            FontName = other.FontName;
            FontSize = other.FontSize;
            IsBold = other.IsBold;
            IsItalic = other.IsItalic;
            IsUnderlined = other.IsUnderlined;
        }

        public static List<string> PowerPointKnownFontNames
        {
            get
            {
                // If no background initialization has finished yet, this may run the whole build
                // on the calling thread.
                if (_powerPointKnownFontNames == null)
                {
                    InitializeFontNames();
                }

                return _powerPointKnownFontNames;
            }
        }

        private static void InitializeFontNames()
        {
            if (_powerPointKnownFontNames == null)
            {
                lock (SyncLock)
                {
                    if (_powerPointKnownFontNames == null)
                    {
                        // Only families that offer a regular style are listed, and each
                        // contributes its family name.
                        var environmentFonts = FontFamily.Families
                            .Where(i => i.IsStyleAvailable(FontStyle.Regular))
                            .Select(i => i.Name).ToList();

                        var presentationThemeFonts = PresentationThemeFontsReader.ReadFonts();

                        // Union already drops duplicates between the two sources, Distinct repeats
                        // that, and the OrderBy below sorts with the default string comparer.
                        var font = environmentFonts
                            .Union(presentationThemeFonts)
                            .Distinct().ToList();

                        // Sort by font name
                        _powerPointKnownFontNames = font.OrderBy(name => name).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// The task is neither kept nor awaited; if a reader arrives first, the lock makes either
        /// the reader or the task wait for the single build the other one is running.
        /// </summary>
        public static void BeginFontNameInitialization()
        {
            var task = new System.Threading.Tasks.Task(InitializeFontNames);
            task.Start();
        }

        public static List<int> PowerPointKnownFontSizes
        {
            get { return _powerPointKnownFontSizes; }
        }

        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            // there is no non-font or color things to apply here
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            // Throws InvalidCastException for any Style that is not a FontSettings; otherwise all
            // five values are overwritten from it.
            var fontStyle = (FontSettings)style;
            Copy(fontStyle);
        }

        /// <summary>
        /// The options are not consulted: every font value is copied, the same as a full apply.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            FontSettings fontStyle = (FontSettings)style;
            Copy(fontStyle);
        }
    }
}
