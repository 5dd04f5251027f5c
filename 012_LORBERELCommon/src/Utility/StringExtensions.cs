/*
 * Adds string helpers for Levenshtein edit distance, line-break flattening and enum parsing.
 */
using System;

namespace LORBEREL.Common.Utility
{
    public static class StringExtensions
    {
        public static int LevenshteinDistance(this string source, string target)
        {
            // Null input throws rather than giving a distance; an empty side short-circuits to the
            // other string's length.
            if (source == null || target == null) throw new ArgumentException("Cannot calculate Levenshtein distance for null strings");
            if (source == string.Empty) return target.Length;
            if (target == string.Empty) return source.Length;

            return LevenshteinDistanceCore(source, target);
        }

        private static int LevenshteinDistanceCore(string source, string target)
        {
            var rows = source.Length + 1;
            var columns = target.Length + 1;
            var matrix = new int[rows, columns];

            for (int row = 0; row < rows; row++) matrix[row, 0] = row;
            for (int col = 0; col < columns; col++) matrix[0, col] = col;

            int result;
            for (int row = 1; row < rows; row++)
            {
                for (int col = 1; col < columns; col++)
                {
                    // Each cell holds the edit distance between the first row characters of source
                    // and the first col characters of target, taking the cheapest of a deletion,
                    // an insertion or an ordinal, case-sensitive substitution. Example: "cat" to
                    // "cut" gives 1.
                    int cost = (target[col - 1] == source[row - 1]) ? 0 : 1;
                    result = Math.Min(Math.Min(matrix[row - 1, col] + 1, matrix[row, col - 1] + 1), matrix[row - 1, col - 1] + cost);
                    matrix[row, col] = result;
                }
            }

            return matrix[rows-1, columns-1];
        }

        public static string ReplaceEnterWithSpace(this string lines)
        {
            const string replacementValue = " ";
            // Windows line endings are replaced first so each becomes one space rather than two;
            // null or empty input is returned as it is.
            return string.IsNullOrEmpty(lines) ? lines : lines.Replace("\r\n", replacementValue)
                .Replace("\r", replacementValue)
                .Replace("\n", replacementValue);
        }

        public static T GetEnumValue<T>(this string stringValue) where T : Enum
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
            return (T) Enum.Parse(typeof(T), stringValue);
        }


    }

}
