// Stand-in for Aspose.Slides (paid library, not used): opens a .pptx (Open XML package) and reads the first
// theme's font scheme (major/minor latin, east-asian and complex-script typefaces). Only what callers use.
using System;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Aspose.Slides
{
    public class Presentation : IDisposable
    {
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";

        public Presentation(string fileName)
        {
            using (var zip = ZipFile.OpenRead(fileName))
            {
                var themePart = zip.Entries
                    .Where(e => e.FullName.StartsWith("ppt/theme/theme", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(e => e.FullName).FirstOrDefault();
                XElement fontScheme = null;
                if (themePart != null)
                    using (var stream = themePart.Open())
                        fontScheme = XDocument.Load(stream).Descendants(A + "fontScheme").FirstOrDefault();
                MasterTheme = new MasterTheme(new FontScheme(
                    ReadFonts(fontScheme?.Element(A + "majorFont")),
                    ReadFonts(fontScheme?.Element(A + "minorFont"))));
            }
        }

        public MasterTheme MasterTheme { get; }

        private static Fonts ReadFonts(XElement fonts) =>
            new Fonts(ReadFont(fonts, "latin"), ReadFont(fonts, "ea"), ReadFont(fonts, "cs"));

        private static FontData ReadFont(XElement fonts, string kind)
        {
            var name = (string)fonts?.Element(A + kind)?.Attribute("typeface");
            return string.IsNullOrEmpty(name) ? null : new FontData(name);
        }

        public void Dispose()
        {
        }
    }

    public class MasterTheme
    {
        public MasterTheme(FontScheme fontScheme) { FontScheme = fontScheme; }
        public FontScheme FontScheme { get; }
    }

    public class FontScheme
    {
        public FontScheme(Fonts major, Fonts minor) { Major = major; Minor = minor; }
        public Fonts Major { get; }
        public Fonts Minor { get; }
    }

    public class Fonts
    {
        public Fonts(FontData latin, FontData eastAsian, FontData complexScript)
        {
            LatinFont = latin; EastAsianFont = eastAsian; ComplexScriptFont = complexScript;
        }
        public FontData LatinFont { get; }
        public FontData EastAsianFont { get; }
        public FontData ComplexScriptFont { get; }
    }

    public class FontData
    {
        public FontData(string fontName) { FontName = fontName; }
        public string FontName { get; }
    }
}
