/*
 * Turns a ShapeRequest into a concrete path or rectangle geometry sized by the request's width and
 * height. GetShape switches on the visual shape type and maps several related types, such as the
 * task, timeband, elapsed-time and milestone variants, onto one shared geometry class. For
 * triangles and arrows it also reads the layout transform to pick a mirrored variant. Every
 * returned object gets the same two numbers, and nothing here scales or checks them. Shape types
 * without a case end in an exception.
 */
using System;
using LORBEREL.Common.ShapesGeometry.Model;
using LORBEREL.Common.ShapesGeometry.Shapes;

namespace LORBEREL.Common.ShapesGeometry
{
    public static class ShapeFactory
    {
        /// <summary>
        /// Width and Height are read once and passed unchanged to whichever constructor the case
        /// selects; a type absent from the switch throws NotImplementedException rather than
        /// returning null.
        /// </summary>
        public static ShapeGeometryBase GetShape(ShapeRequest shapeRequest)
        {
            double w = shapeRequest.Width;
            double h = shapeRequest.Height;
            switch (shapeRequest.ShapeType)
            {
                // Flag and Void both yield the same right-pointing triangle that a horizontally
                // flipped Triangle gets.
                case VisualShapeType.Flag:
                case VisualShapeType.Void:
                    return new TriangleRight(w, h);
                // Transform is tested against VerticalFlip first, then HorizontalFlip; any other
                // value, including no transform, gives the downward triangle.
                case VisualShapeType.Triangle:
                    if (shapeRequest.Transform == LayoutTransformTypes.VerticalFlip)
                        return new TriangleUp(w, h);
                    if (shapeRequest.Transform == LayoutTransformTypes.HorizontalFlip)
                        return new TriangleRight(w, h);
                    return new TriangleDown(w, h);
                case VisualShapeType.Diamond:
                    return new Diamond(w, h);
                case VisualShapeType.Square:
                    return new Square(w, h);
                // All five rectangle variants get the same plain Rectangle geometry.
                case VisualShapeType.RectangleTimeband:
                case VisualShapeType.RectangleTask:
                case VisualShapeType.RectangleElapsedTime:
                case VisualShapeType.RectangleSwimlane:
                case VisualShapeType.RectangleSwimlaneActivity:
                    return new Rectangle(w, h);
                // The ellipse variants are built as RoundedRectangle, not Circle; Circle is
                // reached only through VisualShapeType.Circle.
                case VisualShapeType.EllipseTask:
                case VisualShapeType.EllipseTimeband:
                case VisualShapeType.EllipseElapsedTime:
                    return new RoundedRectangle(w, h);
                case VisualShapeType.TrapezoidFlipped:
                    return new Trapezoid(w, h);
                case VisualShapeType.Parallelogram:
                    return new Paralelogram(w, h);
                case VisualShapeType.ChevronMilestone:
                    return new ChevronMiletone(w, h);
                case VisualShapeType.ChevronTask:
                    return new ChevronTask(w, h);
                case VisualShapeType.Teardrop:
                    return new Teardrop(w, h);
                case VisualShapeType.LeafMilestone:
                case VisualShapeType.LeafTask:
                case VisualShapeType.LeafTimeband:
                case VisualShapeType.LeafElapsedTime:
                    return new Leaf(w, h);
                // For the up and down arrows only VerticalFlip swaps direction and HorizontalFlip
                // is ignored, while RightArrow reacts only to HorizontalFlip.
                case VisualShapeType.UpArrow:
                    if (shapeRequest.Transform == LayoutTransformTypes.VerticalFlip)
                        return new ArrowDown(w, h);
                    return new ArrowUp(w, h);
                case VisualShapeType.DownArrow:
                    if (shapeRequest.Transform == LayoutTransformTypes.VerticalFlip)
                        return new ArrowUp(w, h);
                    return new ArrowDown(w, h);
                case VisualShapeType.RightArrow:
                    if (shapeRequest.Transform == LayoutTransformTypes.HorizontalFlip)
                        return new ArrowLeft(w, h);
                    return new ArrowRight(w, h);
                case VisualShapeType.Cross:
                    return new Cross(w, h);
                case VisualShapeType.Star5Point:
                    return new Star5(w, h);
                case VisualShapeType.Star8Point:
                    return new Star8(w, h);
                case VisualShapeType.Heart:
                    return new Heart(w, h);
                case VisualShapeType.ModernTask:
                case VisualShapeType.ModernTimeband:
                case VisualShapeType.ModernElapsedTime:
                    return new Modern(w, h);
                case VisualShapeType.RoundedCornerRectangleTask:
                case VisualShapeType.RoundedCornerRectangleMilestone:
                case VisualShapeType.RoundedCornerRectangleTimeband:
                case VisualShapeType.RoundedCornerRectangleElapsedTime:
                    return new RoundedCornerRectangle(w, h);
                case VisualShapeType.TopRoundedRectangleTimeband:
                    return new TopRoundedRectangle(w, h);
                case VisualShapeType.BottomRoundedRectangleTimeband:
                    return new BottomRoundedRectangle(w, h);
                // The middle timeband piece gets a plain Rectangle, unlike its top and bottom
                // counterparts, which have their own rounded classes.
                case VisualShapeType.MiddleRoundedRectangleTimeband:
                    return new Rectangle(w, h);
                case VisualShapeType.Pentagon:
                    return new Pentagon(w, h);
                case VisualShapeType.DoubleArrow:
                    return new DoubleArrow(w, h);
                case VisualShapeType.Circle:
                    return new Circle(w, h);
                // LeftFlag uses the left-pointing triangle, where Flag uses the right-pointing
                // one.
                case VisualShapeType.LeftFlag:
                    return new TriangleLeft(w,h);
                case VisualShapeType.Wave:
                    return new Wave(w, h);
            }

            // Reached only when ShapeType has no case above; the message carries ShapeType's
            // ToString text.
            throw new NotImplementedException("Requested shape type: " + shapeRequest.ShapeType.ToString());
        }
    }
}
