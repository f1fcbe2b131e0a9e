// Stand-in for the charting library com.ixnerel.chart2dwpf6: a point with double coordinates.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class Point2D
    {
        public Point2D() { }

        public Point2D(double x, double y) { X = x; Y = y; }

        public double X { get; set; }

        public double Y { get; set; }

        public double GetX() { return X; }

        public double GetY() { return Y; }

        public void SetLocation(double x, double y) { X = x; Y = y; }

        public Point2D Clone() { return new Point2D(X, Y); }
    }
}
