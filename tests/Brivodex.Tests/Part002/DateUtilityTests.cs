/*
 * Tests DateUtility's date helpers: financial-year periods and boundaries, payroll years, clamping
 * of payment summary dates, week, month and day ends, working days, age, time zone codes and the
 * replaceable clock. Each test builds its dates with Day, which parses invariant-culture strings,
 * and compares them with what DateUtility returns. DateUtility.Method is static state shared by
 * every test. The clock test sets it and puts null back in a finally block, so that later tests
 * run against the default clock.
 */
namespace Brivodex.Tests.Part002
{
    using System;
    using System.Globalization;
    using AR.Common.Utility;
    using Xunit;

    /// <summary>
    /// Financial-year, payroll and calendar helpers.
    /// </summary>
    public class DateUtilityTests
    {
        /// <summary>
        /// With last month 6, 2019-08-15 falls in the year ending June 2020 and is period 2 (July
        /// 1, August 2), and 30 June is period 12. With last month 12, December is period 12. Both
        /// 13-period rows expect period 13, and in every row the expected year equals the current
        /// year passed in.
        /// </summary>
        [Theory]
        [InlineData("2019-08-15", false, 6, 2020, 2020, 2)]
        [InlineData("2019-06-30", false, 6, 2019, 2019, 12)]
        [InlineData("2019-12-31", false, 12, 2019, 2019, 12)]
        [InlineData("2019-08-15", true, 6, 2020, 2020, 13)]
        [InlineData("2019-03-15", true, 6, 2019, 2019, 13)]
        public void FinancialYearAndPeriodOfADate(string date, bool is13, int lastMonth, int currentYear, int expectedYear, int expectedPeriod)
        {
            DateUtility.GetFinancialYearAndPeriod(Day(date), is13, lastMonth, currentYear, out var year, out var period);
            Assert.Equal(expectedYear, year);
            Assert.Equal(expectedPeriod, period);
        }

        /// <summary>
        /// The only row gives last month 13 with a null date, and the call must throw
        /// ArgumentException.
        /// </summary>
        [Theory]
        [InlineData(13, 2020)]
        public void FinancialYearRefusesAnInvalidMonthOrYear(int lastMonth, int currentYear)
        {
            Assert.Throws<ArgumentException>(() => DateUtility.GetFinancialYearAndPeriod(null, false, lastMonth, currentYear, out _, out _));
        }

        /// <summary>
        /// With last month 6, financial year 2019 runs from 2018-07-01 to 2019-06-30, so 23:00 on
        /// the last day is inside and 2019-07-01 is outside. With last month 12 it is calendar
        /// 2019.
        /// </summary>
        [Theory]
        [InlineData("2019-06-30 23:00", 6, true)]
        [InlineData("2018-07-01", 6, true)]
        [InlineData("2019-07-01", 6, false)]
        [InlineData("2019-01-01", 12, true)]
        public void DateIsInFinancialYear2019(string date, int lastMonth, bool expected)
        {
            Assert.Equal(expected, Day(date).IsInFinancialYear(2019, lastMonth));
        }

        [Fact]
        public void FirstAndLastDaysOfTheFinancialYear()
        {
            // With last month 6 the year starts on 1 July and ends on 30 June, so the 1st of
            // August and 29 June are not boundary days.
            Assert.True(((DateTime?)Day("2019-07-01")).IsFirstDayOfYear(6));
            Assert.False(((DateTime?)Day("2019-08-01")).IsFirstDayOfYear(6));
            Assert.True(((DateTime?)Day("2020-06-30")).IsLastDayOfYear(6));
            Assert.False(((DateTime?)Day("2020-06-29")).IsLastDayOfYear(6));
            // The end-of-year second carries no milliseconds (23:59:59), unlike
            // PayrollYearEndDate, which ends at .999.
            Assert.Equal(Day("2020-06-30 23:59:59"), DateUtility.GetEndOfFinancialYearSecond(2020, 6));
        }

        /// <summary>
        /// A date in July or later belongs to the next payroll year: 2019-07-15 gives 2020 and
        /// 2019-06-30 gives 2019. Payroll year N runs from 1 July of N-1 to 30 June of N at
        /// 23:59:59.999.
        /// </summary>
        [Theory]
        [InlineData("2019-07-15", 2020)]
        [InlineData("2019-06-30", 2019)]
        public void PayrollYearRunsFromJuly(string date, int expected)
        {
            Assert.Equal(expected, DateUtility.GetPayrollYear(Day(date)));
            Assert.Equal(new DateTime(expected - 1, 7, 1), DateUtility.PayrollYearStartDate(expected));
            Assert.Equal(new DateTime(expected, 6, 30, 23, 59, 59, 999), DateUtility.PayrollYearEndDate(expected));
        }

        /// <summary>
        /// The window is the 2020 payroll year. A date inside it is kept. 2020-07-10 lies after it,
        /// so the end becomes the year's last instant and the start becomes 30 June at midnight.
        /// 2019-05-01 lies before it, so both become 2019-07-01.
        /// </summary>
        [Theory]
        [InlineData("2020-03-15", "2020-03-15", "2020-03-15")]
        [InlineData("2020-07-10", "2020-06-30 23:59:59.999", "2020-06-30")]
        [InlineData("2019-05-01", "2019-07-01", "2019-07-01")]
        public void PaymentSummaryDatesAreKeptInThePayrollYear(string selected, string expectedEnd, string expectedStart)
        {
            var start = DateUtility.PayrollYearStartDate(2020);
            var end = DateUtility.PayrollYearEndDate(2020);
            Assert.Equal(Day(expectedEnd), DateUtility.PaymentSummaryEndDate(start, end, Day(selected)));
            Assert.Equal(Day(expectedStart), DateUtility.PaymentSummaryStartDate(start, end, Day(selected)));
        }

        /// <summary>
        /// 2019-08-12 is a Monday, so Tuesday the 13th and Sunday the 18th map back to it and the
        /// Monday maps to itself. The end of the week is the start plus seven days less one
        /// millisecond.
        /// </summary>
        [Theory]
        [InlineData("2019-08-13", "2019-08-12")]
        [InlineData("2019-08-18", "2019-08-12")]
        [InlineData("2019-08-12", "2019-08-12")]
        public void WeekStartsOnTheGivenDay(string date, string expected)
        {
            Assert.Equal(Day(expected), Day(date).GetStartOfWeek(DayOfWeek.Monday));
            Assert.Equal(Day(expected).AddDays(7).AddMilliseconds(-1), Day(date).GetStartOfWeek(DayOfWeek.Monday).GetEndOfWeek());
        }

        [Fact]
        public void MonthAndDayEnds()
        {
            // 2020 is a leap year, so February ends on the 29th. GetMonthEnd(true) stops at whole
            // seconds, while GetEndOfDay ends at .997. 2019-08-17 and 2019-08-18 are a Saturday
            // and a Sunday, and both move to Monday the 19th.
            Assert.Equal(Day("2020-02-29"), Day("2020-02-10").GetLastDayOfThisMonth());
            Assert.Equal(Day("2020-02-29 23:59:59"), Day("2020-02-10").GetMonthEnd(true));
            Assert.Equal(Day("2020-02-10 23:59:59.997"), Day("2020-02-10 08:30").GetEndOfDay());
            Assert.Equal(Day("2019-08-19"), DateUtility.GetNextWorkingDay(Day("2019-08-17")));
            Assert.Equal(Day("2019-08-19"), DateUtility.GetNextWorkingDay(Day("2019-08-18")));
        }

        /// <summary>
        /// For someone born on 29 February 2000, the birthday in 2019 counts only from 1 March, so
        /// on 28 February they are still 18.
        /// </summary>
        [Theory]
        [InlineData("2019-02-28", 18)]
        [InlineData("2019-03-01", 19)]
        public void AgeCountsWholeYears(string now, int expected)
        {
            Assert.Equal(expected, DateUtility.GetAge(Day("2000-02-29"), Day(now)));
        }

        /// <summary>
        /// The initials of "AUS Eastern Standard Time" give AEST, and the one-word id "UTC" stays
        /// whole.
        /// </summary>
        [Fact]
        public void TimeZoneCodeIsTheInitialsOfItsName()
        {
            Assert.Equal("AEST", DateUtility.GetTimeZoneCode(TimeZoneInfo.CreateCustomTimeZone("AUS Eastern Standard Time", TimeSpan.FromHours(10), "AEST", "AEST")));
            Assert.Equal("UTC", DateUtility.GetTimeZoneCode(TimeZoneInfo.CreateCustomTimeZone("UTC", TimeSpan.Zero, "UTC", "UTC")));
        }

        [Fact]
        public void ClockCanBeReplaced()
        {
            DateUtility.Method = new FixedClock();
            try
            {
                // The client clock reads 2019-08-15, so the AU financial year ends on 2020-06-30.
                // TodayForServices takes the date part of the services clock, not of the client
                // clock.
                Assert.Equal(Day("2020-06-30"), DateUtility.GetCurrentClientEndOfFinancialYearDayAU());
                Assert.Equal(Day("2019-08-16"), DateUtility.TodayForServices());
            }
            finally
            {
                DateUtility.Method = null;
            }
        }

        /// <summary>
        /// The invariant culture makes these strings parse the same on any machine. A string with
        /// no time part gives midnight.
        /// </summary>
        private static DateTime Day(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The client and services clocks are a day apart, so each assertion shows which clock a
        /// method reads.
        /// </summary>
        private class FixedClock : DateUtility.IDateUtilityMethod
        {
            public DateTime NowForClient => Day("2019-08-15 10:00");

            public DateTime NowForServices => Day("2019-08-16 01:00");
        }
    }
}
