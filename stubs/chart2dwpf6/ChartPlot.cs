// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the plot types.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A plot of a dataset in a coordinate system; its data points are in physical (USER)
    /// coordinates.</summary>
    public class ChartPlot : GraphObj
    {
        protected ChartDataset dataset;

        public ChartPlot() { }

        /// <summary>The dataset plotted.</summary>
        internal ChartDataset GetDataset() { return dataset; }

        /// <summary>Position type of the plotted points (PhysicalCoordinates.USER).</summary>
        public int GetPositionType() { return positionType; }

        public void Copy(ChartPlot source)
        {
            if (source == null) return;
            base.Copy(source);
            dataset = source.dataset;
        }
    }
}
