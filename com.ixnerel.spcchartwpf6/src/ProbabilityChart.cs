using System;
using System.Windows.Media;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Normal probability plot: the sorted values (X) against the standard normal quantiles of
    /// their plotting positions (Y), with the line of a normal distribution of the same mean and
    /// standard deviation. Values from a normal distribution lie close to that line.
    /// </summary>
    public class ProbabilityChart : ChartView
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

        // Plot area corners in normalized view coordinates.
        double graphStartPosX = 0.15;
        double graphStartPosY = 0.15;
        double graphStopPosX = 0.85;
        double graphStopPosY = 0.80;

        // Values in ascending order and the standard normal quantile of each one's plotting position.
        double[] sortedValues = new double[0];
        double[] normalQuantiles = new double[0];
        double mean;
        double sd;

        /// <summary>
        /// Creates an empty probability chart; InitProbabilityChart gives it data and BuildChart
        /// draws it.
        /// </summary>
        public ProbabilityChart()
        {
            graphBackground.InitBackground(coordinateSystem, 0, Colors.White);
            plotBackground.InitBackground(coordinateSystem, 1, Colors.White);
        }

        /// <summary>
        /// Sorts the values and gives the i-th smallest of n (i = 1..n) the plotting position
        /// (i - 0.5) / n and the standard normal quantile of that position. The fitted line comes
        /// from the mean and standard deviation of the values.
        /// </summary>
        public void InitProbabilityChart(double[] values)
        {
            sortedValues = (double[])values.Clone();
            SPCArrayStatistics.Sort(sortedValues);
            int n = sortedValues.Length;
            normalQuantiles = new double[n];
            for (int i = 0; i < n; i++)
            {
                normalQuantiles[i] = SPCArrayStatistics.InverseNormP((i + 0.5) / n);
            }
            mean = SPCArrayStatistics.GetMean(sortedValues);
            sd = SPCArrayStatistics.GetStandardDeviation(sortedValues);
        }

        /// <summary>
        /// Builds the chart: the points, the fitted line value = mean + sd * z across the Y scale,
        /// axes, labels and titles. Then redraws.
        /// </summary>
        public void BuildChart()
        {
            int n = sortedValues.Length;

            // Y scale symmetric about 0, half a unit beyond the outermost quantile.
            double zlimit = 0.5;
            for (int i = 0; i < n; i++)
                zlimit = Math.Max(zlimit, Math.Abs(normalQuantiles[i]) + 0.5);
            double[] linez = { -zlimit, zlimit };
            double[] linex = { mean - sd * zlimit, mean + sd * zlimit };

            // X scale over the values and the line ends, with a 5 % margin on each side.
            double xmin = Math.Min(linex[0], linex[1]);
            double xmax = Math.Max(linex[0], linex[1]);
            for (int i = 0; i < n; i++)
            {
                xmin = Math.Min(xmin, sortedValues[i]);
                xmax = Math.Max(xmax, sortedValues[i]);
            }
            double margin = 0.05 * (xmax - xmin);

            coordinateSystem.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY, graphStopPosX, graphStopPosY);
            coordinateSystem.ScaleStartX = xmin - margin;
            coordinateSystem.ScaleStopX = xmax + margin;
            coordinateSystem.ScaleStartY = -zlimit;
            coordinateSystem.ScaleStopY = zlimit;

            ResetChartObjectList();
            AddChartObject(graphBackground);
            AddChartObject(plotBackground);

            AddChartObject(new SimpleLinePlot(coordinateSystem, new SimpleDataset("Normal fit", linex, linez),
                new ChartAttribute(Colors.Red, 2, DashStyles.Solid)));

            // Symbol 5 is the symbol the SPC charts use for sampled values.
            AddChartObject(new SimpleVersaPlot(coordinateSystem, new SimpleDataset("Values", sortedValues, normalQuantiles),
                5, new ChartAttribute(Colors.Blue, 1, DashStyles.Solid, Colors.Blue)));

            xAxis.InitAxis(coordinateSystem, QCChart2DConstants.X_AXIS_TYPE);
            xAxis.CalcAutoAxis();
            AddChartObject(xAxis);
            yAxis.InitAxis(coordinateSystem, QCChart2DConstants.Y_AXIS_TYPE);
            yAxis.CalcAutoAxis();
            AddChartObject(yAxis);

            xAxisLab.SetBaseAxis(xAxis);
            xAxisLab.CalcAutoAxisLabels();
            AddChartObject(xAxisLab);
            yAxisLab.SetBaseAxis(yAxis);
            yAxisLab.CalcAutoAxisLabels();
            AddChartObject(yAxisLab);

            xAxisTitle.SetTitleAxis(xAxis);
            xAxisTitle.TextString = "Value";
            AddChartObject(xAxisTitle);
            yAxisTitle.SetTitleAxis(yAxis);
            yAxisTitle.TextString = "Standard normal quantile";
            AddChartObject(yAxisTitle);

            mainTitle.ChartObjScale = coordinateSystem;
            mainTitle.TitleType = QCChart2DConstants.MAIN_CHART_TITLE;
            AddChartObject(mainTitle);

            UpdateDraw();
        }

        /// <summary>
        /// Main title.
        /// </summary>
        public ChartTitle MainTitle
        {
            get { return mainTitle; }
            set { mainTitle = value; }
        }
    }
}
