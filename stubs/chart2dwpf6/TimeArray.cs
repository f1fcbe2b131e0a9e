// Stand-in for the charting library com.ixnerel.chart2dwpf6: a growable array of ChartCalendar times.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    public class TimeArray
    {
        List<ChartCalendar> items = new List<ChartCalendar>();

        public int Length { get { return items.Count; } }

        public ChartCalendar this[int index] { get { return items[index]; } set { items[index] = value; } }

        public void Add(ChartCalendar value) { items.Add(value); }
    }
}
