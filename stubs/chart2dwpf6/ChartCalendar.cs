// Stand-in for the charting library com.ixnerel.chart2dwpf6: a date-time value with calendar-field arithmetic.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Wraps a System.DateTime. Field numbers follow the usual calendar numbering
    /// (YEAR 1, MONTH 2, DAY_OF_MONTH 5, HOUR 10, HOUR_OF_DAY 11, MINUTE 12, SECOND 13, MILLISECOND 14).</summary>
    public class ChartCalendar
    {
        public const int YEAR = 1;
        public const int MONTH = 2;
        public const int DAY_OF_MONTH = 5;
        public const int HOUR = 10;
        public const int HOUR_OF_DAY = 11;
        public const int MINUTE = 12;
        public const int SECOND = 13;
        public const int MILLISECOND = 14;

        static readonly DateTime epoch = new DateTime(1970, 1, 1);

        DateTime dateTime;

        /// <summary>The current local time.</summary>
        public ChartCalendar() { dateTime = DateTime.Now; }

        public ChartCalendar(DateTime value) { dateTime = value; }

        /// <summary>Adds amount units of the given calendar field.</summary>
        public void Add(int field, int amount)
        {
            switch (field)
            {
                case YEAR: dateTime = dateTime.AddYears(amount); break;
                case MONTH: dateTime = dateTime.AddMonths(amount); break;
                case DAY_OF_MONTH: dateTime = dateTime.AddDays(amount); break;
                case HOUR:
                case HOUR_OF_DAY: dateTime = dateTime.AddHours(amount); break;
                case MINUTE: dateTime = dateTime.AddMinutes(amount); break;
                case SECOND: dateTime = dateTime.AddSeconds(amount); break;
                case MILLISECOND: dateTime = dateTime.AddMilliseconds(amount); break;
                default: throw new ArgumentOutOfRangeException(nameof(field));
            }
        }

        public ChartCalendar Clone() { return new ChartCalendar(dateTime); }

        /// <summary>Milliseconds since 1970-01-01 00:00 (the value is taken as it is, no time-zone shift).</summary>
        public long GetCalendarMsecs() { return (dateTime.Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond; }

        public DateTime GetDateTimeValue() { return dateTime; }

        /// <summary>The date and time in the current culture's general format.</summary>
        public override string ToString() { return dateTime.ToString(); }
    }
}
