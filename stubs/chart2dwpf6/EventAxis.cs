// Stand-in for the charting library com.ixnerel.chart2dwpf6: an axis counting events.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>An axis along the event positions of event coordinates: ticks fall on whole event
    /// positions, and each tick carries the event at its position.</summary>
    public class EventAxis : LinearAxis
    {
        public EventAxis(EventCoordinates transform, int axistype)
        {
            InitAxis(transform, axistype);
        }

        /// <summary>Whole steps of at least 1.</summary>
        protected override double CalcTickSpace(double range)
        {
            return Math.Max(1.0, Math.Round(NiceStep(range)));
        }

        protected override TickMark MakeTickMark(double t)
        {
            TickMark tick = new TickMark(t, true);
            EventCoordinates ec = chartObjScale as EventCoordinates;
            if (ec != null && axisType == QCChart2DConstants.X_AXIS_TYPE)
            {
                foreach (ChartEvent e in ec.MegaEvents)
                {
                    if (Math.Abs(e.Position - t) < 1e-9)
                    {
                        tick.TickEvent = e;
                        break;
                    }
                }
            }
            return tick;
        }
    }
}
