// Stand-in for the charting library com.ixnerel.chart2dwpf6: a simple dataset whose x values are times.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A SimpleDataset whose x values are times in milliseconds (ChartCalendar.GetCalendarMsecs).</summary>
    public class TimeSimpleDataset : SimpleDataset
    {
        public TimeSimpleDataset() { }

        public override TimeSimpleDataset Clone() { TimeSimpleDataset d = new TimeSimpleDataset(); d.Copy(this); return d; }
    }
}
