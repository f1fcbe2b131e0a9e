// Stand-in for the charting library com.ixnerel.chart2dwpf6: one event (time stamp, x position, value) of an event dataset.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class ChartEvent
    {
        /// <summary>An event at x position position with value y.</summary>
        public ChartEvent(ChartCalendar time, double position, double y)
        {
            EventTime = time;
            Position = position;
            XNumericDisplayValue = position;
            NumericValue = y;
        }

        internal ChartEvent(ChartEvent source)
        {
            EventTime = source.EventTime == null ? null : source.EventTime.Clone();
            Position = source.Position;
            XNumericDisplayValue = source.XNumericDisplayValue;
            NumericValue = source.NumericValue;
            AxisLabel = source.AxisLabel;
        }

        /// <summary>Time stamp of the event.</summary>
        public ChartCalendar EventTime { get; set; }

        /// <summary>Position of the event along the x (event) axis.</summary>
        public double Position { get; set; }

        /// <summary>Number shown for the event on the x axis (the position unless set).</summary>
        public double XNumericDisplayValue { get; set; }

        /// <summary>Value of the event; double.MaxValue marks a value that is not plotted.</summary>
        public double NumericValue { get; set; }

        /// <summary>Same as NumericValue.</summary>
        public double Y { get { return NumericValue; } set { NumericValue = value; } }

        /// <summary>Text shown for the event on the x axis; null when the axis labels it itself.</summary>
        public string AxisLabel { get; set; }
    }
}
