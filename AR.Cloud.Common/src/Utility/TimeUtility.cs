using System;
using AR.Common.Utility;

namespace AR.Cloud.Common.Utility
{
    public static class TimeUtility
    {
        /// <summary>
        /// GetRandomTimeSpan, will generate a timespan between startTime, endTime
        /// 
        /// if endtime less than startTime will wrap around at midnight to determine random time..
        /// 
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static TimeSpan GetRandomTimeSpan(this TimeSpan startTime, TimeSpan endTime)
        {
            // Equal times are rejected rather than taken as a full 24-hour window.
            if (startTime == endTime)
            {
                throw new ArgumentOutOfRangeException(nameof(startTime), "startTime time equals end time");
            }
            if (startTime > TimeSpan.FromHours(24) || startTime < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(startTime));
            }
            if (endTime > TimeSpan.FromHours(24) || endTime < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(endTime));
            }

            // Example: start 22:00, end 02:00 gives 2 + 24 − 22 = 4 hours; start 01:00, end 03:00
            // gives 2 hours.
            TimeSpan range = endTime;
            if (startTime > endTime) // wrap around
            {
                range = range + TimeSpan.FromHours(24) - startTime;
            }
            else
            {
                range = range - startTime;
            }

            // Whole minutes from 0 up to range minus one minute, so the end time itself is never
            // returned. A range under one minute always yields startTime.
            var timeSpan = startTime + TimeSpan.FromMinutes(StaticRandom.Instance.Next(0, (int)range.TotalMinutes));
            // Wrapped results past midnight are brought back into the day: 22:00 + 3h = 25:00,
            // which becomes 01:00.
            return NormalizeTo24Hours(timeSpan);
        }

        /// <summary>
        /// Convert time based on timespan...
        /// </summary>
        /// <param name="time">Time that needs conversating from Australian Eastern Standard Time</param>
        /// <param name="timeZoneId">The timezone to convert from</param>
        /// <returns></returns>
        public static TimeSpan ToUtc(this TimeSpan time, string timeZoneId = "AUS Eastern Standard Time")
        {
            var timezone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
            var timeWithDate = DateTime.Today;
            // The date used is today, so daylight-saving rules in effect today decide the offset.
            // Unspecified kind is required because ConvertTimeToUtc rejects a Local DateTime whose
            // timezone is not local.
            timeWithDate = TimeZoneInfo.ConvertTimeToUtc((timeWithDate + time).ToKind(DateTimeKind.Unspecified), timezone);
            return timeWithDate.TimeOfDay;
        }

        /// <summary>
        /// Normalize to 24Hours..
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static TimeSpan NormalizeTo24Hours(this TimeSpan time)
        {
            if (time < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(time));
            }
            if (time < TimeSpan.FromHours(24))
            {
                return time;
            }
            // Drops whole days, for example 1.02:30 becomes 02:30.
            return time.Subtract(TimeSpan.FromDays(time.Days));
        }
    }
}
