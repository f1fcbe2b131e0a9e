// Stand-in for the charting library com.ixnerel.chart2dwpf6: a label showing a date/time.
using System;
using System.Globalization;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A label showing a date/time. TimeFormat picks the format: 0 date and time,
    /// 1 date, 2 time (hours and minutes), 3 month and day, 4 day, hours and minutes,
    /// 5 time with seconds; other values the general format.</summary>
    public class TimeLabel : ChartLabel
    {
        static readonly string[] formats = { "g", "d", "t", "M", "dd HH:mm", "HH:mm:ss" };

        ChartCalendar timeValue = new ChartCalendar();
        int timeFormat;

        public TimeLabel() { }

        public int TimeFormat { get { return timeFormat; } set { timeFormat = value; FormatValue(); } }

        public ChartCalendar TimeValue { get { return timeValue; } set { timeValue = value; FormatValue(); } }

        /// <summary>time formatted as this label formats its value.</summary>
        internal string FormatTime(ChartCalendar time)
        {
            string f = timeFormat >= 0 && timeFormat < formats.Length ? formats[timeFormat] : "G";
            return time.GetDateTimeValue().ToString(f, CultureInfo.CurrentCulture);
        }

        void FormatValue()
        {
            if (timeValue != null) textString = FormatTime(timeValue);
        }

        public void Copy(TimeLabel source)
        {
            if (source == null) return;
            base.Copy(source);
            timeValue = source.timeValue == null ? null : source.timeValue.Clone();
            timeFormat = source.timeFormat;
        }

        public override object Clone()
        {
            TimeLabel l = new TimeLabel();
            l.Copy(this);
            return l;
        }
    }
}
