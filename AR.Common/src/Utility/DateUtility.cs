using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace AR.Common.Utility
{
    /// <summary>
    /// <see cref="DateTime"/> methods
    /// </summary>
    public static class DateUtility
    {
        /// <summary>
        /// 86399.997 seconds is one day less 3 ms, so the end of day lands on 23:59:59.997. That
        /// value survives rounding to SQL Server datetime, whose 1/300 s ticks would turn .999 into
        /// the next midnight.
        /// </summary>
        private const double SecondsForOneDayMinusMilliseconds = 86399.997;

        /// <summary>
        /// This is created lazily on first read of Method. Assigning Method replaces the clock for
        /// every caller, including NowForClient and NowForServices below.
        /// </summary>
        private static IDateUtilityMethod _method;

        public interface IDateUtilityMethod
        {
            DateTime NowForClient { get; }
            DateTime NowForServices { get; }
        }

        public static IDateUtilityMethod Method
        {
            get { return _method ?? (_method = new DateUtilityMethod()); }
            set { _method = value; }
        }

        public class DateUtilityMethod : IDateUtilityMethod
        {
            public DateTime NowForClient
            {
                // The Kind is cleared so client times carry no Local marker and are not shifted by
                // later ToUniversalTime or serialisation.
                get { return DateTime.Now.Unspecify(); }
            }

            public DateTime NowForServices
            {
                get { return DateTime.UtcNow; }
            }
        }

        public static TimeSpan GetNegativeTimeSpan(uint days = 1)
        {
            // days is unsigned, so the result is never positive. For example, days = 3 gives -3
            // days.
            return TimeSpan.FromDays(-days);
        }

        /// <summary>
        /// The returned year is relative to currentFinacialYear, with that year counted as 1. A
        /// null date gives year 0 and period 0. Example: 15 Aug 2019, last month 6, current year
        /// 2020. Period 8 + 6 = 14 becomes 2 and the year becomes 2020, so the relative year is 1.
        /// </summary>
        public static void GetYearAndPeriod(DateTime? date, bool is13, int lastFinancialMonth, int currentFinacialYear, out int year, out int period)
        {
            year = 0;
            period = 0;
            if (!date.HasValue)
            {
                return;
            }

            year = date.Value.Year;
            period = date.Value.Month;

            if (is13)
            {
                // Period 13 is the adjustment period. A month after the last financial month
                // belongs to the next year.
                if (period > lastFinancialMonth)
                {
                    year += 1;
                }

                period = 13;
            }
            else
            {
                // This shifts the calendar month so the month after lastFinancialMonth becomes
                // period 1. With lastFinancialMonth 12 there is no shift.
                period = period + (12 - lastFinancialMonth);

                if (period > 12)
                {
                    period = period - 12;
                    year += 1;
                }
            }

            year = year - (currentFinacialYear - 1);
        }

        public static void GetFinancialYearAndPeriod(DateTime? date, bool is13, int lastFinancialMonth, int currentFinancialYear, out int year, out int period)
        {
            year = 0;
            period = 0;

            // The range is checked before the null test, so bad arguments throw even when date is
            // null.
            if (lastFinancialMonth < 1 || lastFinancialMonth > 12 || currentFinancialYear < 1900 || currentFinancialYear > 2100)
            {
                throw new System.ArgumentException("Invalid month/year passed to GetFinancialYearAndPeriod");
            }

            if (!date.HasValue)
            {
                // A null date returns 0/0 here. The addition below does not run, so it never turns
                // into an absolute year.
                return;
            }

            GetYearAndPeriod(date, is13, lastFinancialMonth, currentFinancialYear, out year, out period);

            // Convert back to the real year.
            year += currentFinancialYear - 1;
        }

        /// <summary>
        /// Gets the first day of the supplied <paramref name="date"/>, i.e. the
        /// day associated with month of <paramref name="date"/> and day of 1.
        /// </summary>
        /// <param name="date">A <paramref name="date"/></param>
        /// <returns>A <paramref name="date"/></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "This is a extension method the extended object is always initialised")]
        public static DateTime GetFirstDayOfThisMonth(this DateTime date)
        {
            // The time is dropped and Kind is kept, so a UTC input stays UTC.
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
        }

        /// <summary>
        /// Gets the last day of the supplied <paramref name="date"/>, i.e. the
        /// day associated with month of <paramref name="date"/> and the day
        /// associated with the first of the next then subtract 1 day.
        /// </summary>
        /// <param name="date">A <paramref name="date"/></param>
        /// <returns>A <paramref name="date"/></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "This is a extension method the extended object is always initialised")]
        [SuppressMessage("Microsoft.Design", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "date", Justification = "date is a proper name")]
        public static DateTime GetLastDayOfThisMonth(this DateTime date)
        {
            var firstDayOfThisMonth = GetFirstDayOfThisMonth(date);
            var firstDayOfNextMonth = firstDayOfThisMonth.AddMonths(1);

            // Going through the first of next month handles months of 28 to 31 days without a
            // table. The time is midnight, not the end of the day.
            return firstDayOfNextMonth.AddDays(-1);
        }

        /// <summary>
        /// Returns the <paramref name="date"/> unchanged, but with its Kind property set to
        /// <see cref="DateTimeKind.Local" />. It does not convert the local <paramref name="date"/> to Utc.
        /// </summary>
        /// <param name="date">The input <paramref name="date"/>.</param>
        /// <returns>The converted <paramref name="date"/>.</returns>
        /// <remarks>It is intended only for use where a <paramref name="date"/> is certain to be in local (client)
        /// <paramref name="date"/> and we wish to indicate that in the type. This method can be wrong if the source
        /// <paramref name="date"/> was Utc, but has no indication of this. Caller should ensure the <paramref name="date"/> is local
        /// before applying this method.</remarks>
        public static DateTime Localize(this DateTime date)
        {
            return DateTime.SpecifyKind(date, DateTimeKind.Local);
        }

        /// <summary>
        /// Returns the <paramref name="date"/> unchanged, but with its Kind property set to be
        /// <see cref="DateTimeKind.Unspecified" />.
        /// </summary>
        /// <param name="date">The input <paramref name="date"/>.</param>
        /// <returns>The converted <paramref name="date"/>.</returns>
        /// <remarks>It is intended only for use where a <paramref name="date"/> is certain to represent the current client
        /// time and we wish to indicate that in the type (<see cref="DateTimeKind.Unspecified"/>). This method is
        /// dangerous if it is applied to Utc dates.</remarks>
        public static DateTime Unspecify(this DateTime date)
        {
            return DateTime.SpecifyKind(date, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Returns <see langword="true"/> if <paramref name="date"/> is in the first day, 
        /// day 1, of a any given month, otherwise <see langword="false"/>.
        /// </summary>
        /// <param name="date">The input <paramref name="date"/>.</param>
        /// <returns><see langword="true"/> if <paramref name="date"/> is in the first day, 
        /// day 1, of a any given month, otherwise <see langword="false"/>.</returns>
        public static bool IsFirstDayInMonth(this DateTime date)
        {
            return date.Day == 1;
        }

        public static DateTime GetEndOfDay(this DateTime date)
        {
            return date.Date.AddSeconds(SecondsForOneDayMinusMilliseconds);
        }

        public static DateTime? GetEndOfDay(this DateTime? date)
        {
            // A null input gives null.
            return date?.GetEndOfDay();
        }

        /// <summary>
        /// Returns <see langword="true"/> if <paramref name="date"/> is in the last day of any given month, otherwise <see langword="false"/>.
        /// </summary>
        /// <param name="date">The input <paramref name="date"/>.</param>
        /// <returns><see langword="true"/> if <paramref name="date"/> is in the last day of any given month, otherwise <see langword="false"/>.</returns>
        public static bool IsLastDayInMonth(this DateTime date)
        {
            var nextDate = date.AddDays(1);
            // If the next day falls in a different month, this is the last day. For example, 28
            // Feb 2019 qualifies, but 28 Feb 2020 does not.
            return !(nextDate.Month == date.Month);
        }

        public static bool IsFirstDayOfYear(this DateTime? dateValue, int lastFinancialMonth)
        {
            bool result = false;
            if (dateValue != null)
            {
                DateTime date = dateValue.Value;
                if (IsFirstDayInMonth(date))
                {
                    // Stepping back one month from the 1st gives the month before. If that month
                    // is the last financial month, the date starts a year. Example: 1 Jul with
                    // lastFinancialMonth 6 returns true.
                    date = date.AddMonths(-1);
                    if (date.Month == lastFinancialMonth)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        public static bool IsLastDayOfYear(this DateTime? dateValue, int lastFinancialMonth)
        {
            bool result = false;
            if (dateValue != null)
            {
                DateTime date = dateValue.Value;
                if (IsLastDayInMonth(date))
                {
                    if (dateValue.Value.Month == lastFinancialMonth)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the payroll year for the given date.
        /// </summary>
        /// <param name="date">The given date.</param>
        /// <returns>The payroll year associated with the given date.</returns>
        public static int GetPayrollYear(DateTime date)
        {
            // A payroll year is comprised of the 12 months of 1st July (Y-1) to 30th June (Y)
            // where Y is the payroll year.
            const int LastMonthOfPayrollYear = 6;
            // Example: 15 Jul 2019 gives 2020, and 30 Jun 2019 gives 2019.
            return date.Year + (date.Month > LastMonthOfPayrollYear ? 1 : 0);
        }

        /// <summary>
        /// Gets the start day (00:00:00.000) for the given payroll year.
        /// </summary>
        /// <param name="payrollYear">The payroll year.</param>
        /// <returns>The start day of the year.</returns>
        public static DateTime PayrollYearStartDate(int payrollYear)
        {
            // The year payrollYear runs from 1 Jul of the year before.
            return new DateTime(payrollYear - 1, 7, 1, 0, 0, 0, 0, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Gets the end day (23:59:59.999) for the given payroll year.
        /// </summary>
        /// <param name="payrollYear">The payroll year.</param>
        /// <returns>The end day of the year.</returns>
        public static DateTime PayrollYearEndDate(int payrollYear)
        {
            return new DateTime(payrollYear, 6, 30, 23, 59, 59, 999, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Gets the start day (00:00:00.000) for the previous payroll year from the given payroll year.
        /// </summary>
        /// <param name="payrollYear">The payroll year.</param>
        /// <returns>The start day of the previous year.</returns>
        public static DateTime PayrollPreviousYearStartDate(int payrollYear)
        {
            return PayrollYearStartDate(payrollYear - 1);
        }

        /// <summary>
        /// Ensures the end time for the PaymentSummary report data filter is 23:59:59:999 if it's within
        /// the same financial year as payrollYearEndDate, or the payrollYearStartDate if it's
        /// set before that year.
        /// </summary>
        /// <param name="payrollYearStartDate">Start date of the payroll year.</param>
        /// <param name="payrollYearEndDate">End date of the payroll year.</param>
        /// <param name="endDate">Date the user has selected as the end of the report.</param>
        /// <returns>A processed date.</returns>
        public static DateTime PaymentSummaryEndDate(DateTime payrollYearStartDate, DateTime payrollYearEndDate, DateTime endDate)
        {
            // The result is clamped into the range from the start date to payrollYearEndDate. At
            // or after the end date, the full end timestamp is used. Before the start, the start
            // date at midnight is used.
            if (endDate.Date < payrollYearEndDate.Date)
            {
                if (endDate.Date < payrollYearStartDate.Date)
                {
                    endDate = payrollYearStartDate.Date;
                }
            }
            else
            {
                endDate = payrollYearEndDate;
            }

            return endDate;
        }

        /// <summary>
        /// Ensures the start time for the PaymentSummary report data filter is 00:00:00:000 if it's
        /// within the same financial year as payrollYearStartDate, or the payrollYearEndDate if it's
        /// set after that year.
        /// </summary>
        /// <param name="payrollYearStartDate">Start date of the payroll year.</param>
        /// <param name="payrollYearEndDate">End date of the payroll year.</param>
        /// <param name="startDate">Date the user has selected as the end of the report.</param>
        /// <returns>A processed date.</returns>
        public static DateTime PaymentSummaryStartDate(DateTime payrollYearStartDate, DateTime payrollYearEndDate, DateTime startDate)
        {
            // This mirrors PaymentSummaryEndDate. Dates at or before the start become
            // payrollYearStartDate, and dates after the end become the end date at midnight.
            if (startDate.Date > payrollYearStartDate.Date)
            {
                if (startDate.Date > payrollYearEndDate.Date)
                {
                    startDate = payrollYearEndDate.Date;
                }
            }
            else
            {
                startDate = payrollYearStartDate;
            }

            return startDate;
        }

        /// <summary>
        /// Returns the next week day Saturday or Sunday returns Monday.  Mon - Fri returns the date.
        /// </summary>
        /// <param name="date">A date to evaluate.</param>
        /// <returns>The next weekday.</returns>
        public static DateTime GetNextWorkingDay(DateTime date)
        {
            if (date.DayOfWeek == DayOfWeek.Saturday)
            {
                // The time of day and Kind are carried over unchanged.
                return date.AddDays(2);
            }

            if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                return date.AddDays(1);
            }

            return date;
        }

        /// <summary>
        /// Set time of the date to the end of the day, if hasValue is true.
        /// </summary>
        /// <param name="date">Nullable DateTime.</param>
        /// <returns>DateTime.</returns>
        public static DateTime? SetTimeForDateToFilter(DateTime? date)
        {
            if (date.HasValue)
            {
                date = SetTimeForDateToFilter(date.Value);
            }

            return date;
        }

        /// <summary>
        /// Set time of the date to the end of the day.
        /// </summary>
        /// <param name="date">DateTime.</param>
        /// <returns>DateTime.</returns>
        public static DateTime SetTimeForDateToFilter(DateTime date)
        {
            return date.GetEndOfDay();
        }

        /// <summary>
        /// Get the last day for a given start of week day.
        /// </summary>
        /// <param name="firstDayOfWeek">The first day of the week used to calculate date range.</param>
        /// <returns>End of the week.</returns>
        public static DateTime GetEndOfWeek(this DateTime firstDayOfWeek)
        {
            const int DaysToLastDayOfWeek = 6;
            var lastDayOfWeek = firstDayOfWeek.AddDays(DaysToLastDayOfWeek);
            // The end time is 23:59:59.999 here, unlike GetEndOfDay's .997.
            return new DateTime(lastDayOfWeek.Year, lastDayOfWeek.Month, lastDayOfWeek.Day, 23, 59, 59, 999, firstDayOfWeek.Kind);
        }

        /// <summary>
        /// Get the start date for a week given a specific day.
        /// </summary>
        /// <param name="startDate">The date used to compute the start of week from.</param>
        /// <param name="firstDayOfWeek">The day to set start of week to.</param>
        /// <returns>Start of the week.</returns>
        public static DateTime GetStartOfWeek(this DateTime startDate, DayOfWeek firstDayOfWeek)
        {
            // DayOfWeek runs from 0 (Sunday) to 6, so the difference ranges from -6 to 6. Adding 7
            // to a negative value gives the days since the last firstDayOfWeek. Example:
            // Tuesday(2) with Monday(1) is 1 day back, and Sunday(0) with Monday is 6 days back.
            int dowDifference = startDate.DayOfWeek - firstDayOfWeek;
            int daysFromStartOfWeek = dowDifference < 0 ? 7 + dowDifference : dowDifference;
            DateTime desiredStartDate = startDate.AddDays(-1 * daysFromStartOfWeek);
            return desiredStartDate.Date;
        }

        /// <summary>
        /// Returns the lesser of two dates.
        /// </summary>
        /// <param name="date1">Date 1.</param>
        /// <param name="date2">Date 2.</param>
        /// <returns>Lesser of two dates.</returns>
        public static DateTime Min(DateTime date1, DateTime date2)
        {
            // DateTime comparison uses ticks only and ignores Kind.
            return new[] { date1, date2 }.Min();
        }

        /// <summary>
        /// Returns the greater of two dates.
        /// </summary>
        /// <param name="date1">Date 1.</param>
        /// <param name="date2">Date 2.</param>
        /// <returns>Greater or two dates.</returns>
        public static DateTime Max(DateTime date1, DateTime date2)
        {
            return new[] { date1, date2 }.Max();
        }

        /// <summary>
        /// Converts the value of this instance to the equivalent <see cref="DateTime"/>
        /// value expressed in <paramref name="dateTimeKind"/>.
        /// </summary>
        /// <param name="dateTime">The value this instance.</param>
        /// <param name="dateTimeKind">The new <see cref="DateTimeKind"/>.</param>
        /// <returns>An object that is equivalent to this instance, but whose
        /// <see cref="System.DateTime.Kind"/> property is <paramref name="dateTimeKind"/>.</returns>
        public static DateTime ToKind(this DateTime dateTime, DateTimeKind dateTimeKind)
        {
            if (dateTime.Kind != dateTimeKind)
            {
                return DateTime.SpecifyKind(dateTime, dateTimeKind);
            }

            return dateTime;
        }

        /// <summary>
        /// Converts the value of this instance to the equivalent <see cref="DateTime"/>
        /// value expressed in <paramref name="dateTimeKind"/>.
        /// </summary>
        /// <param name="dateTime">The value this instance.</param>
        /// <param name="dateTimeKind">The new <see cref="DateTimeKind"/>.</param>
        /// <returns>An object that is equivalent to this instance, but whose
        /// <see cref="System.DateTime.Kind"/> property is <paramref name="dateTimeKind"/>
        /// or <see langword="null"/> if dateTime is <see langword="null"/>.</returns>
        public static DateTime? ToKind(this DateTime? dateTime, DateTimeKind dateTimeKind)
        {
            if ((dateTime == null) || (dateTime.Value.Kind == dateTimeKind))
            {
                return dateTime;
            }

            return DateTime.SpecifyKind(dateTime.Value, dateTimeKind);
        }

        /// <summary>
        /// Returns a value indicating whether the value of this instance is earlier than or
        /// equal to a DateTime value.
        /// </summary>
        /// <param name="dateTime">The value this instance.</param>
        /// <param name="otherDateTime">Any DateTime value.</param>
        /// <returns><see langword="true"/> if this instance is earlier than or equal to becomes; otherwise, <see langword="false"/>.</returns>
        public static bool IsOnOrBefore(this DateTime dateTime, DateTime? otherDateTime)
        {
            // A null otherDateTime compares as less than any value, so the result is false.
            return dateTime.CompareTo(otherDateTime) <= 0;
        }

        /// <summary>
        /// Returns the last second of the month from this date.
        /// </summary>
        /// <param name="date">The given date.</param>
        /// <param name="preciseUpToSeconds">The given date should be precise up to seconds.</param>
        /// <returns>The last second of the month from this date.</returns>
        public static DateTime GetMonthEnd(this DateTime date, bool preciseUpToSeconds)
        {
            var monthEnd = date.GetFirstDayOfThisMonth().AddMonths(1);
            if (preciseUpToSeconds)
            {
                // AddSeconds(-1) rather than AddMilliseconds(-1), so that dates queried for the end of
                // the financial year are not also returned in the next financial year.
                monthEnd = monthEnd.AddSeconds(-1);
            }
            else
            {
                // This gives the last day at midnight, not the last moment of the day.
                monthEnd = monthEnd.AddDays(-1);
            }

            return monthEnd;
        }

        /// <summary>
        /// Returns a <see cref="DateTime"/> representing the first date of the
        /// financial year.
        /// </summary>
        /// <param name="fiscalYear">The Fiscal year specific with the <paramref name="lastFiscalMonth"/>.</param>
        /// <param name="lastFiscalMonth">The last fiscal month indicating which month represents the end
        /// of the financial year.</param>
        /// <returns>A <see cref="DateTime"/> representing the first date of the
        /// financial year.</returns>
        public static DateTime GetStartOfFinancialYear(int fiscalYear, int lastFiscalMonth)
        {
            // A December year end makes the year a calendar year. Otherwise the year starts the
            // month after the last month, in the year before. Example: 2020 with lastFiscalMonth 6
            // gives 1 Jul 2019.
            if (lastFiscalMonth == 12)
            {
                return new DateTime(fiscalYear, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            }
            else
            {
                return new DateTime(fiscalYear - 1, lastFiscalMonth + 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            }
        }

        /// <summary>
        /// Gets the Australian Financial Year end day of current year,
        /// e.g. the Current Year is 2019, this method will return the date of "30/06/2019".
        /// </summary>
        /// <returns>The date of Australian Financial Year end day.</returns>
        public static DateTime GetCurrentClientEndOfFinancialYearDayAU()
        {
            var now = NowForClient();
            // Example: Aug 2019 gives 2020, and Mar 2019 gives 2019.
            var currentFinancialYear = now.Month < 7 ? now.Year : now.Year + 1;
            return GetEndOfFinancialYearDay(currentFinancialYear, 6);
        }

        /// <summary>
        /// Returns a <see cref="DateTime"/> representing the last date of the
        /// financial year.
        /// </summary>
        /// <param name="fiscalYear">The Fiscal year specific with the <paramref name="lastFiscalMonth"/>.</param>
        /// <param name="lastFiscalMonth">The last fiscal month indicating which month represents the end
        /// of the financial year.</param>
        /// <returns>A <see cref="DateTime"/> representing the last date of the
        /// financial year.</returns>
        public static DateTime GetEndOfFinancialYearDay(int fiscalYear, int lastFiscalMonth)
        {
            // The day is created in the last month, so this returns that month's final day at
            // midnight.
            return GetMonthEnd(new DateTime(fiscalYear, lastFiscalMonth, 1, 0, 0, 0, DateTimeKind.Unspecified), false);
        }

        /// <summary>
        /// Returns a <see cref="DateTime"/> representing the last second of the last date of the
        /// financial year.
        /// </summary>
        /// <param name="fiscalYear">The Fiscal year specific with the <paramref name="lastFiscalMonth"/>.</param>
        /// <param name="lastFiscalMonth">The last fiscal month indicating which month represents the end
        /// of the financial year.</param>
        /// <returns>A <see cref="DateTime"/> representing the first date of the
        /// next financial year minus one second.</returns>
        public static DateTime GetEndOfFinancialYearSecond(int fiscalYear, int lastFiscalMonth)
        {
            return GetMonthEnd(new DateTime(fiscalYear, lastFiscalMonth, 1, 0, 0, 0, DateTimeKind.Unspecified), true);
        }

        /// <summary>
        /// Returns a <see cref="DateTime"/> representing the last date of the
        /// calendar year and month.
        /// </summary>
        /// <param name="calendarYear">The calendar year.</param>
        /// <param name="calendarMonth">The calendar month beginning 1 = January.</param>
        /// <returns>A <see cref="DateTime"/> representing the last date of the
        /// given calendar year and month.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Reviewed")]
        public static DateTime GetMonthEndDay(int calendarYear, int calendarMonth)
        {
            return new DateTime(calendarYear, calendarMonth, day: DateTime.DaysInMonth(year: calendarYear, month: calendarMonth), hour: 0, minute: 0, second: 0, kind: DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Calulates age, approximates leap year soln for this webiste:
        /// http://stackoverflow.com/questions/9/how-do-i-calculate-someones-age-in-c
        /// </summary>
        /// <param name="dateOfBirth">First <see cref="DateTime"/> instance to be compared.</param>
        /// <param name="now">Second <see cref="DateTime"/> instance to be compared.</param>
        /// <returns>The age in whole years.</returns>
        public static int GetAge(DateTime dateOfBirth, DateTime now)
        {
            // A 29 Feb birthday counts a year only on 1 Mar in non-leap years.
            int age = now.Year - dateOfBirth.Year;

            if (now.Month < dateOfBirth.Month || (now.Month == dateOfBirth.Month && now.Day < dateOfBirth.Day))
            {
                age--;
            }

            return age;
        }

        /// <summary>
        /// Returns <see langword="true"/> if <paramref name="date"/> is within the
        /// defined financial year, otherwise returns <see langword="false"/>.
        /// </summary>
        /// <param name="date">The input <see cref="DateTime"/>.</param>
        /// <param name="fiscalYear">The Fiscal year specific with the <paramref name="lastFiscalMonth"/>.</param>
        /// <param name="lastFiscalMonth">The last fiscal month indicating which
        /// month represents the end of the financial year.</param>
        /// <returns><see langword="true"/> if <paramref name="date"/> is within the
        /// defined financial year, otherwise <see langword="false"/>.</returns>
        public static bool IsInFinancialYear(this DateTime date, int fiscalYear, int lastFiscalMonth)
        {
            var startOfFY = GetStartOfFinancialYear(fiscalYear, lastFiscalMonth);
            var endOfFY = GetEndOfFinancialYearDay(fiscalYear, lastFiscalMonth);
            // The upper bound is exclusive at midnight after the last day, so any time on the
            // final day is inside the year.
            return (date >= startOfFY) && (date < endOfFY.AddDays(1));
        }

        /// <summary>
        /// Returns the Local time from a dateTime with <see cref="DateTimeKind.Unspecified"/> timezone
        /// which assumes it is from UTC. For example - a saved DateTime.Today would already be offset to local
        /// time correctly in the returned value, however dates from the database are typically  saved to Sql Server as UTC
        /// and returned as such with <see cref="DateTimeKind.Unspecified"/>. Calling this method on such a dateTime will
        /// correctly convert it to the client timezone for display.
        /// </summary>
        /// <param name="dateTime">A <see cref="DateTimeKind.Utc"/> or <see cref="DateTimeKind.Unspecified"/> DateTime.</param>
        /// <returns>A dateTime in Local timezone.</returns>
        public static DateTime ConvertUnspecifiedAsUtcToLocal(this DateTime dateTime)
        {
            // Local or Utc values convert normally. A Local value comes back unchanged.
            if (dateTime.Kind != DateTimeKind.Unspecified)
            {
                return dateTime.ToLocalTime();
            }

            // Note - must create a new dateTime prior to applying ToLocalTime() because unspecified dates
            // from Db return Local time having already presumed the date is Utc.
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc).ToLocalTime();
        }

        /// <summary>
        /// Convert <see cref="TimeZoneInfo"/> to TimeZone Abbreviation.
        /// </summary>
        /// <param name="timeZoneInfo">TimeZone Information.</param>
        /// <returns>Timezone code.</returns>
        public static string GetTimeZoneCode(TimeZoneInfo timeZoneInfo)
        {
            // Zero-offset zones return the Id unchanged. Others return the first letter of each
            // space-separated word, for example "A B C" gives "ABC". A double space gives an empty
            // word, and ElementAt(0) on that throws.
            if (timeZoneInfo.BaseUtcOffset != TimeSpan.Zero)
            {
                return new string(
                    timeZoneInfo.Id
                    .Split(' ')
                    .Select(i => i.ElementAt(0))
                    .ToArray());
            }

            return timeZoneInfo.Id;
        }

        /// <summary>
        /// Gets unspecified DateTime.Now.
        /// </summary>
        public static Func<DateTime> NowForClient = () => Method.NowForClient;

        /// <summary>
        /// Gets today's date for client.
        /// </summary>
        public static Func<DateTime> TodayForClient = () => NowForClient().Date;

        /// <summary>
        /// Gets the current UTC time for services.
        /// </summary>
        public static Func<DateTime> NowForServices = () => Method.NowForServices;

        /// <summary>
        /// Gets today's date for services.
        /// This date is represented by UTC time and
        /// should not be used in any client side or user facing display date logic.
        /// It has been created by a service and is used for consistency in dates for data operations.
        /// </summary>
        public static Func<DateTime> TodayForServices = () => NowForServices().Date;
    }
}
