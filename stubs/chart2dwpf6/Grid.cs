// Stand-in for the charting library com.ixnerel.chart2dwpf6: grid lines of a plot area.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Grid lines at the major ticks of one axis, across the plot area spanned by the x and y axes.</summary>
    public class Grid : GraphObj
    {
        public Grid() { }

        public Axis XAxis { get; set; }

        public Axis YAxis { get; set; }

        /// <summary>QCChart2DConstants.X_AXIS_TYPE: lines at the x ticks; Y_AXIS_TYPE: at the y ticks.</summary>
        public int GridAxisType { get; set; }

        /// <summary>Grid style (e.g. QCChart2DConstants.LINE_GRID).</summary>
        public int GridType { get; set; }

        public void InitGrid(LinearAxis xAxis, LinearAxis yAxis, int gridAxisType, int gridType)
        {
            XAxis = xAxis;
            YAxis = yAxis;
            GridAxisType = gridAxisType;
            GridType = gridType;
            if (xAxis != null) chartObjScale = xAxis.ChartObjScale;
        }
    }
}
