/*
 * Maps an arrowhead width and length setting to a preset arrow shape for WPF drawing. A static
 * table of nine rows is turned into DependencyArrowModel objects the first time GetArrowSizes
 * runs, and that list is cached and reused. GetSizeForWpf searches the cached list for the
 * requested width and length pair and falls back to a fixed entry when none matches. Every model
 * built here gets the kind None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Utility
{
   public static class DependencyArrowSizeTranslator
   {
      /// <summary>
      /// Nine presets, one for each pairing of three widths with three lengths. Each geometry is a
      /// closed triangle whose tip x equals the width column and whose base spans the height
      /// column: "Size 5" runs (0,0) to (13,4.5) to (0,9), giving height 9 and width 13. The icon
      /// line width depends only on length: 16 for Small, 12 for Medium, 5 for Big.
      /// </summary>
      private static readonly List<Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>> ArrowSizes = new List<Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>>
      {  //Name , IconLogoLineWidth, Width, Length, GeometryData, HeightInPoints, WidthInPonits
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 1",16,DependencyLineEndDecorationWidth.Small,DependencyLineEndDecorationLength.Small, Geometry.Parse("M0,0L9,3.5 0,7 0,0z"),7,9),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 2",12,DependencyLineEndDecorationWidth.Small,DependencyLineEndDecorationLength.Medium,Geometry.Parse("M0,0L13,3.5 0,7 0,0z"),7,13),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 3",5,DependencyLineEndDecorationWidth.Small,DependencyLineEndDecorationLength.Big,Geometry.Parse("M0,0L20,3.5 0,7 0,0z"),7,20),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 4",16, DependencyLineEndDecorationWidth.Medium,DependencyLineEndDecorationLength.Small, Geometry.Parse("M0,0L9,4.5 0,9 0,0z"),9,9),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 5",12,DependencyLineEndDecorationWidth.Medium,DependencyLineEndDecorationLength.Medium, Geometry.Parse("M0,0L13,4.5 0,9 0,0z"),9,13),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 6",5,DependencyLineEndDecorationWidth.Medium,DependencyLineEndDecorationLength.Big, Geometry.Parse("M0,0L20,4.5 0,9 0,0z"),9,20),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 7",16,DependencyLineEndDecorationWidth.Big,DependencyLineEndDecorationLength.Small, Geometry.Parse("M0,0L9,6.5 0,13 0,0z"),13,9),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 8",12,DependencyLineEndDecorationWidth.Big, DependencyLineEndDecorationLength.Medium, Geometry.Parse("M0,0L13,6.5 0,13 0,0z"),13,13),
         new Tuple<string, int, DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength, Geometry, int, int>("Size 9",5,DependencyLineEndDecorationWidth.Big,DependencyLineEndDecorationLength.Big, Geometry.Parse("M0,0L20,6.5 0,13 0,0z"),13,20)
       };

        public static DependencyArrowModel GetSizeForWpf(DependencyLineEndDecorationWidth width, DependencyLineEndDecorationLength length)
        {
          var sizes = GetArrowSizes();
         // Tuple equality compares item by item, so a freshly built pair matches a stored one
         // whenever both enum values are equal.
         var arrowData = sizes.FirstOrDefault(arrowSize => Equals(arrowSize.ArrowSize, new Tuple<DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength>(width, length)));
          // With no match, zero-based index 7 is returned, which is "Size 8" (Big width, Medium
          // length).
          return arrowData ?? sizes[7];
        }

      /// <summary>
      /// Lazily filled cache shared by all callers; GetArrowSizes hands out this same list and the
      /// same model instances, so a change a caller makes to one is seen by later callers.
      /// </summary>
      private static List<DependencyArrowModel> _arrowSizes;
      public static List<DependencyArrowModel> GetArrowSizes()
         {
            if (_arrowSizes == null)
            {
               _arrowSizes = new List<DependencyArrowModel>();
               foreach (var tuple in ArrowSizes)
               {
                  // Item3 and Item4 become the width and length pair; the other columns go, in
                  // order, to name, icon line width, geometry, height and width.
                  var dependencyModeltuple = new Tuple<DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength>(tuple.Item3, tuple.Item4);
                  _arrowSizes.Add(new DependencyArrowModel(tuple.Item1,tuple.Item2, dependencyModeltuple, tuple.Item5,tuple.Item6,tuple.Item7, DependencyLineEndDecorationKind.None));
               }
            }

         return _arrowSizes;
         }

   }
}
