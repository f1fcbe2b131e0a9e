// Stand-in for the charting library com.ixnerel.chart2dwpf6: labels of an event axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Labels of an event axis, with the settings for how event labels are made and
    /// combined.</summary>
    public class EventAxisLabels : AxisLabels
    {
        /// <summary>Labels at the automatic ticks of the event axis.</summary>
        public const int EVENT_AXIS_AUTO_LABELS = 2;

        public EventAxisLabels(EventAxis axis)
        {
            SetBaseAxis(axis);
        }

        /// <summary>How labels of events at the same position are combined (see CrossoverMode).</summary>
        public int CrossoverAppendMode { get; set; }

        /// <summary>Which labels are made; EVENT_AXIS_AUTO_LABELS labels the automatic ticks.</summary>
        public int EventLabelMode { get; set; } = EVENT_AXIS_AUTO_LABELS;
    }
}
