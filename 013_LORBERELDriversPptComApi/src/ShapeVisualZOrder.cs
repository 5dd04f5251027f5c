/*
 * Restacks the Brabetro shapes on a slide so that shapes with a higher level from
 * renderedVisualsZOrder sit above lower ones. Arrange reads each Brabetro shape in the cache with
 * its level and current z-order position, then checks whether any level's positions overlap those
 * of the next level. Only in that case does it bring every shape to the front in ascending level
 * order, so the shapes handled last end up on top. Shapes whose name has no entry get level 0.
 */
using System.Collections.Generic;
using System.Linq;
using DataObjects;
using LORBEREL.Common;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;

namespace LORBEREL.Drivers.PptComApi
{
    public class ShapeVisualZOrder
    {
        public static void Arrange(ShapesCache shapesCache, Dictionary<string, int> renderedVisualsZOrder)
        {
            var shapes = GetShapesInfo(shapesCache.AllShapes, renderedVisualsZOrder).ToList();

            // Returning early avoids one bring-to-front call per shape when the stacking already
            // follows the levels.
            if (ShouldUpdateZOrder(shapes) == false)
                return;

            // OrderBy is stable, so shapes that share a level are brought forward in cache order
            // and end up stacked in that order.
            foreach (var shape in GetShapesOrderedByLevel(shapes))
            {
                shape.ZOrder(MsoZOrderCmd.msoBringToFront);
            }
        }
       

        private static bool ShouldUpdateZOrder(List<ShapeLevel> shapes)
        {
            bool shouldUpdateZOrder = false;
            using (new DurationLogger($"{nameof(ShapeVisualZOrder)}.{nameof(ShouldUpdateZOrder)}"))
            {
                shouldUpdateZOrder = ShouldUpdateZOrderCore(shapes);
            }
            return shouldUpdateZOrder;
        }

        private static bool ShouldUpdateZOrderCore(List<ShapeLevel> shapes)
        {
            // Groups the shapes by level in ascending order and keeps each level's lowest and
            // highest current position. Example: levels 0 and 1 with positions 1–5 and 3–8 overlap
            // because 5 ≥ 3, so a reorder is needed; ranges 1–2 and 3–8 need none.
            var levelsRange = shapes
                .GroupBy(b => b.Level)
                .OrderBy(b=>b.Key)
                .Select(b => new { MinZOrder = b.Min(shape => shape.CurrentZOrder), MaxZOrder = b.Max(shape => shape.CurrentZOrder) })
                .ToList();

            // With no shapes, or a single level, there is nothing to order between levels.
            if (levelsRange.Count <= 1)
                return false;

            var index = 0;
            var nextIndex = 1;
            var maxIndex = levelsRange.Count; 
            // Only adjacent levels are compared. If each level's maximum is below the next level's
            // minimum, then every lower level is below every higher one.
            while (index <= maxIndex - 2)
            {
                var current = levelsRange[index];
                var next = levelsRange[nextIndex];

                if (current.MaxZOrder >= next.MinZOrder)
                    return true;

                index++;
                nextIndex++;
            }

            return false;
        }

        private static bool ShouldUpdateZOrderForCurrentShape(int currentZOrder, List<Shape> nextLevelShapes)
        {
            return nextLevelShapes.Any(s => s.ZOrderPosition < currentZOrder);
        }

        private static IEnumerable<ShapeLevel> GetShapesInfo(IEnumerable<ShapeData> shapes, Dictionary<string, int> renderedVisualsZOrder)
        {
            // Only shapes flagged IsBrabetroShape take part. Bringing them to the front still
            // moves them above any other shapes.
            return shapes.Where(b => b.IsBrabetroShape).Select(b => new ShapeLevel
            {
                Shape = b.Shape,
                Level = GetLevel(b.Name, renderedVisualsZOrder),
                CurrentZOrder = b.Shape.ZOrderPosition,
            });
        }

        private static List<Shape> GetShapesOrderedByLevel(IEnumerable<ShapeLevel> shapes)
        {
            return shapes.OrderBy(x => x.Level).Select(x => x.Shape).ToList();
        }

        

        /// <summary>
        /// A name with no entry falls back to level 0. A null name throws from ContainsKey.
        /// </summary>
        public static int GetLevel(string name, Dictionary<string, int> renderedVisualsZOrder)
        {
            if (!renderedVisualsZOrder.ContainsKey(name))
                return 0;

            return renderedVisualsZOrder[name];
        }
    }

    /// <summary>
    /// Snapshot of a shape's level and of the z-order position read when it was collected, which
    /// ShouldUpdateZOrderCore compares without querying the shape again.
    /// </summary>
    internal class ShapeLevel
    {
        public Shape Shape;
        public int Level;
        public int CurrentZOrder;
    }
}
