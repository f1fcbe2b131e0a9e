// Stand-in for the charting library com.ixnerel.chart2dwpf6: static helpers.
using System;
using System.Globalization;
using System.Text;

namespace com.ixnerel.chart2dwpf6
{
    public static class ChartSupport
    {
        static readonly Random random = new Random();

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

        /// <summary>Largest good value (see BGoodValue) of the first n datasets along axis
        /// ChartObj.X or ChartObj.Y; -double.MaxValue when there is none.</summary>
        public static double GetDatasetsMax(SimpleDataset[] datasets, int n, int axis)
        {
            double max = -double.MaxValue;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < datasets[i].NumberDatapoints; j++)
                {
                    double v = axis == ChartObj.X ? datasets[i].GetXDataValue(j) : datasets[i].GetYDataValue(j);
                    if (BGoodValue(v)) max = Math.Max(max, v);
                }
            }
            return max;
        }

        /// <summary>Smallest good value (see BGoodValue) of the first n datasets along axis
        /// ChartObj.X or ChartObj.Y; double.MaxValue when there is none.</summary>
        public static double GetDatasetsMin(SimpleDataset[] datasets, int n, int axis)
        {
            double min = double.MaxValue;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < datasets[i].NumberDatapoints; j++)
                {
                    double v = axis == ChartObj.X ? datasets[i].GetXDataValue(j) : datasets[i].GetYDataValue(j);
                    if (BGoodValue(v)) min = Math.Min(min, v);
                }
            }
            return min;
        }

        /// <summary>False for NaN, infinities and the gap marker ±double.MaxValue.</summary>
        public static bool BGoodValue(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && Math.Abs(value) != double.MaxValue;
        }

        public static int ClampInt(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>The color with its alpha channel replaced.</summary>
        public static System.Windows.Media.Color FromArgb(int alpha, System.Windows.Media.Color color)
        {
            return System.Windows.Media.Color.FromArgb((byte)alpha, color.R, color.G, color.B);
        }

        /// <summary>A uniform random number in [0, 1).</summary>
        public static double GetRandomDouble() { return random.NextDouble(); }

        /// <summary>A normally distributed random number (Box-Muller transform).</summary>
        public static double GetNormalDeviate(double mean, double sigma)
        {
            double u1 = 1.0 - GetRandomDouble();    // in (0, 1], so the log is finite
            double u2 = GetRandomDouble();
            return mean + sigma * Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
        }

        /// <summary>Formats value: numericFormat 1 gives fixed point with decimalPos decimals,
        /// any other value the general format. suffix is appended.</summary>
        public static string NumToString(double value, int numericFormat, int decimalPos, string suffix)
        {
            string s = numericFormat == 1
                ? value.ToString("F" + Math.Max(0, decimalPos).ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture)
                : value.ToString(CultureInfo.CurrentCulture);
            return s + suffix;
        }

        /// <summary>Breaks text at spaces so that no line is longer than maxWidth characters
        /// (a single longer word stays whole). Existing line breaks are kept.</summary>
        public static string WordWrap(string text, double maxWidth)
        {
            int width = Math.Max(1, (int)maxWidth);
            StringBuilder result = new StringBuilder();
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) result.Append('\n');
                int lineLength = 0;
                foreach (string word in lines[i].Split(' '))
                {
                    if (lineLength > 0 && lineLength + 1 + word.Length > width)
                    {
                        result.Append('\n');
                        lineLength = 0;
                    }
                    else if (lineLength > 0)
                    {
                        result.Append(' ');
                        lineLength++;
                    }
                    result.Append(word);
                    lineLength += word.Length;
                }
            }
            return result.ToString();
        }
    }
}
