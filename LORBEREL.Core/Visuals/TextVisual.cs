using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// A text box. The font is kept in <see cref="Font"/>; FontFamily, FontSize and the style flags read and write it.
    /// </summary>
    public class TextVisual : Visual
    {
        public string Text { get; set; }

        public Hyperlink Hyperlink { get; set; }

        public FontSettings Font { get; set; } = new FontSettings();

        public string FontFamily
        {
            get => Font.FontName;
            set => Font.FontName = value;
        }

        public int FontSize
        {
            get => Font.FontSize;
            set => Font.FontSize = value;
        }

        public bool IsBold
        {
            get => Font.IsBold;
            set => Font.IsBold = value;
        }

        public bool IsItalic
        {
            get => Font.IsItalic;
            set => Font.IsItalic = value;
        }

        public bool IsUnderlined
        {
            get => Font.IsUnderlined;
            set => Font.IsUnderlined = value;
        }

        public FillType BackgroundFill { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public bool WrapText { get; set; }

        public TextAutoSize AutoSizeText { get; set; }

        /// <summary>The text runs bottom to top (the box is turned by 270 degrees).</summary>
        public bool IsVertical { get; set; }
    }
}
