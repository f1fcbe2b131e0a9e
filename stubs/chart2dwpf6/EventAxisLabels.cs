// Stand-in for the charting library com.ixnerel.chart2dwpf6: labels of an event axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Labels of an event axis: a tick's event gives its label (the event's AxisLabel when
    /// set, else its x display value).</summary>
    public class EventAxisLabels : AxisLabels
    {
        /// <summary>Labels at the automatic ticks of the event axis.</summary>
        public const int EVENT_AXIS_AUTO_LABELS = 2;

        public EventAxisLabels() { }

        public EventAxisLabels(EventAxis axis)
        {
            SetBaseAxis(axis);
        }

        /// <summary>How labels of events at the same position are combined (see CrossoverMode).</summary>
        public int CrossoverAppendMode { get; set; }

        /// <summary>Which labels are made; EVENT_AXIS_AUTO_LABELS labels the automatic ticks.</summary>
        public int EventLabelMode { get; set; } = EVENT_AXIS_AUTO_LABELS;

        protected override string MakeLabel(TickMark tick)
        {
            ChartEvent e = tick.TickEvent;
            if (e == null)
                return base.MakeLabel(tick);
            if (e.AxisLabel != null)
                return e.AxisLabel;
            return ChartSupport.NumToString(e.XNumericDisplayValue, 0, 0, "");
        }

        public void Copy(EventAxisLabels source)
        {
            if (source == null) return;
            base.Copy(source);
            CrossoverAppendMode = source.CrossoverAppendMode;
            EventLabelMode = source.EventLabelMode;
        }

        public override object Clone()
        {
            EventAxisLabels a = new EventAxisLabels();
            a.Copy(this);
            return a;
        }
    }
}
