/*
 * Reads colours and fonts from a PowerPoint theme, and maps RGB values back to theme colour slots.
 * GetThemeColorsForColorPickerControl reads eleven slots from a slide's colour scheme through
 * GetRGB, which turns each OLE colour into R, G and B. It stores the resulting grid in the static
 * _rgbThemeValues field, replacing the ten-row default, so the last call made by any caller
 * decides the field's content. GetObjectThemeColorIndex works the other way: it splits an ARGB
 * value, finds the first scheme slot with the same RGB, and converts that slot to an
 * MsoThemeColorIndex. GetThemeFonts reads the Latin heading and body font names.
 */
using System.Collections.Generic;
using System.Reflection;
using log4net;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using Color = System.Drawing.Color;
using ColorTranslator = System.Drawing.ColorTranslator;

namespace LORBEREL.Drivers.PptComApi
{
    public static class PptThemeUtils
    {
        /// <summary>
        /// The logger is named after this class, found through reflection on the current method's
        /// declaring type.
        /// </summary>
        public static log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static int[,] GetThemeColorsForColorPickerControl(Slide slide)
        {
            // A null slide returns null before anything is read, and the static table keeps its
            // previous content.
            if (slide == null)
            {
                return null;
            }

            // Dark1 is stored as text1 and Light1 as background1. The array below puts each light
            // row before its dark row.
            var text1 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeDark1);
            var background1 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeLight1);
            var text2 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeDark2);
            var background2 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeLight2);
            var accent1 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeAccent1);
            var accent2 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeAccent2);
            var accent3 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeAccent3);
            var accent4 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeAccent4);
            var accent5 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeAccent5);
            var accent6 = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeAccent6);
            var hyperlink = GetRGB(slide, MsoThemeColorSchemeIndex.msoThemeHyperlink);

            // The result is eleven rows of three ints in the order background 1, text 1,
            // background 2, text 2, accents 1 to 6, then hyperlink. It overwrites the shared
            // static table.
            _rgbThemeValues = new[,]
            {
                {background1[0], background1[1], background1[2]},
                {text1[0], text1[1], text1[2]},
                {background2[0], background2[1], background2[2]},
                {text2[0], text2[1], text2[2]},
                {accent1[0], accent1[1], accent1[2]},
                {accent2[0], accent2[1], accent2[2]},
                {accent3[0], accent3[1], accent3[2]},
                {accent4[0], accent4[1], accent4[2]},
                {accent5[0], accent5[1], accent5[2]},
                {accent6[0], accent6[1], accent6[2]},
                {hyperlink[0], hyperlink[1], hyperlink[2]}
            };
            // The returned array is the same instance held in the static field, so a caller who
            // edits it also changes the shared table.
            return _rgbThemeValues;
        }

        /// <summary>
        /// The scheme's RGB property is an OLE colour with red in the low byte. For example, OLE
        /// 0x0000FF becomes {255, 0, 0}.
        /// </summary>
        private static int[] GetRGB(Slide slide, MsoThemeColorSchemeIndex msoThemeColorIndex)
        {
            //Office colors are in OLE format, but we use MediaColor= ARGB format.
            var color = ColorTranslator.FromOle(slide.ThemeColorScheme.Colors(msoThemeColorIndex).RGB);
            // Alpha is dropped; only the three colour channels are returned.
            return new int[] { color.R, color.G, color.B };
        }

        public static ThemeFonts GetThemeFonts(Presentation presentation)
        {
            // PowerPoint collections are one-based, so Designs[1] is the first design; other
            // designs are ignored.
            var fontScheme = presentation.Designs[1].SlideMaster.Theme.ThemeFontScheme;
            // Only the Latin-script entries are read for the heading (major) and body (minor)
            // fonts.
            var headingFont = fontScheme.MajorFont[MsoFontLanguageIndex.msoThemeLatin];
            var bodyFont = fontScheme.MinorFont[MsoFontLanguageIndex.msoThemeLatin];

            return new ThemeFonts()
            {
                HeadingFont = headingFont.Name,
                BodyFont = bodyFont.Name
            };

        }

        public static MsoThemeColorIndex GetObjectThemeColorIndex(Slide slide, int argb)
        {
            // Color.FromArgb splits the int into channels, and alpha is then ignored. For example,
            // 0xFF4F81BD gives R=79, G=129, B=189.
            var color = Color.FromArgb(argb);

            return ToThemeColorIndex(GetObjectThemeColorIndex(slide, color.R, color.G, color.B));
        }

        /// <summary>
        /// This is an extension on a nullable scheme index. A null value or any value not listed
        /// falls through to msoNotThemeColor.
        /// </summary>
        public static MsoThemeColorIndex ToThemeColorIndex(this MsoThemeColorSchemeIndex? index)
        {
            if (index != null)
            {
                switch (index)
                {
                    case MsoThemeColorSchemeIndex.msoThemeAccent1:
                        return MsoThemeColorIndex.msoThemeColorAccent1;
                    case MsoThemeColorSchemeIndex.msoThemeAccent2:
                        return MsoThemeColorIndex.msoThemeColorAccent2;
                    case MsoThemeColorSchemeIndex.msoThemeAccent3:
                        return MsoThemeColorIndex.msoThemeColorAccent3;
                    case MsoThemeColorSchemeIndex.msoThemeAccent4:
                        return MsoThemeColorIndex.msoThemeColorAccent4;
                    case MsoThemeColorSchemeIndex.msoThemeAccent5:
                        return MsoThemeColorIndex.msoThemeColorAccent5;
                    case MsoThemeColorSchemeIndex.msoThemeAccent6:
                        return MsoThemeColorIndex.msoThemeColorAccent6;
                    case MsoThemeColorSchemeIndex.msoThemeDark1:
                        return MsoThemeColorIndex.msoThemeColorDark1;
                    case MsoThemeColorSchemeIndex.msoThemeDark2:
                        return MsoThemeColorIndex.msoThemeColorDark2;
                    case MsoThemeColorSchemeIndex.msoThemeLight1:
                        return MsoThemeColorIndex.msoThemeColorLight1;
                    case MsoThemeColorSchemeIndex.msoThemeLight2:
                        return MsoThemeColorIndex.msoThemeColorLight2;
                    case MsoThemeColorSchemeIndex.msoThemeHyperlink:
                        return MsoThemeColorIndex.msoThemeColorHyperlink;
                    case MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink:
                        return MsoThemeColorIndex.msoThemeColorFollowedHyperlink;
                }
            }

            return MsoThemeColorIndex.msoNotThemeColor;
        }

        private static MsoThemeColorSchemeIndex? GetObjectThemeColorIndex(Slide slide, int r, int g, int b)
        {
            // Slots are scanned in this fixed order, and the first exact match wins. If Dark2 and
            // Accent1 hold the same colour, Dark2 is returned.
            foreach (var themeColorIndex in new List<MsoThemeColorSchemeIndex>()
                     {
                         MsoThemeColorSchemeIndex.msoThemeDark1,
                         MsoThemeColorSchemeIndex.msoThemeDark2,
                         MsoThemeColorSchemeIndex.msoThemeLight1,
                         MsoThemeColorSchemeIndex.msoThemeLight2,
                         MsoThemeColorSchemeIndex.msoThemeAccent1,
                         MsoThemeColorSchemeIndex.msoThemeAccent2,
                         MsoThemeColorSchemeIndex.msoThemeAccent3,
                         MsoThemeColorSchemeIndex.msoThemeAccent4,
                         MsoThemeColorSchemeIndex.msoThemeAccent5,
                         MsoThemeColorSchemeIndex.msoThemeAccent6,
                         MsoThemeColorSchemeIndex.msoThemeHyperlink,
                         MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink
                     })
            {
                // The theme scheme is read from the slide again on every pass, so each lookup
                // costs up to twelve calls into PowerPoint.
                var color = ColorTranslator.FromOle(slide.ThemeColorScheme.Colors(themeColorIndex).RGB);

                // The comparison is exact per channel, with no tolerance; a colour one unit off
                // matches no slot.
                if (color.R == r && color.G == g && color.B == b)
                    return themeColorIndex;
            }

            // Returns null when no slot matches, which ToThemeColorIndex turns into
            // msoNotThemeColor.
            return null;
        }

        //#ColorNameExclusionPrefix
        private static int[,] _rgbThemeValues = new[,]
        {
            { 255, 255, 255 }, //"Background 1"
            { 0, 0, 0 },       //"Text 1"
            { 238, 236, 225 }, //"Background 2"
            { 31, 73, 125 },   //"Text 2"
            { 79, 129, 189 },  //"Accent 1"
            { 192, 80, 77 },   //"Accent 2"
            { 155, 187, 89 },  //"Accent 3"
            { 128, 100, 162 }, //"Accent 4"
            { 75, 172, 198 },  //"Accent 5"
            { 247, 150, 70 }  //"Accent 6"
        };
    }

    /// <summary>
    /// Holds the two font names that GetThemeFonts fills in.
    /// </summary>
    public class ThemeFonts
    {
        public string HeadingFont { get; set; }
        public string BodyFont { get; set; }

        public ThemeFonts()
        {
        }
    }
}
