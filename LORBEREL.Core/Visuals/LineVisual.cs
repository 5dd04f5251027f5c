namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// A single straight line, from <see cref="StartPoint"/> to <see cref="EndPoint"/>; the line renderer reads it as
    /// the one segment it draws.
    /// </summary>
    public class LineVisual : ConnectorVisual
    {
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public static implicit operator Segment(LineVisual line)
        {
            return line == null
                ? null
                : new Segment { Name = line.Name, Point1 = line.StartPoint, Point2 = line.EndPoint, LineType = line.LineType };
        }
    }
}
