// Stand-in for the charting library com.ixnerel.chart2dwpf6: one tick mark of an axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>One tick mark of an axis: its position along the axis, whether it is a major tick,
    /// and on an event axis the event at that position.</summary>
    public class TickMark
    {
        public TickMark(double tickLocation, bool majorTick)
        {
            TickLocation = tickLocation;
            MajorTick = majorTick;
        }

        /// <summary>Position along the axis, in the axis's physical units.</summary>
        public double TickLocation { get; set; }

        public bool MajorTick { get; set; }

        /// <summary>The event at the tick on an event axis; null otherwise.</summary>
        public ChartEvent TickEvent { get; set; }
    }
}
