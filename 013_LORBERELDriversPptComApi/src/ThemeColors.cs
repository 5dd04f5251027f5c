/*
 * Builds, once per slide, a lookup from OLE RGB value to the slide's theme color slot, so
 * renderers can link a color to a theme slot instead of a fixed RGB. The constructor reads the
 * twelve listed scheme colors from the slide's ThemeColorScheme. GetThemeColorIndex converts a
 * color to OLE, maps a hit to MsoThemeColorIndex and returns msoNotThemeColor otherwise. The map
 * is filled only in the constructor, so an existing instance does not see later theme edits on the
 * slide.
 */
using System.Collections.Generic;
using System.Drawing;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;

namespace LORBEREL.Drivers.PptComApi
{
    public class ThemeColors
    {
        private readonly Slide _slide;
        /// <summary>
        /// The key is the OLE RGB integer of a scheme color, and the value is the slot that first
        /// produced it.
        /// </summary>
        private readonly Dictionary<int, MsoThemeColorSchemeIndex> _themeColorsMap = new Dictionary<int, MsoThemeColorSchemeIndex>();

        public ThemeColors(Slide slide)
        {
            _slide = slide;
            CaptureRgbValues();
        }

        private void CaptureRgbValues()
        {
            using (var ts = _slide.ThemeColorScheme)
            {
                // List order decides duplicates: if two slots share an RGB, the earlier one wins.
                // For example, if Dark1 and Dark2 were both black, black would map to Dark1.
                var indices = new List<MsoThemeColorSchemeIndex>
                {
                    MsoThemeColorSchemeIndex.msoThemeDark1,
                    MsoThemeColorSchemeIndex.msoThemeDark2,
                    MsoThemeColorSchemeIndex.msoThemeLight1, //Did switch of Text - Background colors because Powerpoint does it. Not a bug.
                    MsoThemeColorSchemeIndex.msoThemeLight2,
                    MsoThemeColorSchemeIndex.msoThemeAccent1,
                    MsoThemeColorSchemeIndex.msoThemeAccent2,
                    MsoThemeColorSchemeIndex.msoThemeAccent3,
                    MsoThemeColorSchemeIndex.msoThemeAccent4,
                    MsoThemeColorSchemeIndex.msoThemeAccent5,
                    MsoThemeColorSchemeIndex.msoThemeAccent6,
                    MsoThemeColorSchemeIndex.msoThemeHyperlink,
                    MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink
                };

                foreach (var index in indices)
                {
                    // Each scheme color object is disposed right after its RGB is read.
                    using (var t = ts.Colors(index))
                    {
                        if (_themeColorsMap.ContainsKey(t.RGB))
                        {
                            continue;
                        }

                        _themeColorsMap.Add(t.RGB, index);
                    }
                }
            }
        }

        /// <summary>
        /// Only an exact OLE value matches; a color one unit off every slot gets msoNotThemeColor
        /// and is written as plain RGB by the renderers.
        /// </summary>
        public MsoThemeColorIndex GetThemeColorIndex(Color color)
        {
            if (_themeColorsMap.TryGetValue(ColorTranslator.ToOle(color), out var index))
            {
                return SchemeIndexToIndex(index);
            }

            return MsoThemeColorIndex.msoNotThemeColor;
        }

        /// <summary>
        /// The scheme-index and theme-color-index enums are separate types, so each of the twelve
        /// slots is translated explicitly; any other value maps to msoNotThemeColor.
        /// </summary>
        private MsoThemeColorIndex SchemeIndexToIndex(MsoThemeColorSchemeIndex index)
        {
            switch (index)
            {
                case MsoThemeColorSchemeIndex.msoThemeDark1: return MsoThemeColorIndex.msoThemeColorDark1;
                case MsoThemeColorSchemeIndex.msoThemeLight1: return MsoThemeColorIndex.msoThemeColorLight1;
                case MsoThemeColorSchemeIndex.msoThemeDark2: return MsoThemeColorIndex.msoThemeColorDark2;
                case MsoThemeColorSchemeIndex.msoThemeLight2: return MsoThemeColorIndex.msoThemeColorLight2;
                case MsoThemeColorSchemeIndex.msoThemeAccent1: return MsoThemeColorIndex.msoThemeColorAccent1;
                case MsoThemeColorSchemeIndex.msoThemeAccent2: return MsoThemeColorIndex.msoThemeColorAccent2;
                case MsoThemeColorSchemeIndex.msoThemeAccent3: return MsoThemeColorIndex.msoThemeColorAccent3;
                case MsoThemeColorSchemeIndex.msoThemeAccent4: return MsoThemeColorIndex.msoThemeColorAccent4;
                case MsoThemeColorSchemeIndex.msoThemeAccent5: return MsoThemeColorIndex.msoThemeColorAccent5;
                case MsoThemeColorSchemeIndex.msoThemeAccent6: return MsoThemeColorIndex.msoThemeColorAccent6;
                case MsoThemeColorSchemeIndex.msoThemeHyperlink: return MsoThemeColorIndex.msoThemeColorHyperlink;
                case MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink: return MsoThemeColorIndex.msoThemeColorFollowedHyperlink;
                default: return MsoThemeColorIndex.msoNotThemeColor;
            }
        }
    }
}
