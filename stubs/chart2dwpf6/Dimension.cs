// Stand-in for the charting library com.ixnerel.chart2dwpf6: a width and height pair.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class Dimension
    {
        public Dimension(double width, double height) { Width = width; Height = height; }

        public double Width { get; set; }

        public double Height { get; set; }
    }
}
