/*
 * Holds fixed lists of .NET custom date format strings: one list for each date separator ('/',
 * '-', '.') and each ordering (US or European), plus two short basic lists.
 * GetSupportedDateFormatList picks a list from a separator and an ordering flag. GetFormatByIndex
 * and the FormatDate overloads address entries by position, so a format index has meaning only
 * with the same separator and flag. The other helpers read a separator out of a format or date
 * string, render one value in every format of a list, or merge both orderings for a single
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace LORBEREL.Common
{
	public static class BrabetroDateFormatManager
	{
		/// <summary>
		/// IsBasicFormatUS compares strings against this list by exact, case-sensitive equality.
		/// </summary>
		static List<string> _supportedDateFormatListUs_Basic = new List<string>()
		{
			"MM/dd/yyyy", "M/yy", "M/d/yyyy", "M/d/yy", "MM/dd/yy", "MMM d, yyyy", "ddd, MMM d, yyyy"
		};

		/// <summary>
		/// This basic list is separate from the separator lists below, and only
		/// IsBasicFormatEuropean reads it.
		/// </summary>
		private static readonly List<string> _supportedDateFormatListEuropean_Basic = new List<string>()
		{
			"dd/MM/yyyy", "yy/M", "d/M/yy", "d/M/yyyy", "dd/MM/yy", "d MMM, yyyy", "ddd dd/MM/yy"
		};

		public static bool IsBasicFormatUS(string dateFormat)
		{
			// Returns true only when an entry equals the argument exactly, so null, extra spaces
			// or different casing give false.
			return _supportedDateFormatListUs_Basic.Any(i => i == dateFormat);
		}

		public static bool IsBasicFormatEuropean(string dateFormat)
		{
			return _supportedDateFormatListEuropean_Basic.Any(i=> i==dateFormat);
		}

		/// <summary>
		/// The position of each entry matters, because GetFormatByIndex reads by index; inserting
		/// or reordering entries changes which format a stored index selects. The quoted "'" pieces
		/// put a literal apostrophe before a two-digit year, so 5 January 2024 renders as 5 Jan '24
		/// under an English culture.
		/// </summary>
		private static readonly List<string> _supportedDateFormatListEuropean_separatorForwardSlash = new List<string>()
		{
			"d/M/yyyy", "d MMM", "d MMM \"'\"yy", "d MMM, yyyy", "d MMMM", "d MMMM yyyy", "d/M", "d/M/yy",
			"dd MMMM yyyy", "dd/MM", "dd/MM/yy", "dd/MM/yyyy", "ddd yy MMM dd", "ddd d MMM \"'\"yy", "ddd d/MM",
			"ddd d/MM/yy", "ddd d/MMM", "ddd dd MMM \"'\"yy", "ddd dd/MM/yy", "ddd MM/dd", "ddd yy/MM/dd",
			"ddd d/M", "MM/dd", "MMM d", "MMMM d", "yy MMM dd", "yy/M", "yy/M/d", "yy/MM/dd", "yyyy MMMM d",
			"yyyy/M/d", "yyyy/MM", "yyyy/MM/d", "yyyy/MMM", "yyyy/MMM/d", "MMM yyyy", "yyyy/MM/dd",
			"yyyy MMM d", "yyyy MMM dd"
		};

		/// <summary>
		/// In the forward-slash lists, '/' is the .NET date-separator placeholder, so the printed
		/// character comes from the formatting culture's DateSeparator.
		/// </summary>
		private static readonly List<string> _supportedDateFormatListUs_separatorForwardSlash = new List<string>()
		{
			"MM/dd/yyyy", "dd MMMM, yyyy", "ddd M/d", "ddd M/d/yy", "ddd MMM d", "ddd MMM d, \"'\"yy",
			"ddd, MMM d, yyyy", "M/d", "M/d/yy", "M/d/yyyy", "M/yy", "M/yyyy", "MM/dd", "MM/dd/yy",
			"MMM d", "MMM d \"'\"yy", "MMM d, yyyy", "MMM yyyy", "MMMM d, yyyy", "MMMM dd, yyyy", "MMMM yyyy",
			"yy/M", "yy/MM/dd", "yyyy", "yyyy/MM/dd", "yyyy/MMM"
		};

		/// <summary>
		/// The dash and dot lists use '-' and '.' as literal characters, which print as written
		/// under any culture.
		/// </summary>
		private static readonly List<string> _supportedDateFormatListEuropean_separatorDash = new List<string>()
		{
			"d-M-yyyy", "d MMM", "d MMM \"'\"yy", "d MMM,yyyy", "d MMMM", "d MMMM yyyy", "d-M", "d-M-yy",
			"dd MMMM yyyy", "dd-MM-yyyy", "ddd yy MMM dd", "ddd d MMM \"'\"yy", "ddd d-MM", "ddd d-MM-yy",
			"ddd d-MMM", "ddd dd MMM \"'\"yy", "ddd dd-MM-yy", "ddd dd-MM", "ddd MM-dd", "ddd yy-MM-dd",
			"ddd, d MMM, yyyy", "ddd d-M", "MMM d", "MMMM d", "yy MMM dd", "yy-M-d", "yy-MM-dd",
			"yyyy MMMM d", "yyyy-M-d", "yyyy-MM", "yyyy-MM-d", "MMM-yyyy", "yyyy-MMM", "yyyy-MMM-d",
			"yyyy-MMM-dd", "yyyy-MM-dd", "yyyy MMM d", "yyyy MMM dd"
		};

		private static readonly List<string> _supportedDateFormatListUs_separatorDash = new List<string>()
		{
			"MM-dd-yyyy", "dd MMMM, yyyy", "ddd M-d", "ddd M-d-yy", "ddd MMM d", "ddd MMM d, \"'\"yy",
			"ddd, MMM d, yyyy", "dd-MMM-yy", "M-d", "M-d-yy", "M-d-yyyy", "M-yy", "MM-dd", "MM-dd-yy",
			"MMM d", "MMM d \"'\"yy", "MMM d, yyyy", "MMM-yyyy", "MMMM d, yyyy", "MMMM dd, yyyy", "MMMM yyyy",
			"yy-M", "yy-MM-dd", "yyyy-MM-dd", "yyyy-MMM"
		};

		private static readonly List<string> _supportedDateFormatListEuropean_separatorDot = new List<string>()
		{
			"dd.MM.yyyy", "d MMM", "d MMM \"'\"yy", "d MMM,yyyy", "d MMMM", "d MMMM yyyy", @"d.M.yy",
			"d.M", "d.M.", "d.M.yyyy", "dd MMMM yyyy", "dd.MM", "dd.MM.", "dd.MM.yy", "ddd yy MMM dd",
			"ddd d MMM \"'\"yy", "ddd d.MM", "ddd d.MM.yy", "ddd d.MMM", "ddd dd MMM \"'\"yy", "ddd dd.MM.yy",
			"ddd dd.MM", "ddd MM.dd", "ddd yy.MM.dd", "ddd, d MMM, yyyy", "ddd d.M", "MM.dd", "MMM d",
			"MMMM d", "yy MMM dd", "yy.M", "yy.M.", "yy.M.d", "yy.M.d.", "yy.MM.dd", "yyyy MMMM d",
			"yyyy.M.d", "yyyy.MM", "yyyy.MM.d", "MMM.yyyy", "yyyy.MMM", "yyyy.MMM.d", "yyyy.MMM.dd",
			"yyyy.MM.dd", "yyyy MMM d", "yyyy MMM dd"
		};

		private static readonly List<string> _supportedDateFormatListUs_separatorDot = new List<string>()
		{
			"MM.dd.yyyy", "dd MMMM, yyyy", "ddd M.d", "ddd M.d.yy", "ddd MMM d", "ddd MMM d, \"'\"yy",
			"ddd, MMM d, yyyy", "dd.MMM.yy", "M.d", "M.d.yy", "M.d.yyyy", "M.yy", "M.yyyy", "MM.dd",
			"MM.dd.yy", "MMM d", "MMM d \"'\"yy", "MMM d, yyyy", "MMMM d, yyyy", "MMM.yyyy", "MMMM dd, yyyy",
			"MMMM yyyy", "yy.M", "yy.MM.dd", "yyyy.MM.dd", "yyyy.MMM"
		};

		/// <summary>
		/// Returns a read-only wrapper over the shared static list, so callers cannot add or remove
		/// formats through it.
		/// </summary>
		public static ReadOnlyCollection<string> GetSupportedDateFormatList(char separator, bool useEuropeanDateFormat)
		{
			List<string> result=null;
			// Any separator other than '/', '-' or '.' throws ArgumentException, so result is
			// never null when it reaches the return.
			switch (separator)
			{
				case '/':
					result = useEuropeanDateFormat ? _supportedDateFormatListEuropean_separatorForwardSlash : _supportedDateFormatListUs_separatorForwardSlash;
					break;
				case '-':
					result = useEuropeanDateFormat ? _supportedDateFormatListEuropean_separatorDash : _supportedDateFormatListUs_separatorDash;
					break;
				case '.':
					result = useEuropeanDateFormat ? _supportedDateFormatListEuropean_separatorDot : _supportedDateFormatListUs_separatorDot;
					break;
				default://In case it's invalid
					throw new ArgumentException("Invalid date separator");
			}
			return result.AsReadOnly();
		}

		/// <summary>
		/// Looks up the format by its position, then formats with the given culture, with that
		/// culture's date separator replaced by the separator argument.
		/// </summary>
		public static string FormatDate(char separator, bool useInternationalDateformat, System.DateTime dateTime, int formatIndex, CultureInfo cultureInfo)
		{
			string fmt = GetFormatByIndex(separator, useInternationalDateformat, formatIndex);
			return FormatDate(dateTime, fmt, cultureInfo, separator);
		}

		/// <summary>
		/// This overload formats no date; it only returns the format string at formatIndex.
		/// </summary>
		public static string FormatDate(char separator, bool useInternationalDateFormat, int formatIndex)
		{
			return GetFormatByIndex(separator, useInternationalDateFormat, formatIndex);
		}

		public static string FormatDate(DateTime dateTime, string fmt, CultureInfo cultureInfo, char separator)
		{
			// The culture's DateTimeFormat is cloned because it may be read-only on a predefined
			// culture, and changing it in place would affect every other user of that culture. For
			// example, fmt "MM/dd/yyyy" with separator '-' prints 12-31-2024, because each '/'
			// takes the value of DateSeparator.
			DateTimeFormatInfo dtf = (DateTimeFormatInfo)cultureInfo.DateTimeFormat.Clone();
			dtf.DateSeparator = separator.ToString(System.Globalization.CultureInfo.InvariantCulture);
			return dateTime.ToString(fmt, dtf);
		}

		public static string GetFormatByIndex(char dateSeparator, bool useEuropeanDateFormat, int index)
		{
			// ElementAt throws ArgumentOutOfRangeException when index is negative or past the end
			// of the chosen list.
			return GetSupportedDateFormatList(dateSeparator, useEuropeanDateFormat).ElementAt(index);
		}

		public static List<string> GetDisplayFormats(System.DateTime displayValue, char dateSeparator, bool useEuropeanDateFormat)
		{
			// Renders displayValue once per format in list order, so each position in the result
			// matches a format index. It uses the current culture and no separator override, so
			// '/' prints as the current culture's separator.
			return GetSupportedDateFormatList(dateSeparator, useEuropeanDateFormat).Select(displayValue.ToString).ToList();
		}

		public static char GetDateSeparatorFromDateFormat(string dateFormat)
		{
			char[] dateFormatSeparators = { '/', '-', '.' };
			char dateSeparator = dateFormatSeparators[0];

			// IndexOfAny finds the first separator that occurs, whichever of the three it is, so
			// "dd.MM.yyyy" gives '.'. A string with none of them, such as "MMM yyyy", falls back
			// to '/'.
			int lastSeparatorIndexInDateFormat = dateFormat.IndexOfAny(dateFormatSeparators);
			if(lastSeparatorIndexInDateFormat == -1)
				return dateSeparator;

			// The Substring and ToCharArray calls just take the single character found at that
			// index.
			string dateSeparatorString = dateFormat.Substring(lastSeparatorIndexInDateFormat, 1);
			dateSeparator = dateSeparatorString.ToCharArray()[0];
			return dateSeparator;
		}

		public static List<string> GetUsAndInternationalSuportedDateFormatsForDateString(string dateText)
		{
			// Date text works here as well as a format: "2024-01-05" yields '-', and text without
			// a separator uses the '/' lists.
			char dateFormatSeparator = GetDateSeparatorFromDateFormat(dateText);
			var usFormatListWithDateSeparator = GetSupportedDateFormatList(dateFormatSeparator, false);
			var internationalFormatListWithDateSeparator = GetSupportedDateFormatList(dateFormatSeparator, true);
			// US formats come first, then European ones. A format present in both lists, such as
			// "MMM d", appears twice, and the returned list is a new copy the caller may change.
			var formatsWithDateSeparator = new List<string>(usFormatListWithDateSeparator);
			formatsWithDateSeparator.AddRange(internationalFormatListWithDateSeparator);
			return formatsWithDateSeparator;
		}
	}
}
