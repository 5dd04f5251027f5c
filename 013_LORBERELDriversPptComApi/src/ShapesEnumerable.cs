/*
 * Wraps a PowerPoint Shapes collection so it can be iterated as a typed IEnumerable of Shape.
 */
using System.Collections;
using System.Collections.Generic;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;

namespace LORBEREL.Drivers.PptComApi
{
    internal class ShapesEnumerable
    {
        private Shapes _shapes;

        public ShapesEnumerable(Shapes shapes)
        {
            _shapes = shapes;
        }

        public IEnumerable<Shape> ToEnumerable()
        {
            // Lazy: each shape is yielded as the loop reaches it, and nothing is read before
            // enumeration starts.
            foreach (Shape shape in _shapes)
            {
                yield return shape;
            }
        }
    }
}
