// Stand-in for the charting library com.ixnerel.chart2dwpf6: the physical (data) scale of a plot area and its conversions.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Maps physical (data) coordinates onto the plot area. Positions are converted between
    /// the position types 0 = device pixels, 1 = physical (USER) and 3 = normalized view units
    /// (0..1, y down); ConvertCoord(dest, p, source) takes the type of the result first.</summary>
    public class PhysicalCoordinates : WorkingCoordinates
    {
        /// <summary>Device pixel position type; as first ConvertCoord argument: convert to device.</summary>
        public const int PHYSICAL_TO_DEVICE = 0;
        /// <summary>Physical position type; as first ConvertCoord argument: convert to physical.</summary>
        public const int DEVICE_TO_PHYSICAL = 1;
        /// <summary>Physical (user data) position type.</summary>
        public const int USER = 1;
        /// <summary>Clipping mode: the object is not clipped.</summary>
        public const int NO_GRAPH_CLIP = 0;

        internal const int DEV_POS = 0;
        internal const int PHYS_POS = 1;
        internal const int NORM_GRAPH_POS = 3;

        /// <summary>AutoScale rounding: 0 = the exact data range, 1 = out to the nearest nice step,
        /// 2 = out to a nice step with at least one step of room beyond the data.</summary>
        internal const int AUTOAXES_EXACT = 0;
        internal const int AUTOAXES_FAR = 2;

        protected double scaleStartX = 0.0, scaleStopX = 1.0, scaleStartY = 0.0, scaleStopY = 1.0;
        protected double scaleMinX = 0.0, scaleMaxX = 1.0, scaleMinY = 0.0, scaleMaxY = 1.0;
        protected int chartObjType = 1100;

        public PhysicalCoordinates() { }

        /// <summary>X value at the left end of the plot area.</summary>
        public double ScaleStartX { get { return scaleStartX; } set { scaleStartX = value; } }
        /// <summary>X value at the right end of the plot area.</summary>
        public double ScaleStopX { get { return scaleStopX; } set { scaleStopX = value; } }
        /// <summary>Y value at the bottom of the plot area.</summary>
        public double ScaleStartY { get { return scaleStartY; } set { scaleStartY = value; } }
        /// <summary>Y value at the top of the plot area.</summary>
        public double ScaleStopY { get { return scaleStopY; } set { scaleStopY = value; } }

        /// <summary>Smallest X of the scale range found by AutoScale; setting start or stop does not change it.</summary>
        public double ScaleMinX { get { return scaleMinX; } set { scaleMinX = value; } }
        /// <summary>Largest X of the scale range found by AutoScale; setting start or stop does not change it.</summary>
        public double ScaleMaxX { get { return scaleMaxX; } set { scaleMaxX = value; } }
        /// <summary>Smallest Y of the scale range found by AutoScale; setting start or stop does not change it.</summary>
        public double ScaleMinY { get { return scaleMinY; } set { scaleMinY = value; } }
        /// <summary>Largest Y of the scale range found by AutoScale; setting start or stop does not change it.</summary>
        public double ScaleMaxY { get { return scaleMaxY; } set { scaleMaxY = value; } }

        public void SetScaleStartX(double value) { scaleStartX = value; }
        public void SetScaleStopX(double value) { scaleStopX = value; }
        public void SetScaleStartY(double value) { scaleStartY = value; }
        public void SetScaleStopY(double value) { scaleStopY = value; }

        public double GetScaleStopX() { return scaleStopX; }

        /// <summary>Swaps the X start and stop, so X grows from right to left.</summary>
        public void InvertScaleX()
        {
            double t = scaleStartX;
            scaleStartX = scaleStopX;
            scaleStopX = t;
        }

        /// <summary>Type code of the coordinate system.</summary>
        public int GetChartObjType() { return chartObjType; }

        /// <summary>Scales X and Y to the good values of the dataset (rounding modes as AUTOAXES_*).</summary>
        public virtual void AutoScale(ChartDataset dataset, int xRoundMode, int yRoundMode)
        {
            AutoScaleDatasets(new ChartDataset[] { dataset }, xRoundMode, yRoundMode);
        }

        /// <summary>Scales X and Y to the good values of all the datasets together.</summary>
        public virtual void AutoScale(SimpleDataset[] datasets, int xRoundMode, int yRoundMode)
        {
            AutoScaleDatasets(datasets, xRoundMode, yRoundMode);
        }

        void AutoScaleDatasets(IList<ChartDataset> datasets, int xRoundMode, int yRoundMode)
        {
            double xmin = double.MaxValue, xmax = -double.MaxValue;
            double ymin = double.MaxValue, ymax = -double.MaxValue;
            foreach (ChartDataset d in datasets)
            {
                for (int i = 0; i < d.NumberDatapoints; i++)
                {
                    double x = d.GetXDataValue(i);
                    double y = d.GetYDataValue(i);
                    if (!ChartSupport.BGoodValue(x) || !ChartSupport.BGoodValue(y))
                        continue;
                    xmin = Math.Min(xmin, x);
                    xmax = Math.Max(xmax, x);
                    ymin = Math.Min(ymin, y);
                    ymax = Math.Max(ymax, y);
                }
            }
            // No good point: the scales stay as they are.
            if (xmin > xmax)
                return;
            RoundRange(ref xmin, ref xmax, xRoundMode);
            RoundRange(ref ymin, ref ymax, yRoundMode);
            scaleMinX = scaleStartX = xmin;
            scaleMaxX = scaleStopX = xmax;
            scaleMinY = scaleStartY = ymin;
            scaleMaxY = scaleStopY = ymax;
        }

        /// <summary>Widens [min, max] by the rounding mode; an empty range is first opened around its value.</summary>
        static void RoundRange(ref double min, ref double max, int mode)
        {
            if (min == max)
            {
                double pad = min == 0.0 ? 1.0 : Math.Abs(min) * 0.1;
                min -= pad;
                max += pad;
            }
            if (mode == AUTOAXES_EXACT)
                return;
            double step = NiceStep(max - min);
            double lo = Math.Floor(min / step) * step;
            double hi = Math.Ceiling(max / step) * step;
            if (mode == AUTOAXES_FAR)
            {
                if (lo >= min) lo -= step;
                if (hi <= max) hi += step;
            }
            min = lo;
            max = hi;
        }

        /// <summary>1, 2 or 5 times a power of ten, near a tenth of the range.</summary>
        static double NiceStep(double range)
        {
            double raw = range / 10.0;
            double magnitude = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
            double f = raw / magnitude;
            double nice = f <= 1.0 ? 1.0 : f <= 2.0 ? 2.0 : f <= 5.0 ? 5.0 : 10.0;
            return nice * magnitude;
        }

        /// <summary>Converts p from position type source to position type dest.</summary>
        public Point2D ConvertCoord(int dest, Point2D p, int source)
        {
            double dx, dy, rx, ry;
            ToDevice(source, p.X, p.Y, out dx, out dy);
            FromDevice(dest, dx, dy, out rx, out ry);
            return new Point2D(rx, ry);
        }

        /// <summary>Converts a size from position type source to position type dest; the result is not negative.</summary>
        public Dimension ConvertDimension(int dest, Dimension d, int source)
        {
            Point2D p0 = ConvertCoord(dest, new Point2D(0.0, 0.0), source);
            Point2D p1 = ConvertCoord(dest, new Point2D(d.Width, d.Height), source);
            return new Dimension(Math.Abs(p1.X - p0.X), Math.Abs(p1.Y - p0.Y));
        }

        /// <summary>Converts a rectangle from position type source to position type dest; the result
        /// has its corner at the smaller x and y and a size that is not negative.</summary>
        public Rectangle2D ConvertRect(int dest, Rectangle2D r, int source)
        {
            Point2D p0 = ConvertCoord(dest, new Point2D(r.X, r.Y), source);
            Point2D p1 = ConvertCoord(dest, new Point2D(r.X + r.Width, r.Y + r.Height), source);
            return new Rectangle2D(Math.Min(p0.X, p1.X), Math.Min(p0.Y, p1.Y), Math.Abs(p1.X - p0.X), Math.Abs(p1.Y - p0.Y));
        }

        void ToDevice(int source, double x, double y, out double dx, out double dy)
        {
            switch (source)
            {
                case PHYS_POS:
                    {
                        Rectangle2D plot = GetPlotRect();
                        dx = plot.X + (x - scaleStartX) / Span(scaleStartX, scaleStopX) * plot.Width;
                        dy = plot.Y + plot.Height - (y - scaleStartY) / Span(scaleStartY, scaleStopY) * plot.Height;
                        break;
                    }
                case NORM_GRAPH_POS:
                    dx = x * deviceWidth;
                    dy = y * deviceHeight;
                    break;
                default:
                    dx = x;
                    dy = y;
                    break;
            }
        }

        void FromDevice(int dest, double dx, double dy, out double x, out double y)
        {
            switch (dest)
            {
                case PHYS_POS:
                    {
                        Rectangle2D plot = GetPlotRect();
                        x = scaleStartX + (dx - plot.X) / Span(0.0, plot.Width) * (scaleStopX - scaleStartX);
                        y = scaleStartY + (plot.Y + plot.Height - dy) / Span(0.0, plot.Height) * (scaleStopY - scaleStartY);
                        break;
                    }
                case NORM_GRAPH_POS:
                    x = dx / Span(0.0, deviceWidth);
                    y = dy / Span(0.0, deviceHeight);
                    break;
                default:
                    x = dx;
                    y = dy;
                    break;
            }
        }

        /// <summary>stop - start, or 1 when they are equal, so that a degenerate range does not divide by zero.</summary>
        static double Span(double start, double stop)
        {
            double s = stop - start;
            return s == 0.0 ? 1.0 : s;
        }
    }
}
