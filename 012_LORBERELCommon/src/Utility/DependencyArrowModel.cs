/*
 * Holds one arrowhead choice for dependency line ends: a display name, a width and length pair, a
 * WPF geometry, its height and width, an icon line width and a decoration kind. The constructor
 * fills every property, and all setters stay public.
 */
using System;
using LORBEREL.Common.Dom.Styles;
using System.Windows.Media;

namespace LORBEREL.Common.Utility
{
   public class DependencyArrowModel
    {
      public string Name { get; set; }
      /// <summary>
      /// DependencyArrowSizeTranslator finds a model by comparing this pair with Equals, so both
      /// enum values must agree for a match.
      /// </summary>
      public Tuple<DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength> ArrowSize { get; set; }

      public Geometry GeometryShape { get; set; }

      public int Height { get; set; }
      public int Width { get; set; }

      public int IconLineWidth { get; set; }

      public DependencyLineEndDecorationKind Kind { get; set; }

      public DependencyArrowModel(string name,int iconLineWidth, Tuple<DependencyLineEndDecorationWidth, DependencyLineEndDecorationLength> size, Geometry geometryData, int height, int width, DependencyLineEndDecorationKind kind)
      {
         Name = name;
         IconLineWidth = iconLineWidth;
         ArrowSize = size;
         GeometryShape = geometryData;
         Height = height;
         Width = width;
         Kind = kind;
      }
    }
}
