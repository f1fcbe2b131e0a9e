// Stand-in for the charting library com.ixnerel.chart2dwpf6: a line plot.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A line through the points of a dataset.</summary>
    public class SimpleLinePlot : SimplePlot
    {
        public SimpleLinePlot() { }

        public SimpleLinePlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute attrib)
            : base(transform, dataset, attrib)
        {
        }
    }
}
