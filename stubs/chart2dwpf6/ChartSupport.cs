// Stand-in for the charting library com.ixnerel.chart2dwpf6: static helpers.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public static class ChartSupport
    {
        public static double GetMaximum(double[] values)
        {
            double max = -double.MaxValue;
            foreach (double v in values) max = Math.Max(max, v);
            return max;
        }

        public static double GetMinimum(double[] values)
        {
            double min = double.MaxValue;
            foreach (double v in values) min = Math.Min(min, v);
            return min;
        }

        public static double GetMaximum(DoubleArray values) { return GetMaximum(values.GetElements()); }

        public static double GetMinimum(DoubleArray values) { return GetMinimum(values.GetElements()); }
    }
}
