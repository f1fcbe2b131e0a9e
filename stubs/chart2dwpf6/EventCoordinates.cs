// Stand-in for the charting library com.ixnerel.chart2dwpf6: coordinates whose x axis counts events.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Physical coordinates whose x values are event positions. The events of the datasets
    /// the system was built or autoscaled with form its mega dataset (sorted by position when
    /// AutoSortEvents is on), which gives FirstEvent and LastEvent.</summary>
    public class EventCoordinates : PhysicalCoordinates
    {
        /// <summary>Initial AutoScaleStartingValue of new event coordinate systems.</summary>
        public static int staticAutoScaleStartingValue { get; set; }

        List<ChartDataset> sourceDatasets = new List<ChartDataset>();
        List<ChartEvent> megaEvents = new List<ChartEvent>();

        public EventCoordinates()
        {
            chartObjType = 1102;
            AutoScaleStartingValue = staticAutoScaleStartingValue;
        }

        /// <summary>Event coordinates autoscaled to the dataset (x exact from AutoScaleStartingValue, y rounded out).</summary>
        public EventCoordinates(EventSimpleDataset dataset, bool autoSortEvents) : this()
        {
            AutoSortEvents = autoSortEvents;
            AutoScale(dataset, AUTOAXES_EXACT, AUTOAXES_FAR);
        }

        /// <summary>X value the autoscaled x range starts at.</summary>
        public double AutoScaleStartingValue { get; set; }

        /// <summary>When true, the mega dataset is sorted by event position.</summary>
        public bool AutoSortEvents { get; set; } = true;

        /// <summary>The first event of the mega dataset, or null when it is empty.</summary>
        public ChartEvent FirstEvent { get { return megaEvents.Count > 0 ? megaEvents[0] : null; } }

        /// <summary>The last event of the mega dataset, or null when it is empty.</summary>
        public ChartEvent LastEvent { get { return megaEvents.Count > 0 ? megaEvents[megaEvents.Count - 1] : null; } }

        /// <summary>The events of the mega dataset, in position order when AutoSortEvents is on.</summary>
        internal IList<ChartEvent> MegaEvents { get { return megaEvents.AsReadOnly(); } }

        /// <summary>Scales to the dataset, which becomes the source of the mega dataset; x starts at AutoScaleStartingValue.</summary>
        public override void AutoScale(ChartDataset dataset, int xRoundMode, int yRoundMode)
        {
            base.AutoScale(dataset, xRoundMode, yRoundMode);
            sourceDatasets = new List<ChartDataset> { dataset };
            UpdateMegaDataset();
            StartXAtStartingValue();
        }

        /// <summary>Scales to the datasets, which become the sources of the mega dataset; x starts at AutoScaleStartingValue.</summary>
        public override void AutoScale(SimpleDataset[] datasets, int xRoundMode, int yRoundMode)
        {
            base.AutoScale(datasets, xRoundMode, yRoundMode);
            sourceDatasets = new List<ChartDataset>(datasets);
            UpdateMegaDataset();
            StartXAtStartingValue();
        }

        /// <summary>Rebuilds the mega dataset from the current events of the source datasets.</summary>
        public void UpdateMegaDataset()
        {
            megaEvents = new List<ChartEvent>();
            foreach (ChartDataset d in sourceDatasets)
            {
                EventSimpleDataset ed = d as EventSimpleDataset;
                if (ed == null)
                    continue;
                for (int i = 0; i < ed.NumberDatapoints; i++)
                    megaEvents.Add(ed[i]);
            }
            if (AutoSortEvents)
            {
                // A stable sort keeps events with equal positions in dataset order.
                List<ChartEvent> sorted = new List<ChartEvent>();
                foreach (ChartEvent e in megaEvents)
                {
                    int k = sorted.Count;
                    while (k > 0 && sorted[k - 1].Position > e.Position) k--;
                    sorted.Insert(k, e);
                }
                megaEvents = sorted;
            }
        }

        void StartXAtStartingValue()
        {
            if (megaEvents.Count == 0)
                return;
            scaleMinX = scaleStartX = AutoScaleStartingValue;
            if (scaleStopX <= scaleStartX)
                scaleStopX = scaleStartX + 1.0;
            scaleMaxX = scaleStopX;
        }
    }
}
