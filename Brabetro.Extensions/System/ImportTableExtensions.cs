using global::System;
using global::System.Data;
using global::System.Linq;
using global::System.Text.RegularExpressions;

namespace Brabetro.Extensions.System
{
    public static partial class StringExtensions
    {
        private static readonly Regex TrailingColumnNumber = new Regex(@"^(.*\D)(\d+)$");

        /// <summary>
        /// Turns a generated column name such as "Column12" into "Column 12"; other texts are returned unchanged.
        /// </summary>
        public static string InsertSpaceBeforeColumnNumber(this string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                return columnName;
            }

            var match = TrailingColumnNumber.Match(columnName);
            if (!match.Success || char.IsWhiteSpace(match.Groups[1].Value.Last()))
            {
                return columnName;
            }

            return match.Groups[1].Value + " " + match.Groups[2].Value;
        }
    }

    public static partial class ValueExtensions
    {
        /// <summary>
        /// Exchanges two values: <paramref name="other"/> receives <paramref name="value"/>, and the former value of
        /// <paramref name="other"/> is returned (so <c>a = a.Swap(ref b)</c> swaps a and b).
        /// </summary>
        public static T Swap<T>(this T value, ref T other)
        {
            var previous = other;
            other = value;
            return previous;
        }

        /// <summary>True when <paramref name="value"/> lies within [<paramref name="min"/>, <paramref name="max"/>].</summary>
        public static bool IsBetween(this double value, double min, double max)
        {
            return value >= min && value <= max;
        }
    }

    public static partial class DataRowExtensions
    {
        /// <summary>True when every cell of the row is null, DBNull, or an empty or blank string.</summary>
        public static bool AllCellsAreNullOrEmpty(this DataRow row)
        {
            return row.ItemArray.All(cell => cell == null || cell is DBNull || (cell is string text && string.IsNullOrWhiteSpace(text)));
        }
    }
}
