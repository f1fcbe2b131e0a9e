// Stand-in for the charting library com.ixnerel.chart2dwpf6: plot type codes for SimpleVersaPlot.PlotType.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public static class ProcessVariablePlot
    {
        /// <summary>Plot type of a CUSUM chart's process variable.</summary>
        public const int PLOTTYPE_CUSUM = 10;
    }
}
