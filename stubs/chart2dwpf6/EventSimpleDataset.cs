// Stand-in for the charting library com.ixnerel.chart2dwpf6: a dataset of ChartEvent items.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A dataset of events; the x value of a point is its event position, the y value its NumericValue.</summary>
    public class EventSimpleDataset : SimpleDataset
    {
        List<ChartEvent> events = new List<ChartEvent>();

        public EventSimpleDataset() { }

        /// <summary>Events at positions x with values y, time stamps taken from times: the time of an
        /// event is times[position] when the position is a whole index into times, else times[i].</summary>
        public EventSimpleDataset(string name, ChartCalendar[] times, double[] x, double[] y)
        {
            dataName = name;
            int n = Math.Min(x.Length, y.Length);
            for (int i = 0; i < n; i++)
            {
                ChartCalendar t = null;
                int pos = (int)x[i];
                if (pos == x[i] && pos >= 0 && pos < times.Length)
                    t = times[pos];
                else if (i < times.Length)
                    t = times[i];
                events.Add(new ChartEvent(t, x[i], y[i]));
            }
        }

        /// <summary>Events without time stamps at positions x with values y.</summary>
        public EventSimpleDataset(string name, double[] x, double[] y)
        {
            dataName = name;
            int n = Math.Min(x.Length, y.Length);
            for (int i = 0; i < n; i++)
                events.Add(new ChartEvent(null, x[i], y[i]));
        }

        /// <summary>Replaces name and events with the given ones.</summary>
        public void InitDataset(string name, ChartEvent[] eventlist)
        {
            dataName = name;
            events = new List<ChartEvent>(eventlist);
        }

        public ChartEvent this[int index] { get { return events[index]; } }

        /// <summary>The last event, or null when the dataset is empty.</summary>
        public ChartEvent LastEvent { get { return events.Count > 0 ? events[events.Count - 1] : null; } }

        public override int NumberDatapoints { get { return events.Count; } }

        public override double GetXDataValue(int index) { return events[index].Position; }

        /// <summary>The y value of an event; 0 outside the dataset (an SPC chart asks for the last
        /// point of its limit lines before any record exists).</summary>
        public override double GetYDataValue(int index) { return (index >= 0 && index < events.Count) ? events[index].NumericValue : 0.0; }

        /// <summary>Removes all events.</summary>
        public override void ResetBuffer() { events.Clear(); }

        public override EventSimpleDataset Clone() { EventSimpleDataset d = new EventSimpleDataset(); d.Copy(this); return d; }

        public void Copy(EventSimpleDataset source)
        {
            base.Copy(source);
            events = new List<ChartEvent>();
            foreach (ChartEvent e in source.events) events.Add(new ChartEvent(e));
        }
    }
}
