/*
 * Plain property bags that describe a text frame's layout and text, nested as frame, text range
 * and paragraph format. None of them has behaviour of its own.
 */
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core.Visuals;

namespace LORBEREL.Drivers.PptComApi
{
    public class TextFrameSettings
    {
        public TextRangeSettings TextRange { get; set; }
        public bool WordWrap { get; set; }
        public MsoAutoSize AutoSize { get; set; }
        public MsoHorizontalAnchor HorizontalAnchor { get; set; }
        public MsoVerticalAnchor VerticalAnchor { get; set; }
    }

    public class TextRangeSettings
    {
        public string Text { get; set; }
        public FontSettings2 Font { get; set; }
        public LORBEREL.Common.Dom.Color TextColor { get; set; }
        /// <summary>
        /// This resolves to the ParagraphFormat declared below in this namespace, because types in
        /// the enclosing namespace are found before those imported from NetOffice.PowerPointApi.
        /// </summary>
        public ParagraphFormat ParagraphFormat { get; set; }
        public MsoThemeColorIndex ThemeColor { get; set; }
        public bool HasMultipleRuns { get; set; }
    }

    public class ParagraphFormat
    {
        public MsoBulletType BulletType { get; set; }
        public HorizontalAlignment Alignment { get; set; }
        public float FirstLineIndent { get; set; }
        public float LeftIndent { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        
    }
}
