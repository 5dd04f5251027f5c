/*
 * Turns dependency lag units and dependency kinds into short text codes and back, and builds the
 * text form of a dependency from a predecessor's visual id. The two static maps serve both
 * directions: indexing for enum to string, and a linear search by value for string to unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Dependencies;

namespace LORBEREL.Common.Utility
{
    public static class DependencyExtensions
    {
        private static readonly IDictionary<DependencyLagUnit, string> UnitToStringsMapping = new Dictionary<DependencyLagUnit, string>
        {
            { DependencyLagUnit.Undefined, "nan" },
            { DependencyLagUnit.Minutes, "m" },
            { DependencyLagUnit.Hours, "h" },
            { DependencyLagUnit.Days, "d" },
            { DependencyLagUnit.Weeks, "w" },
            { DependencyLagUnit.Months, "mo" },
            { DependencyLagUnit.Percent, "%" }
        };

      private static readonly IDictionary<DependencyKind, string> MapDependencyKindToString = new Dictionary<DependencyKind, string>
      {
         {DependencyKind.FinishToFinish, "FF"},
         {DependencyKind.FinishToStart, "FS"},
         {DependencyKind.StartToFinish, "SF"},
         {DependencyKind.StartToStart, "SS"}
      };

        public static string GetAsString(this DependencyLagUnit lagUnit)
        {
            // Indexing throws KeyNotFoundException for any unit that has no entry in the map.
            return UnitToStringsMapping[lagUnit];
        }

        public static DependencyLagUnit ParseUnitFromString(string stringLagUnit)
        {
            // A string found in no entry, null included, yields default(KeyValuePair).Key, the
            // unit whose numeric value is zero.
            return UnitToStringsMapping.FirstOrDefault(a => a.Value.Equals(stringLagUnit)).Key;
        }

      public static string GetAsString(this DependencyKind dependencyKind)
      {
         return MapDependencyKindToString[dependencyKind];
      }

      /// <summary>
      /// Result is the predecessor id followed by the kind code, with the lag appended only when it
      /// is set and non-zero.
      /// </summary>
      public static string GetAsString(this DependencyDefinition dependency, int predecessorVisualId)
      {
         var kind = dependency.Kind.GetAsString();
         var asString = $"{predecessorVisualId}{kind}";

         // With no lag or a zero lag, finish-to-start shrinks to the bare id (id 4 gives "4"),
         // while other kinds keep their code (id 4 start-to-start gives "4SS").
         if (dependency.Lag == null || dependency.Lag.Value == 0)
         {
            // Do not add "[0]" to end  of finish to start as separator is there per default
            if(dependency.Kind == DependencyKind.FinishToStart)
               asString = $"{predecessorVisualId}";
         }
         else
         {
            // The lag is appended in whatever form its own ToString produces.
            asString = $"{predecessorVisualId}{kind}{dependency.Lag}";
         }

         return asString;
      }
   }
}
