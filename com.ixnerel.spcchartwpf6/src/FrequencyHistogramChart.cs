using System;
using System.Collections.Generic;
using System.Windows.Media;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Frequency histogram: values counted into bins and drawn as bars, with optional control lines
    /// and a normal curve fitted to the values. It is shown on its own as a control, or beside an
    /// SPC chart, drawn into that chart's view by BuildChart(SPCChartBase).
    /// </summary>
    public class FrequencyHistogramChart : ChartView
    {
        CartesianCoordinates coordinateSystem = new CartesianCoordinates();
        Background graphBackground = new Background();
        Background plotBackground = new Background();
        LinearAxis xAxis = new LinearAxis();
        LinearAxis yAxis = new LinearAxis();
        NumericAxisLabels xAxisLab = new NumericAxisLabels();
        NumericAxisLabels yAxisLab = new NumericAxisLabels();
        AxisTitle xAxisTitle = new AxisTitle();
        AxisTitle yAxisTitle = new AxisTitle();
        ChartTitle mainTitle = new ChartTitle();
        // A plain data tooltip: SPCDataToolTip draws only in an SPCChartBase view.
        DataToolTip datatooltip = new DataToolTip();
        SimpleBarPlot frequencyHistogramPlot;

        /// <summary>Plot area as (x, y, width, height) in normalized view coordinates.</summary>
        Rectangle2D graphBorder = new Rectangle2D(0.15, 0.15, 0.70, 0.70);
        int chartOrientation = (int)SPCChartLibrary.CHART_ORIENTATION.ORIENTATION_NORMAL;
        Color barFillColor = Colors.LightBlue;
        bool autoNormalCurve = false;
        bool resetOnDraw = true;

        // Bin limits, one more than the number of bins; bin i covers freqLimits[i] up to freqLimits[i+1].
        double[] freqLimits = new double[0];
        double[] binCounts = new double[0];
        double[] binCentres = new double[0];
        double[] dataValues = new double[0];

        List<double> controlLineValues = new List<double>();
        List<ChartAttribute> controlLineAttribs = new List<ChartAttribute>();

        /// <summary>
        /// Creates an empty histogram; InitFrequencyHistogram gives it data and BuildChart draws it.
        /// </summary>
        public FrequencyHistogramChart()
        {
            graphBackground.InitBackground(coordinateSystem, 0, Colors.White);
            plotBackground.InitBackground(coordinateSystem, 1, Colors.White);
        }

        /// <summary>
        /// Counts the values into the bins whose limits are given in xvalues (n limits make n - 1
        /// bins) and makes the bar plot of the counts, one bar per bin at the bin centre.
        /// </summary>
        /// <param name="xvalues">Ascending bin limits.</param>
        /// <param name="yvalues">The values to count.</param>
        public void InitFrequencyHistogram(double[] xvalues, double[] yvalues)
        {
            freqLimits = (double[])xvalues.Clone();
            dataValues = (double[])yvalues.Clone();

            DoubleArray bins = new DoubleArray();
            SPCArrayStatistics.CalcFrequencyBins(new DoubleArray(dataValues), new DoubleArray(freqLimits), bins);
            binCounts = bins.GetElements();

            binCentres = new double[binCounts.Length];
            for (int i = 0; i < binCounts.Length; i++)
            {
                binCentres[i] = (freqLimits[i] + freqLimits[i + 1]) / 2.0;
            }

            ChartAttribute barAttrib = new ChartAttribute(Colors.Black, 1, DashStyles.Solid, barFillColor);
            barAttrib.FillFlag = true;
            frequencyHistogramPlot = new SimpleBarPlot(coordinateSystem, new SimpleDataset("Frequency", binCentres, binCounts),
                GetBarWidth(), 0.0, barAttrib, ChartObj.Y);
        }

        /// <summary>
        /// Adds a line drawn across the count axis at the value x, for example a limit.
        /// </summary>
        public void AddFrequencyHistogramControlLine(double x, ChartAttribute attrib)
        {
            controlLineValues.Add(x);
            controlLineAttribs.Add(attrib);
        }

        /// <summary>
        /// Builds the histogram in this control and redraws it.
        /// </summary>
        public void BuildChart()
        {
            BuildChart((ChartView)this);
            UpdateDraw();
        }

        /// <summary>
        /// Builds the histogram into the view of an SPC chart, in the area given by GraphBorder.
        /// </summary>
        public void BuildChart(SPCChartBase spcchart)
        {
            BuildChart((ChartView)spcchart);
        }

        /// <summary>
        /// Scales the coordinate system, lays out axes, labels and titles, and adds all the
        /// histogram objects to view. With ResetOnDraw the view's object list is cleared first.
        /// </summary>
        void BuildChart(ChartView view)
        {
            bool vertical = chartOrientation != (int)SPCChartLibrary.CHART_ORIENTATION.ORIENTATION_NORMAL;
            int nbins = binCounts.Length;

            // Normal curve from the mean and standard deviation of the values. The expected count
            // in a bin of width w around x is N * w * pdf(x), so the curve is scaled the same way.
            double[] curveValues = new double[0];
            double[] curveCounts = new double[0];
            double sd = SPCArrayStatistics.GetStandardDeviation(dataValues);
            if (autoNormalCurve && nbins > 0 && sd > 0.0)
            {
                double mean = SPCArrayStatistics.GetMean(dataValues);
                int n = SPCArrayStatistics.GetArrayValidLength(new DoubleArray(dataValues));
                double scale = n * GetBarWidth() / (sd * Math.Sqrt(2.0 * Math.PI));
                int npoints = 101;
                double start = freqLimits[0];
                double step = (freqLimits[nbins] - start) / (npoints - 1);
                curveValues = new double[npoints];
                curveCounts = new double[npoints];
                for (int i = 0; i < npoints; i++)
                {
                    double x = start + i * step;
                    double z = (x - mean) / sd;
                    curveValues[i] = x;
                    curveCounts[i] = scale * Math.Exp(-0.5 * z * z);
                }
            }

            // Count axis from 0 to a little above the highest bar or curve point.
            double maxcount = 0.0;
            for (int i = 0; i < nbins; i++)
                maxcount = Math.Max(maxcount, binCounts[i]);
            for (int i = 0; i < curveCounts.Length; i++)
                maxcount = Math.Max(maxcount, curveCounts[i]);
            double countstop = Math.Max(1.0, Math.Ceiling(maxcount * 1.1));
            double valuestart = nbins > 0 ? freqLimits[0] : 0.0;
            double valuestop = nbins > 0 ? freqLimits[nbins] : 1.0;
            // The value axis also takes in the control lines.
            foreach (double x in controlLineValues)
            {
                valuestart = Math.Min(valuestart, x);
                valuestop = Math.Max(valuestop, x);
            }

            coordinateSystem.SetGraphBorderDiagonal(graphBorder.X, graphBorder.Y,
                graphBorder.X + graphBorder.Width, graphBorder.Y + graphBorder.Height);
            if (vertical)
            {
                coordinateSystem.ScaleStartX = valuestart;
                coordinateSystem.ScaleStopX = valuestop;
                coordinateSystem.ScaleStartY = 0.0;
                coordinateSystem.ScaleStopY = countstop;
            }
            else
            {
                coordinateSystem.ScaleStartX = 0.0;
                coordinateSystem.ScaleStopX = countstop;
                coordinateSystem.ScaleStartY = valuestart;
                coordinateSystem.ScaleStopY = valuestop;
            }

            if (resetOnDraw)
            {
                view.ResetChartObjectList();
                view.MouseListeners.ResetArrayList();
            }

            view.AddChartObject(graphBackground);
            view.AddChartObject(plotBackground);

            if (frequencyHistogramPlot != null)
            {
                ChartAttribute barAttrib = new ChartAttribute(Colors.Black, 1, DashStyles.Solid, barFillColor);
                barAttrib.FillFlag = true;
                frequencyHistogramPlot.SetChartObjAttributes(barAttrib);
                // A horizontal bar lies at its y value and reaches out to its x value, so the
                // dataset is swapped for the horizontal orientation.
                if (vertical)
                {
                    frequencyHistogramPlot.SetDataset(new SimpleDataset("Frequency", binCentres, binCounts));
                    frequencyHistogramPlot.BarOrientation = ChartObj.Y;
                }
                else
                {
                    frequencyHistogramPlot.SetDataset(new SimpleDataset("Frequency", binCounts, binCentres));
                    frequencyHistogramPlot.BarOrientation = ChartObj.X;
                }
                view.AddChartObject(frequencyHistogramPlot);
            }

            if (curveValues.Length > 0)
            {
                SimpleDataset curvedataset = vertical ? new SimpleDataset("Normal curve", curveValues, curveCounts)
                                                      : new SimpleDataset("Normal curve", curveCounts, curveValues);
                view.AddChartObject(new SimpleLinePlot(coordinateSystem, curvedataset, new ChartAttribute(Colors.Black, 2, DashStyles.Solid)));
            }

            for (int i = 0; i < controlLineValues.Count; i++)
            {
                double[] v = { controlLineValues[i], controlLineValues[i] };
                double[] c = { 0.0, countstop };
                SimpleDataset linedataset = vertical ? new SimpleDataset("Control line", v, c)
                                                     : new SimpleDataset("Control line", c, v);
                view.AddChartObject(new SimpleLinePlot(coordinateSystem, linedataset, controlLineAttribs[i]));
            }

            xAxis.InitAxis(coordinateSystem, QCChart2DConstants.X_AXIS_TYPE);
            xAxis.CalcAutoAxis();
            view.AddChartObject(xAxis);
            yAxis.InitAxis(coordinateSystem, QCChart2DConstants.Y_AXIS_TYPE);
            yAxis.CalcAutoAxis();
            view.AddChartObject(yAxis);

            xAxisLab.SetBaseAxis(xAxis);
            xAxisLab.CalcAutoAxisLabels();
            view.AddChartObject(xAxisLab);
            yAxisLab.SetBaseAxis(yAxis);
            yAxisLab.CalcAutoAxisLabels();
            view.AddChartObject(yAxisLab);

            xAxisTitle.SetTitleAxis(xAxis);
            xAxisTitle.TextString = vertical ? "Value" : "Frequency";
            view.AddChartObject(xAxisTitle);
            yAxisTitle.SetTitleAxis(yAxis);
            yAxisTitle.TextString = vertical ? "Frequency" : "Value";
            view.AddChartObject(yAxisTitle);

            mainTitle.ChartObjScale = coordinateSystem;
            mainTitle.TitleType = QCChart2DConstants.MAIN_CHART_TITLE;
            view.AddChartObject(mainTitle);

            datatooltip.SetChartObjComponent(view);
            view.MouseListeners.AddMouseListener(datatooltip);
            datatooltip.SetEnable(true);
        }

        /// <summary>
        /// Bar width: the mean bin width, so that bars of equal bins touch.
        /// </summary>
        double GetBarWidth()
        {
            int nbins = freqLimits.Length - 1;
            return (freqLimits[nbins] - freqLimits[0]) / nbins;
        }

        /// <summary>
        /// When true, the normal curve for the mean and standard deviation of the values is drawn.
        /// </summary>
        public bool AutoNormalCurve
        {
            get { return autoNormalCurve; }
            set { autoNormalCurve = value; }
        }

        /// <summary>
        /// Fill color of the bars.
        /// </summary>
        public Color BarFillColor
        {
            get { return barFillColor; }
            set { barFillColor = value; }
        }

        /// <summary>
        /// SPCChartLibrary.CHART_ORIENTATION value. ORIENTATION_NORMAL lays the values along the Y
        /// axis with horizontal bars, as beside an SPC chart; any other value lays the values along
        /// the X axis with vertical bars.
        /// </summary>
        public int ChartOrientation
        {
            get { return chartOrientation; }
            set { chartOrientation = value; }
        }

        /// <summary>
        /// Coordinate system of the histogram.
        /// </summary>
        public CartesianCoordinates CoordinateSystem
        {
            get { return coordinateSystem; }
            set { coordinateSystem = value; }
        }

        /// <summary>
        /// Data tooltip of the histogram.
        /// </summary>
        public DataToolTip Datatooltip
        {
            get { return datatooltip; }
            set { datatooltip = value; }
        }

        /// <summary>
        /// The bar plot of the bin counts; made by InitFrequencyHistogram.
        /// </summary>
        public SimpleBarPlot FrequencyHistogramPlot
        {
            get { return frequencyHistogramPlot; }
            set { frequencyHistogramPlot = value; }
        }

        /// <summary>
        /// Background of the whole chart area.
        /// </summary>
        public Background GraphBackground
        {
            get { return graphBackground; }
            set { graphBackground = value; }
        }

        /// <summary>
        /// Plot area as (x, y, width, height) in normalized view coordinates.
        /// </summary>
        public Rectangle2D GraphBorder
        {
            get { return graphBorder; }
            set { graphBorder = value; }
        }

        /// <summary>
        /// Main title.
        /// </summary>
        public ChartTitle MainTitle
        {
            get { return mainTitle; }
            set { mainTitle = value; }
        }

        /// <summary>
        /// Background of the plot area.
        /// </summary>
        public Background PlotBackground
        {
            get { return plotBackground; }
            set { plotBackground = value; }
        }

        /// <summary>
        /// When true (default), BuildChart clears the object list of the view it draws into
        /// before adding the histogram. It is false when the histogram is drawn into an SPC
        /// chart's view, whose own objects must stay.
        /// </summary>
        public bool ResetOnDraw
        {
            get { return resetOnDraw; }
            set { resetOnDraw = value; }
        }

        /// <summary>
        /// X axis.
        /// </summary>
        public LinearAxis XAxis
        {
            get { return xAxis; }
            set { xAxis = value; }
        }

        /// <summary>
        /// X axis title.
        /// </summary>
        public AxisTitle XAxisTitle
        {
            get { return xAxisTitle; }
            set { xAxisTitle = value; }
        }

        /// <summary>
        /// Y axis.
        /// </summary>
        public LinearAxis YAxis
        {
            get { return yAxis; }
            set { yAxis = value; }
        }

        /// <summary>
        /// Y axis labels.
        /// </summary>
        public NumericAxisLabels YAxisLab
        {
            get { return yAxisLab; }
            set { yAxisLab = value; }
        }

        /// <summary>
        /// Y axis title.
        /// </summary>
        public AxisTitle YAxisTitle
        {
            get { return yAxisTitle; }
            set { yAxisTitle = value; }
        }
    }
}
