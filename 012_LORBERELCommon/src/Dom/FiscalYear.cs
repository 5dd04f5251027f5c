/*
 * Describes a fiscal year by its start month and numbering rule and converts calendar dates into
 * fiscal positions. Each conversion first rotates the month list so it begins at the start month.
 * It then maps a date's month to its index in that list and picks the year by comparing against
 * the start month. Quarter and year boundaries build on the timeband conversion, while
 * GetFiscalYearDateFormat produces the label text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class FiscalYear
    {
        public Month StartMonth { get; set; }
        public bool UseStartingYearForNumbering { get; set; }
        public bool ShowFiscalYearLabel { get; set; }

        [IgnoreDataMember]
        public bool InUse => StartMonth != Month.January;

        public FiscalYear()
        {
            StartMonth = Month.January;
            UseStartingYearForNumbering = true;
            ShowFiscalYearLabel = true;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves ShowFiscalYearLabel at false.
        /// </summary>
        public FiscalYear(Month fiscalYearStartMonth, bool useStartingYearForFyNumbering)
        {
            StartMonth = fiscalYearStartMonth;
            UseStartingYearForNumbering= useStartingYearForFyNumbering;
        }

        public static FiscalYear GetFiscalYear()
        {
            return new FiscalYear
            {
                StartMonth = (Month)DataObjects.BrabetroUserSettingsEx.GetFiscalYearStartMonth(),
                UseStartingYearForNumbering = DataObjects.BrabetroUserSettingsEx.GetUseStartingYearForFyNumbering(),
                ShowFiscalYearLabel = DataObjects.BrabetroUserSettingsEx.GetShowFiscalYearLabel()
            };
        }

        public DateTime ConvertDateTimeToFiscalYearDateTimeForTimebandInterval(DateTime date)
        {
            var fiscalYearMonth = GetMonthByFiscalYearMonth(date);
            // Months before the start month belong to the fiscal year that began in the previous
            // calendar year; e.g. with an April start, 15 Feb 2024 becomes fiscal month 11 of
            // 2023, that is 2023-11-15.
            var fiscalYearYear = date.Month < (int) StartMonth ? date.Year - 1 : date.Year;
            var dateDays = DateTime.DaysInMonth(fiscalYearYear, fiscalYearMonth);
            // Clamps the day to the length of the fiscal month; e.g. with an April start, 31 May
            // 2024 maps to February 2024 and becomes day 29.
            var day = date.Day <= dateDays ? date.Day : dateDays;

            return new DateTime(fiscalYearYear, fiscalYearMonth, day);
        }

        public DateTime ConvertDateTimeToFiscalYearDateTimeForOutputString(DateTime date)
        {
            var fiscalYearMonth = GetMonthByFiscalYearMonth(date);
            // Chooses the year that names the fiscal year: the starting year when
            // UseStartingYearForNumbering is set, otherwise the ending year; e.g. with an April
            // start, June 2024 gives 2024 or 2025.
            var fiscalYearYear = date.Month < (int)StartMonth
                ? UseStartingYearForNumbering ? date.Year - 1 : date.Year
                : UseStartingYearForNumbering ? date.Year : date.Year + 1;

            var dateDays = DateTime.DaysInMonth(fiscalYearYear, fiscalYearMonth);
            var day = date.Day <= dateDays ? date.Day : dateDays;

            return new DateTime(fiscalYearYear, fiscalYearMonth, day);
        }

        private int GetMonthByFiscalYearMonth(DateTime date)
        {
            var monthList = GetMonthsByFiscalYear();
            // Position in the rotated list plus one, so the start month itself maps to 1; e.g.
            // with an April start, July maps to 4.
            var fy = monthList.IndexOf((Month)date.Month);
            return fy + 1;
        }

        public List<Month> GetMonthsByFiscalYear()
        {
            var months = Enum.GetValues(typeof(Month))
                .Cast<Month>()
                .Select(x => x)
                .ToList();

            // Moves the first month to the end until the start month leads; StartMonth must be a
            // value present in the Month enum, or this loop never ends.
            while (months[0] != StartMonth)
            {
                var tmp = months[0];
                months.RemoveAt(0);
                months.Add(tmp);
            }

            return months;
        }

        public static int GetYearsCount(DateTime start, DateTime end, Month fiscalYearStartMonth)
        {
            var years = end.Year - start.Year;

            // Takes one off when the start is on or after the fiscal start month and the end falls
            // before it; e.g. with an April start, May 2023 to March 2025 gives 2 - 1 = 1.
            if (start.Month >= (int)fiscalYearStartMonth && end.Month < (int)fiscalYearStartMonth)
            {
                years--;
            }

            return years;
        }

        public DateTime GetQuarterLastDay(DateTime date)
        {
            var fiscalDate = ConvertDateTimeToFiscalYearDateTimeForTimebandInterval(date);
            var monthList = GetMonthsByFiscalYear();
            // Fiscal months 1 to 3 form quarter 1, 4 to 6 form quarter 2, and so on; index
            // quarter*3-1 in the rotated list is the quarter's last month.
            var quarter = (int)Math.Ceiling(fiscalDate.Month / 3d);
            var fiscalYearMonth = (int)(monthList[quarter * 3 - 1]);
            // Calendar months before the start month lie in the next calendar year; e.g. with an
            // April start, 10 Feb 2024 gives fiscal 2023-11, quarter 4 and month March, so the
            // result is 31 Mar 2024.
            var fyYear = fiscalYearMonth < (int)StartMonth ? fiscalDate.Year + 1 : fiscalDate.Year;

            return new DateTime(fyYear, fiscalYearMonth, DateTime.DaysInMonth(fyYear, fiscalYearMonth));
        }

        public DateTime GetQuarterFirstDay(DateTime date)
        {
            var fiscalDate = ConvertDateTimeToFiscalYearDateTimeForTimebandInterval(date);
            var monthList = GetMonthsByFiscalYear();
            var quarter = (int)Math.Ceiling(fiscalDate.Month / 3d);
            // Index quarter*3-3 picks the quarter's first month; e.g. with an April start, August
            // is fiscal month 5, quarter 2, whose first month is July.
            var fiscalYearMonth = (int)(monthList[quarter * 3 - 3]);
            var fyYear = fiscalYearMonth < (int)StartMonth ? fiscalDate.Year + 1 : fiscalDate.Year;

            return new DateTime(fyYear, fiscalYearMonth, 1);
        }

        public DateTime GetYearFirstDay(DateTime date)
        {
            var fiscalDate = ConvertDateTimeToFiscalYearDateTimeForTimebandInterval(date);

            // The year from the timeband conversion is the calendar year in which the fiscal year
            // begins, so it pairs directly with the start month.
            return new DateTime(fiscalDate.Year, (int)StartMonth, 1);
        }

        public DateTime GetYearLastDay(DateTime date)
        {
            var fiscalDate = ConvertDateTimeToFiscalYearDateTimeForTimebandInterval(date);

            // One second before the next fiscal start; e.g. with an April start, any date in
            // fiscal 2024 gives 31 Mar 2025 23:59:59.
            return new DateTime(fiscalDate.Year + 1, (int)StartMonth, 1).AddSeconds(-1);
        }

        public string GetFiscalYearDateFormat(string date)
        {
            // The "FY " prefix is a fixed literal, added only when ShowFiscalYearLabel is set.
            return ShowFiscalYearLabel ? "FY " + date : date;
        }

        public List<string> GetMonthsOfTheYear(CultureInfo cultureInfo)
        {
            // Empty slots such as the thirteenth month name are dropped and repeated names are
            // removed, keeping the culture's order.
            return cultureInfo.DateTimeFormat.MonthNames.ToList().Where(a => !string.IsNullOrEmpty(a)).Distinct().ToList();
        }
    }
}
