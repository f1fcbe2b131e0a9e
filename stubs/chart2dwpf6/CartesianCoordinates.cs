// Stand-in for the charting library com.ixnerel.chart2dwpf6: a linear x/y coordinate system.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Linear physical coordinates in x and y (the maths is in PhysicalCoordinates).</summary>
    public class CartesianCoordinates : PhysicalCoordinates
    {
        public CartesianCoordinates() { chartObjType = 1101; }
    }
}
