// Stand-in for the charting library com.ixnerel.chart2dwpf6: the graph border inside the view, in normalized units.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Holds the plot area as a rectangle in normalized view units: 0..1 across the width,
    /// 0..1 down the height (0 at the top).</summary>
    public class WorkingCoordinates : UserCoordinates
    {
        Rectangle2D graphBorderFrame = new Rectangle2D(0.1, 0.1, 0.8, 0.8);

        public WorkingCoordinates() { }

        /// <summary>The plot area in normalized view units.</summary>
        public Rectangle2D GraphBorderFrame { get { return graphBorderFrame; } set { graphBorderFrame = value; } }

        /// <summary>Sets the plot area from two opposite corners in normalized view units.</summary>
        public void SetGraphBorderDiagonal(double x1, double y1, double x2, double y2)
        {
            graphBorderFrame = new Rectangle2D(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
        }

        /// <summary>The plot area in device pixels.</summary>
        public Rectangle2D GetPlotRect()
        {
            return new Rectangle2D(graphBorderFrame.X * deviceWidth, graphBorderFrame.Y * deviceHeight,
                graphBorderFrame.Width * deviceWidth, graphBorderFrame.Height * deviceHeight);
        }
    }
}
