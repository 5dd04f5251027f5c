// Stand-in for NetOffice's PowerPoint presentation (NetOffice.PowerPointApi): its slides and its design, whose
// theme holds the colour scheme the slides share and the font scheme (kept in MajorLatinFont / MinorLatinFont).
// PowerPoint is a host program that is not rebuilt: an in-memory model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NetOffice.OfficeApi;
using NetOffice.PowerPointApi.Enums;

namespace NetOffice.PowerPointApi
{
    public partial class Presentation : COMObject
    {
        private Designs _designs;
        private Slides _slides;

        public Designs Designs => _designs ?? (_designs = new Designs(new Design(new Master(CreateTheme()))));

        public Slides Slides => _slides ?? (_slides = new Slides(() => Designs[1].SlideMaster.Theme.ThemeColorScheme));

        private OfficeTheme CreateTheme()
        {
            return new OfficeTheme
            {
                ThemeFontScheme = new ThemeFontScheme
                {
                    MajorFont = new ThemeFonts(() => MajorLatinFont, v => MajorLatinFont = v),
                    MinorFont = new ThemeFonts(() => MinorLatinFont, v => MinorLatinFont = v)
                }
            };
        }
    }

    public class Master : COMObject
    {
        internal Master(OfficeTheme theme)
        {
            Theme = theme;
        }

        public OfficeTheme Theme { get; }
    }

    public class Design : COMObject
    {
        internal Design(Master slideMaster)
        {
            SlideMaster = slideMaster;
        }

        public Master SlideMaster { get; }
    }

    public class Designs : COMObject, IEnumerable
    {
        private readonly List<Design> _designs;

        internal Designs(params Design[] designs)
        {
            _designs = designs.ToList();
        }

        public int Count => _designs.Count;

        public Design this[object index] => _designs[Convert.ToInt32(index) - 1];

        public IEnumerator GetEnumerator() => _designs.GetEnumerator();
    }

    public class Slides : COMObject, IEnumerable
    {
        private readonly List<Slide> _slides = new List<Slide>();
        private readonly Func<ThemeColorScheme> _themeColorScheme;

        internal Slides(Func<ThemeColorScheme> themeColorScheme)
        {
            _themeColorScheme = themeColorScheme;
        }

        public int Count => _slides.Count;

        public Slide this[object index]
        {
            get
            {
                var position = Convert.ToInt32(index);
                if (position < 1 || position > _slides.Count)
                    throw new COMException("Slides: slide " + index + " does not exist.");
                return _slides[position - 1];
            }
        }

        /// <summary>Adds an empty slide at the position given (from 1) that uses the presentation's theme.</summary>
        public Slide Add(int index, PpSlideLayout layout)
        {
            var slide = new Slide(_themeColorScheme()) { Name = "Slide" + (_slides.Count + 1) };
            _slides.Insert(index - 1, slide);
            return slide;
        }

        public IEnumerator GetEnumerator() => _slides.GetEnumerator();
    }
}
