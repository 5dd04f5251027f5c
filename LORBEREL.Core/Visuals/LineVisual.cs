using System.Collections.Generic;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// A single straight line: a connector of one segment, from <see cref="StartPoint"/> to <see cref="EndPoint"/>,
    /// that is itself that segment.
    /// </summary>
    public class LineVisual : ConnectorVisual
    {
        public LineVisual()
        {
            VisibleSegments = new LineSegments(this);
        }

        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public static implicit operator Segment(LineVisual line)
        {
            return line == null
                ? null
                : new Segment { Name = line.Name, Point1 = line.StartPoint, Point2 = line.EndPoint, LineType = line.LineType };
        }

        private class LineSegments : IEnumerable<Segment>
        {
            private readonly LineVisual _line;

            public LineSegments(LineVisual line)
            {
                _line = line;
            }

            public IEnumerator<Segment> GetEnumerator()
            {
                yield return _line;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
