// Stand-in for the charting library com.ixnerel.chart2dwpf6: the result of a nearest-data-point search.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class NearestPointData
    {
        /// <summary>The nearest point, in physical coordinates.</summary>
        public Point2D NearestPoint { get; set; } = new Point2D();

        /// <summary>Index of the nearest point in its dataset.</summary>
        public int NearestPointIndex { get; set; }

        /// <summary>True when a nearest point was found.</summary>
        public bool NearestPointValid { get; set; }

        public int GetNearestPointIndex() { return NearestPointIndex; }
    }
}
