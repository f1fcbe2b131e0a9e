// Stand-in for the charting library com.ixnerel.chart2dwpf6: a bar plot.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>One bar per point of a dataset, BarWidth wide, from BarBase to the point's value;
    /// BarOrientation ChartObj.Y gives vertical bars (values along y), ChartObj.X horizontal ones.</summary>
    public class SimpleBarPlot : SimplePlot
    {
        public SimpleBarPlot(PhysicalCoordinates transform, SimpleDataset dataset, double barWidth, double barBase,
            ChartAttribute attrib, int barOrientation)
            : base(transform, dataset, attrib)
        {
            BarWidth = barWidth;
            BarBase = barBase;
            BarOrientation = barOrientation;
        }

        public double BarWidth { get; set; } = 1.0;

        public double BarBase { get; set; }

        public int BarOrientation { get; set; } = ChartObj.Y;

        /// <summary>True shows each bar's value next to it.</summary>
        public bool ShowDatapointValue { get; set; }
    }
}
