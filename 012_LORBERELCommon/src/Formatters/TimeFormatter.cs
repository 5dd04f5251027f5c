/*
 * Formats a time of day for a chosen time format and returns a TimeFormatStruct holding the
 * formatted time, a pattern string and the Trim00Minutes flag. GetTimeFormatStruct first builds
 * two copies of the given culture, one with upper-case and one with lower-case AM/PM designators,
 * and stores them in thread-static fields. It then dispatches on the designator type to a builder
 * for 24-hour, AM/PM or A/P output with one- or two-digit hours. The builders read those fields,
 * so they depend on GetTimeFormatStruct having set them earlier on the same thread.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Formatters.Scale;

namespace LORBEREL.Common.Formatters
{
	public class TimeFormatter

	{
		/// <summary>
		/// These are .NET custom patterns: H is 0 to 23 and h is 1 to 12, a doubled letter pads the
		/// hour to two digits, tt is the full AM/PM designator and t is its first character.
		/// </summary>
		private const string _24Hours_1digit = "H:mm";
		public const string _24Hours_2digit = "HH:mm";
		private const string _12Hours_1digit = "h:mm";
		private const string _12Hours_2digit = "hh:mm";
		private const string _AmPmHours_1digit = "h:mm tt";
		private const string _AmPmHours_2digit = "hh:mm tt";
		private const string _ApHours_1digit = "h:mm t";
		private const string _ApHours_2digit = "hh:mm t";

		/// <summary>
		/// ThreadStatic gives each thread its own pair of cultures, so calls on different threads
		/// don't overwrite each other's cultures; on a thread that never called
		/// GetTimeFormatStruct, the fields are null.
		/// </summary>
		[ThreadStatic]
		private static CultureInfo _ciUp;
		[ThreadStatic]
		private static CultureInfo _ciLow;


		/// <summary>
		/// Builds new cultures on every call and then formats. For example, 9:05 with
		/// AmPmDesignatorType.None gives "9:05" for one-digit hours and "09:05" otherwise.
		/// </summary>
		public static TimeFormatStruct GetTimeFormatStruct(DateTime date, BrabetroTimeFormat timeFormat, CultureInfo cultureInfo)
		{
			// new CultureInfo(Name) creates a separate, writable instance, so the helpers can set
			// designators without touching the caller's culture object.
			_ciUp = TimeFormatterHelper.SetUpperAmPmDesignator(new CultureInfo(cultureInfo.Name));
			_ciLow = TimeFormatterHelper.SetLowerAmPmDesignator(new CultureInfo(cultureInfo.Name));

			return CreateTimeFormatStruct(date, timeFormat);
		}

		private static TimeFormatStruct CreateTimeFormatStruct(DateTime date, BrabetroTimeFormat timeFormat)
		{
			// Each listed AmPmDesignatorType maps to one builder, and any other value throws
			// NotImplementedException.
			switch (timeFormat.AmPmDesignator)
			{
				case AmPmDesignatorType.None:
					return Get24HoursTimeFormat(date, timeFormat);
				case AmPmDesignatorType.AmPmUpperCase:
					return GetAmPmUpperCaseHoursTimeFormat(date, timeFormat);
				case AmPmDesignatorType.AmPmLowerCase:
					return GetAmPmLowerCaseHoursTimeFormat(date, timeFormat);
				case AmPmDesignatorType.ApUpperCase:
					return GetApUpperCaseHoursTimeFormat(date, timeFormat);
                case AmPmDesignatorType.ApLowerCase:
                    return GetApLowerCaseHoursTimeFormat(date, timeFormat);

				default:
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// A/P in lower case uses the single designator character from the lower-case culture.
		/// </summary>
		private static TimeFormatStruct GetApLowerCaseHoursTimeFormat(DateTime date, BrabetroTimeFormat timeFormat)
		{
			var culture = _ciLow;
			string formattedValue;
			// The leading space makes this a two-character custom pattern; "t" on its own would be
			// read as the standard short-time format.
			const string designatorFormat = " t";
			// HourDigitsType.H selects one-digit hours, and every other value takes the two-digit
			// path.
			if (timeFormat.HourDigits == HourDigitsType.H)
			{
				string startDateFormat = GetFormattedValue(date, culture, timeFormat, _ApHours_1digit);

				// The second value is the 12-hour pattern followed by this date's actual
				// designator text rather than a pattern letter, e.g. "h:mm" plus a space and the
				// designator's first character.
				formattedValue = _12Hours_1digit + date.ToString(designatorFormat, culture);
				return new TimeFormatStruct(startDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}

			string endDateFormat = GetFormattedValue(date, culture, timeFormat, _ApHours_2digit);

			formattedValue = _12Hours_2digit + date.ToString(designatorFormat, culture);
			return new TimeFormatStruct(endDateFormat, formattedValue, timeFormat.Trim00Minutes);
		}

		private static string GetFormattedValue(DateTime date,
						CultureInfo cultureInfo,
						BrabetroTimeFormat timeFormat,
						string hoursDigitsFormat)
		{
			return date.ToString(hoursDigitsFormat, cultureInfo);
		}


		/// <summary>
		/// A/P in upper case has the same shape as the lower-case builder but reads _ciUp, so the
		/// designator character comes out in upper case.
		/// </summary>
		private static TimeFormatStruct GetApUpperCaseHoursTimeFormat(DateTime date, BrabetroTimeFormat timeFormat)
		{
			string formattedValue;
			var cultureInfo = _ciUp;

			if (timeFormat.HourDigits == HourDigitsType.H)
			{
				string startDateFormat = GetFormattedValue(date, cultureInfo, timeFormat, _ApHours_1digit);

				formattedValue = _12Hours_1digit + date.ToString(" t", cultureInfo);
				return new TimeFormatStruct(startDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}
			else
			{
				string endDateFormat = GetFormattedValue(date, cultureInfo, timeFormat, _ApHours_2digit);


				formattedValue = _12Hours_2digit + date.ToString(" t", cultureInfo);
				return new TimeFormatStruct(endDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}
		}

		/// <summary>
		/// AM/PM in lower case uses "tt", which prints the whole designator from the lower-case
		/// culture.
		/// </summary>
		private static TimeFormatStruct GetAmPmLowerCaseHoursTimeFormat(DateTime date, BrabetroTimeFormat timeFormat)
		{
			var cultureInfo = _ciLow;
			string formattedValue;

			if (timeFormat.HourDigits == HourDigitsType.H)
			{
				string startDateFormat = GetFormattedValue(date, cultureInfo, timeFormat, _AmPmHours_1digit);


				// The designator text for this particular date is appended to the bare 12-hour
				// pattern, as in the A/P builders.
				formattedValue = _12Hours_1digit + date.ToString(" tt", cultureInfo);
				return new TimeFormatStruct(startDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}
			else
			{
				string endDateFormat = GetFormattedValue(date, cultureInfo, timeFormat, _AmPmHours_2digit);


				formattedValue = _12Hours_2digit + date.ToString(" tt", cultureInfo);

				return new TimeFormatStruct(endDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}
		}

		/// <summary>
		/// AM/PM in upper case mirrors the lower-case builder but reads _ciUp.
		/// </summary>
		private static TimeFormatStruct GetAmPmUpperCaseHoursTimeFormat(DateTime date, BrabetroTimeFormat timeFormat)
		{
			string formattedValue;
			var cultureInfo = _ciUp;

			if (timeFormat.HourDigits == HourDigitsType.H)
			{
				string startDateFormat = GetFormattedValue(date, cultureInfo, timeFormat, _AmPmHours_1digit);


				formattedValue = _12Hours_1digit + date.ToString(" tt", cultureInfo);
				return new TimeFormatStruct(startDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}
			else
			{
				string endDateFormat = GetFormattedValue(date, cultureInfo, timeFormat, _AmPmHours_2digit);


				formattedValue = _12Hours_2digit + date.ToString(" tt", cultureInfo);
				return new TimeFormatStruct(endDateFormat, formattedValue, timeFormat.Trim00Minutes);
			}
		}

		/// <summary>
		/// In the 24-hour builder the second value is the pattern itself. _ciUp supplies only the
		/// culture's formatting here, because H patterns print no designator.
		/// </summary>
		private static TimeFormatStruct Get24HoursTimeFormat(DateTime date, BrabetroTimeFormat timeFormat)
		{
			if (timeFormat.HourDigits == HourDigitsType.H)
			{
				return new TimeFormatStruct(date.ToString(_24Hours_1digit, _ciUp),
					 _24Hours_1digit, timeFormat.Trim00Minutes);
			}

			return new TimeFormatStruct(date.ToString(_24Hours_2digit, _ciUp),
				 _24Hours_2digit, timeFormat.Trim00Minutes);
		}


	}
}
