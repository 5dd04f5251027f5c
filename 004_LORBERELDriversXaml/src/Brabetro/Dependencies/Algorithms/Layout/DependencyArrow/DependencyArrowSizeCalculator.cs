using System;
using LORBEREL.Common;
using LORBEREL.Common.Dom.Styles;

namespace Brabetro.Dependencies.Algorithms.Layout.DependencyArrow
{
    /// <summary>
    /// The size of a dependency's arrowhead as PowerPoint draws it: a multiple of the line weight, two times for a
    /// small (narrow / short) head, three for a medium one and five for a big (wide / long) one. Width is the
    /// length along the line, Height the breadth across it. A line without an arrowhead has none.
    /// </summary>
    public class DependencyArrowSizeCalculator
    {
        private readonly DependencyLineEndDecorationKind _kind;
        private readonly DependencyLineEndDecorationWidth _width;
        private readonly DependencyLineEndDecorationLength _length;
        private readonly float _lineWeight;

        public DependencyArrowSizeCalculator(DependencyLineEndDecorationKind kind, DependencyLineEndDecorationWidth width,
            DependencyLineEndDecorationLength length, float lineWeight)
        {
            _kind = kind;
            _width = width;
            _length = length;
            _lineWeight = lineWeight;
        }

        public Size GetArrowSize()
        {
            if (_kind == DependencyLineEndDecorationKind.None)
            {
                return new Size(0, 0);
            }

            return new Size(Factor((int)_length) * _lineWeight, Factor((int)_width) * _lineWeight);
        }

        private static double Factor(int size)
        {
            switch (size)
            {
                case 0:
                    return 2;
                case 1:
                    return 3;
                case 2:
                    return 5;
                default:
                    throw new ArgumentOutOfRangeException(nameof(size));
            }
        }
    }
}
