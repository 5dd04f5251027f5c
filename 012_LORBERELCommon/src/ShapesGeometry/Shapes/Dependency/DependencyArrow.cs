/*
 * Builds a triangular arrowhead whose tip sits on a given point, approached from one of four
 * sides. The constructor picks a generator by connection kind; each generator sets StartPoint at
 * one base corner and adds lines to the tip, to the other base corner, back to the first corner,
 * and to the tip again. Width is the length from base to tip and Height is the base, so Top and
 * Bottom apply them on swapped axes. Any other kind leaves StartPoint unset and Commands empty.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes.Dependency
{
    public class DependencyArrow : PathGeometryBase
    {
        /// <summary>
        /// startPoint is where the tip lands, not the path's start; the base constructor stores
        /// width and height first, so the generators can read Width and Height.
        /// </summary>
        public DependencyArrow(
            Point startPoint, 
            double width, 
            double height, 
            VisualDependencyConnectionKind visualDependencyConnectionKind) 
            : base( width, height)
        {
            GenerateData(startPoint, visualDependencyConnectionKind);
        }

        private void GenerateData(Point startPoint, VisualDependencyConnectionKind visualDependencyConnectionKind)
        {
            switch (visualDependencyConnectionKind)
            {
                case VisualDependencyConnectionKind.Top:
                    GenerateTop(startPoint);
                    break;
                case VisualDependencyConnectionKind.Bottom:
                    GenerateBottom(startPoint);
                    break;
                case VisualDependencyConnectionKind.Left:
                    GenerateLeft(startPoint);
                    break;
                case VisualDependencyConnectionKind.Right:
                    GenerateRight(startPoint);
                    break;
                // Any other kind adds no commands, so the shape has no outline.
                default: 
                    return;
            }
        }

        /// <summary>
        /// Places the base Width below the tip; for tip (100, 50), Width 10 and Height 8 the path
        /// is (104, 60), (100, 50), (96, 60), (104, 60), (100, 50).
        /// </summary>
        private void GenerateBottom(Point startPoint)
        {
            StartPoint = new Point(startPoint.X + Height / 2, startPoint.Y + Width);

            var firstCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X - Height / 2, StartPoint.Y - Width)
            };

            var secondCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X - Height, StartPoint.Y)
            };

            // The third point is computed from the argument and equals StartPoint, which closes
            // the triangle.
            var thirdCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(startPoint.X + Height / 2, startPoint.Y + Width)
            };

            Commands.Add(firstCommand);
            Commands.Add(secondCommand);
            Commands.Add(thirdCommand);
            // The first command is added again, so the edge to the tip is traced twice and the
            // same PathCommand object appears twice in Commands.
            Commands.Add(firstCommand);
        }

        /// <summary>
        /// Places the base Width above the tip; for tip (100, 50), Width 10 and Height 8 the path
        /// is (96, 40), (100, 50), (104, 40), (96, 40), (100, 50).
        /// </summary>
        private void GenerateTop(Point startPoint)
        {
            StartPoint = new Point(startPoint.X - Height / 2, startPoint.Y - Width);

            var firstCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X + Height / 2, StartPoint.Y + Width)
            };

            var secondCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X + Height, StartPoint.Y)
            };

            var thirdCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(startPoint.X - Height / 2, startPoint.Y - Width)
            };

            Commands.Add(firstCommand);
            Commands.Add(secondCommand);
            Commands.Add(thirdCommand);
            Commands.Add(firstCommand);
        }

        /// <summary>
        /// Places the base Width left of the tip; for tip (100, 50), Width 10 and Height 8 the path
        /// is (90, 46), (100, 50), (90, 54), (90, 46), (100, 50).
        /// </summary>
        private void GenerateLeft(Point startPoint)
        {
            StartPoint = new Point(startPoint.X - Width, startPoint.Y - Height / 2);

            var firstCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X + Width, StartPoint.Y + Height / 2)
            };

            var secondCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X, StartPoint.Y + Height)
            };

            var thirdCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(startPoint.X - Width, startPoint.Y - Height / 2)
            };

            Commands.Add(firstCommand);
            Commands.Add(secondCommand);
            Commands.Add(thirdCommand);
            Commands.Add(firstCommand);
        }

        /// <summary>
        /// Places the base Width right of the tip; for tip (100, 50), Width 10 and Height 8 the
        /// path is (110, 54), (100, 50), (110, 46), (110, 54), (100, 50).
        /// </summary>
        private void GenerateRight(Point startPoint)
        {
            StartPoint = new Point(startPoint.X + Width, startPoint.Y + Height / 2);

            var firstCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X - Width, StartPoint.Y - Height / 2)
            };

            var secondCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(StartPoint.X, StartPoint.Y - Height)
            };

            var thirdCommand = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(startPoint.X + Width, startPoint.Y + Height / 2)
            };

            Commands.Add(firstCommand);
            Commands.Add(secondCommand);
            Commands.Add(thirdCommand);
            Commands.Add(firstCommand);
        }
    }
}
