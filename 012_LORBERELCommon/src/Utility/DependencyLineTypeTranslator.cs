/*
 * Pairs each line type with a display name and a WPF dash pattern, and offers lookups in both
 * directions plus the full list of choices. The display name comes from the enum's description
 * through GetDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Dom.Styles.WPF;
using Task = System.Threading.Tasks.Task;

namespace LORBEREL.Common.Utility
{
    public static class DependencyLineTypeTranslator
    {
      /// <summary>
      /// Numbers alternate dash and gap lengths, as WPF StrokeDashArray reads them in multiples of
      /// stroke thickness. Straight's {3, 0} has no gap, so it draws solid. The field is public and
      /// can be reassigned or edited by callers.
      /// </summary>
      public static IDictionary<LineType, Tuple<string, DoubleCollection>> StrokeDictionary = new Dictionary<LineType, Tuple<string, DoubleCollection>>
      {
         { LineType.Straight, new Tuple<string, DoubleCollection>(LineType.Straight.GetDescription(), new DoubleCollection(new[] {3D, 0})) },
         { LineType.Dotted, new Tuple<string, DoubleCollection>(LineType.Dotted.GetDescription(), new DoubleCollection(new[] {3D, 1})) },
         { LineType.Dash, new Tuple<string, DoubleCollection>(LineType.Dash.GetDescription(), new DoubleCollection(new[] {4D, 2})) },
         { LineType.DashDot, new Tuple<string, DoubleCollection>(LineType.DashDot.GetDescription(), new DoubleCollection(new[] {4D, 2, 1, 2})) },
         { LineType.LongDash, new Tuple<string, DoubleCollection>(LineType.LongDash.GetDescription(), new DoubleCollection(new[] {7D, 3})) },
         { LineType.LongDashDot, new Tuple<string, DoubleCollection>(LineType.LongDashDot.GetDescription(), new DoubleCollection(new[] {7D, 3, 1, 3})) },
         { LineType.LongDashDotDot, new Tuple<string, DoubleCollection>(LineType.LongDashDotDot.GetDescription(), new DoubleCollection(new[] {7D, 3, 1, 3, 1, 3})) }
        };

        public static Tuple<string, DoubleCollection> GetStrokeDashForWpf(LineType lineType)
        {
            Tuple<string, DoubleCollection> result;
            // TryGetValue leaves result null for a type with no entry, so callers get null rather
            // than an exception.
            StrokeDictionary.TryGetValue(lineType, out result);
            return result;
        }

        public static LineType GetLineTypeForPowerPoint(Tuple<string, DoubleCollection> strokeModel)
        {
            foreach (var lineType in StrokeDictionary.Keys)
            {
                // Tuple equality compares the name and the DoubleCollection with their own Equals,
                // so a tuple taken from this dictionary matches the entry it came from.
                if (Object.Equals(StrokeDictionary[lineType], strokeModel))
                {
                    return lineType;
                }
            }
            // A stroke that matches no entry falls back to Dash.
            return LineType.Dash;
        }

        /// <summary>
        /// Returns a new list, but the tuples in it are the ones stored in the dictionary.
        /// </summary>
        public static List<Tuple<string, DoubleCollection>> ReturnStrokeValues()
        {
            return StrokeDictionary.Values.ToList();
        }
    }
}
