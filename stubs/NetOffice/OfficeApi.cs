// Stand-in for NetOffice's Office API (NetOffice.OfficeApi) as PowerPoint hands it out: colours, fills, gradient
// stops, the theme (colour and font schemes) and the text model of a shape (TextRange2, Font2, ParagraphFormat2).
// PowerPoint is a host program that is not rebuilt: these are in-memory objects that keep what is set and give it
// back. Text bounds are estimated from the font size and spacing (about half an em a character), not rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NetOffice.OfficeApi.Enums;

namespace NetOffice.OfficeApi
{
    public class ThemeColor : COMObject
    {
        public int RGB { get; set; }
    }

    /// <summary>The twelve colours of a theme, as OLE colours (0x00BBGGRR).</summary>
    public class ThemeColorScheme : COMObject
    {
        private readonly Dictionary<MsoThemeColorSchemeIndex, ThemeColor> _colors = new Dictionary<MsoThemeColorSchemeIndex, ThemeColor>();

        public ThemeColorScheme()
        {
            // Office's default theme colours (text/background dark and light, six accents, hyperlinks)
            var defaults = new[] { 0x000000, 0xFFFFFF, 0x7D491F, 0xE1ECEE, 0xBD814F, 0x4D50C0, 0x59BB9B, 0xA26480, 0xC6AC4B, 0x4696F7, 0xFF0000, 0x800080 };
            for (var i = 0; i < defaults.Length; i++)
                _colors[(MsoThemeColorSchemeIndex)(i + 1)] = new ThemeColor { RGB = defaults[i] };
        }

        public ThemeColor Colors(MsoThemeColorSchemeIndex index) => _colors[index];

        internal int Rgb(MsoThemeColorIndex index) => _colors[(MsoThemeColorSchemeIndex)(int)index].RGB;
    }

    public class ThemeFont : COMObject
    {
        private readonly Func<string> _get;
        private readonly Action<string> _set;

        internal ThemeFont(Func<string> get, Action<string> set)
        {
            _get = get;
            _set = set;
        }

        public string Name
        {
            get => _get();
            set => _set(value);
        }
    }

    public class ThemeFonts : COMObject
    {
        private readonly Dictionary<MsoFontLanguageIndex, ThemeFont> _fonts = new Dictionary<MsoFontLanguageIndex, ThemeFont>();

        internal ThemeFonts(Func<string> latinGet, Action<string> latinSet)
        {
            _fonts[MsoFontLanguageIndex.msoThemeLatin] = new ThemeFont(latinGet, latinSet);
            foreach (var index in new[] { MsoFontLanguageIndex.msoThemeComplexScript, MsoFontLanguageIndex.msoThemeEastAsian })
            {
                string name = string.Empty;
                _fonts[index] = new ThemeFont(() => name, v => name = v);
            }
        }

        public ThemeFont this[MsoFontLanguageIndex index] => _fonts[index];
    }

    public class ThemeFontScheme : COMObject
    {
        public ThemeFonts MajorFont { get; internal set; }
        public ThemeFonts MinorFont { get; internal set; }
    }

    public class OfficeTheme : COMObject
    {
        public ThemeColorScheme ThemeColorScheme { get; internal set; } = new ThemeColorScheme();
        public ThemeFontScheme ThemeFontScheme { get; internal set; } = new ThemeFontScheme();
    }

    /// <summary>A colour: an OLE RGB value, or a theme colour whose RGB the theme gives.</summary>
    public class ColorFormat : COMObject
    {
        private readonly Func<ThemeColorScheme> _scheme;
        private int _rgb;
        private MsoThemeColorIndex _themeColor;

        internal ColorFormat(Func<ThemeColorScheme> scheme, int rgb = 0, MsoThemeColorIndex themeColor = MsoThemeColorIndex.msoNotThemeColor)
        {
            _scheme = scheme;
            _rgb = rgb;
            _themeColor = themeColor;
        }

        public int RGB
        {
            get => _themeColor == MsoThemeColorIndex.msoNotThemeColor ? _rgb : _scheme().Rgb(_themeColor);
            set
            {
                _rgb = value;
                _themeColor = MsoThemeColorIndex.msoNotThemeColor;
            }
        }

        public MsoThemeColorIndex ObjectThemeColor
        {
            get => _themeColor;
            set => _themeColor = value;
        }

        internal void CopyFrom(ColorFormat other)
        {
            _rgb = other._rgb;
            _themeColor = other._themeColor;
        }
    }

    public class GradientStop : COMObject
    {
        public ColorFormat Color { get; internal set; }
        public float Position { get; set; }
        public float Transparency { get; set; }
    }

    public class GradientStops : COMObject, IEnumerable
    {
        private readonly List<GradientStop> _stops;
        private readonly Func<ThemeColorScheme> _scheme;

        internal GradientStops(List<GradientStop> stops, Func<ThemeColorScheme> scheme)
        {
            _stops = stops;
            _scheme = scheme;
        }

        public int Count => _stops.Count;

        public GradientStop this[int index] => _stops[index - 1];

        public void Insert(int RGB, float Position, object Transparency = null, object Index = null)
        {
            var stop = new GradientStop { Color = new ColorFormat(_scheme, RGB), Position = Position, Transparency = Convert.ToSingle(Transparency ?? 0f) };
            var index = Index == null ? _stops.Count + 1 : Convert.ToInt32(Index);
            if (index < 1 || index > _stops.Count + 1)
                throw new COMException("GradientStops.Insert: index " + index + " is out of range.");
            _stops.Insert(index - 1, stop);
        }

        public void Delete(object Index = null)
        {
            var index = Index == null ? _stops.Count : Convert.ToInt32(Index);
            if (index < 1 || index > _stops.Count)
                throw new COMException("GradientStops.Delete: index " + index + " is out of range.");
            _stops.RemoveAt(index - 1);
        }

        public IEnumerator GetEnumerator() => _stops.ToList().GetEnumerator();
    }

    /// <summary>A fill: solid or a gradient (whose stops it keeps), its colours and transparency.</summary>
    public class FillFormat : COMObject
    {
        private readonly Func<ThemeColorScheme> _scheme;
        private readonly List<GradientStop> _stops = new List<GradientStop>();

        internal FillFormat(Func<ThemeColorScheme> scheme, bool visible, MsoThemeColorIndex foreTheme, int foreRgb = 0)
        {
            _scheme = scheme;
            Visible = visible ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            ForeColor = new ColorFormat(scheme, foreRgb, foreTheme);
            BackColor = new ColorFormat(scheme, 0xFFFFFF);
        }

        public MsoTriState Visible { get; set; }
        public MsoFillType Type { get; private set; } = MsoFillType.msoFillSolid;
        public ColorFormat ForeColor { get; }
        public ColorFormat BackColor { get; }
        public float Transparency { get; set; }
        public MsoTriState RotateWithObject { get; set; } = MsoTriState.msoTrue;

        public void Solid()
        {
            Type = MsoFillType.msoFillSolid;
            Visible = MsoTriState.msoTrue;
            _stops.Clear();
        }

        /// <summary>A gradient from the fore colour to the back colour: two stops.</summary>
        public void TwoColorGradient(MsoGradientStyle Style, int Variant)
        {
            Type = MsoFillType.msoFillGradient;
            Visible = MsoTriState.msoTrue;
            _stops.Clear();
            _stops.Add(new GradientStop { Color = new ColorFormat(_scheme), Position = 0 });
            _stops[0].Color.CopyFrom(ForeColor);
            _stops.Add(new GradientStop { Color = new ColorFormat(_scheme), Position = 1 });
            _stops[1].Color.CopyFrom(BackColor);
        }

        public GradientStops GradientStops
        {
            get
            {
                if (Type != MsoFillType.msoFillGradient)
                    throw new COMException("FillFormat.GradientStops: the fill is not a gradient.");
                return new GradientStops(_stops, _scheme);
            }
        }
    }

    public class ReflectionFormat : COMObject
    {
        public MsoReflectionType Type { get; set; }
    }

    public class BulletFormat2 : COMObject
    {
        public MsoBulletType Type { get; set; }
    }

    public class ParagraphFormat2 : COMObject
    {
        public BulletFormat2 Bullet { get; } = new BulletFormat2();
        public MsoParagraphAlignment Alignment { get; set; } = MsoParagraphAlignment.msoAlignLeft;
        public float FirstLineIndent { get; set; }
        public float LeftIndent { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
    }

    /// <summary>
    /// The font of a text range. The font of a whole text passes what is set on to the fonts of its paragraphs.
    /// </summary>
    public class Font2 : COMObject
    {
        private readonly List<Font2> _parts = new List<Font2>();
        private string _name;
        private float _size;
        private MsoTriState _bold = MsoTriState.msoFalse;
        private MsoTriState _italic = MsoTriState.msoFalse;
        private MsoTextUnderlineType _underline = MsoTextUnderlineType.msoNoUnderline;
        private float _spacing;

        internal Font2(Func<ThemeColorScheme> scheme, string name, float size, MsoThemeColorIndex color)
        {
            _name = name;
            _size = size;
            Fill = new FillFormat(scheme, true, color);
        }

        internal Font2 Part(Func<ThemeColorScheme> scheme)
        {
            var part = new Font2(scheme, _name, _size, MsoThemeColorIndex.msoNotThemeColor)
            {
                _bold = _bold, _italic = _italic, _underline = _underline, _spacing = _spacing
            };
            part.Fill.ForeColor.CopyFrom(Fill.ForeColor);
            _parts.Add(part);
            return part;
        }

        private void Set(Action<Font2> set)
        {
            set(this);
            _parts.ForEach(set);
        }

        public string Name { get => _name; set => Set(f => f._name = value); }
        public float Size { get => _size; set => Set(f => f._size = value); }
        public MsoTriState Bold { get => _bold; set => Set(f => f._bold = value); }
        public MsoTriState Italic { get => _italic; set => Set(f => f._italic = value); }
        public MsoTextUnderlineType UnderlineStyle { get => _underline; set => Set(f => f._underline = value); }
        public float Spacing { get => _spacing; set => Set(f => f._spacing = value); }
        public FillFormat Fill { get; }

        internal bool SameAs(Font2 other) =>
            _name == other._name && _size.Equals(other._size) && _bold == other._bold && _italic == other._italic &&
            _underline == other._underline && _spacing.Equals(other._spacing) && Fill.ForeColor.RGB == other.Fill.ForeColor.RGB;
    }

    /// <summary>The text of a shape with its font, paragraph format and frame settings.</summary>
    public class TextBody
    {
        private readonly Func<ThemeColorScheme> _scheme;
        private readonly Dictionary<int, Font2> _paragraphFonts = new Dictionary<int, Font2>();
        private string _text = string.Empty;

        public TextBody(Func<ThemeColorScheme> scheme, string fontName, float fontSize, MsoThemeColorIndex color)
        {
            _scheme = scheme;
            Font = new Font2(scheme, fontName, fontSize, color);
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? string.Empty;
                _paragraphFonts.Clear();
            }
        }

        public Font2 Font { get; }
        public ParagraphFormat2 ParagraphFormat { get; } = new ParagraphFormat2();
        public float MarginLeft { get; set; } = 7.2f;
        public float MarginRight { get; set; } = 7.2f;
        public float MarginTop { get; set; } = 3.6f;
        public float MarginBottom { get; set; } = 3.6f;
        public MsoAutoSize AutoSize { get; set; }
        public MsoTriState WordWrap { get; set; } = MsoTriState.msoTrue;
        public MsoHorizontalAnchor HorizontalAnchor { get; set; } = MsoHorizontalAnchor.msoAnchorNone;
        public MsoVerticalAnchor VerticalAnchor { get; set; } = MsoVerticalAnchor.msoAnchorTop;

        /// <summary>The width the text may take before it wraps (the shape's width less the margins).</summary>
        public Func<float> AvailableWidth { get; set; } = () => float.MaxValue;

        internal string[] Paragraphs => _text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

        internal Font2 ParagraphFont(int paragraph)
        {
            if (!_paragraphFonts.TryGetValue(paragraph, out var font))
                _paragraphFonts[paragraph] = font = Font.Part(_scheme);
            return font;
        }

        internal void SetParagraph(int paragraph, string text)
        {
            var paragraphs = Paragraphs;
            paragraphs[paragraph - 1] = text ?? string.Empty;
            _text = string.Join("\r", paragraphs);
        }

        internal int RunCount
        {
            get
            {
                var fonts = Enumerable.Range(1, Paragraphs.Length)
                    .Select(p => _paragraphFonts.TryGetValue(p, out var f) ? f : Font).ToList();
                var runs = 1;
                for (var i = 1; i < fonts.Count; i++)
                    if (!fonts[i].SameAs(fonts[i - 1])) runs++;
                return _text.Length == 0 ? 0 : runs;
            }
        }

        /// <summary>The size the text takes: about half an em a character plus the spacing, 1.2 em a line.</summary>
        internal (float width, float height) Bounds(int paragraph)
        {
            float width = 0, height = 0;
            var paragraphs = Paragraphs;
            for (var p = 1; p <= paragraphs.Length; p++)
            {
                if (paragraph != 0 && p != paragraph) continue;
                var font = _paragraphFonts.TryGetValue(p, out var f) ? f : Font;
                var charWidth = font.Size * (font.Bold == MsoTriState.msoTrue ? 0.55f : 0.5f) + font.Spacing;
                var maxWidth = WordWrap == MsoTriState.msoTrue ? Math.Max(AvailableWidth(), charWidth) : float.MaxValue;
                foreach (var line in Wrap(paragraphs[p - 1], charWidth, maxWidth))
                {
                    width = Math.Max(width, line * charWidth);
                    height += font.Size * 1.2f;
                }
            }
            return (width, height);
        }

        private static IEnumerable<int> Wrap(string text, float charWidth, float maxWidth)
        {
            var line = 0;
            foreach (var word in text.Split(' '))
            {
                var length = line == 0 ? word.Length : line + 1 + word.Length;
                if (line > 0 && length * charWidth > maxWidth)
                {
                    yield return line;
                    line = word.Length;
                }
                else
                {
                    line = length;
                }
            }
            yield return line;
        }
    }

    /// <summary>The whole text of a shape, one of its paragraphs, or its runs.</summary>
    public class TextRange2 : COMObject
    {
        private readonly TextBody _body;
        private readonly int _paragraph;
        private readonly Func<ThemeColorScheme> _scheme;
        private readonly int _count;

        internal TextRange2(TextBody body, Func<ThemeColorScheme> scheme, int paragraph = 0, int count = 1)
        {
            _body = body;
            _scheme = scheme;
            _paragraph = paragraph;
            _count = count;
        }

        public string Text
        {
            get => _paragraph == 0 ? _body.Text : _body.Paragraphs[_paragraph - 1];
            set
            {
                if (_paragraph == 0) _body.Text = value;
                else _body.SetParagraph(_paragraph, value);
            }
        }

        public Font2 Font => _paragraph == 0 ? _body.Font : _body.ParagraphFont(_paragraph);

        public ParagraphFormat2 ParagraphFormat => _body.ParagraphFormat;

        public int Count => _count;

        public TextRange2 Runs() => new TextRange2(_body, _scheme, _paragraph, _body.RunCount);

        public TextRange2 Paragraphs => new TextRange2(_body, _scheme, 0, _body.Paragraphs.Length);

        public TextRange2 this[int index]
        {
            get
            {
                if (index < 1 || index > _body.Paragraphs.Length)
                    throw new COMException("TextRange2: paragraph " + index + " does not exist.");
                return new TextRange2(_body, _scheme, index);
            }
        }

        public float BoundWidth => _body.Bounds(_paragraph).width;

        public float BoundHeight => _body.Bounds(_paragraph).height;
    }
}
