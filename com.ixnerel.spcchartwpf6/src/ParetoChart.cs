using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Pareto chart: categories ranked by their counts, largest first, drawn as bars, with a line
    /// of the cumulative percentage on a second Y scale (0 to 100 %) at the right.
    /// </summary>
    public class ParetoChart : ChartView
    {
        // Bars and the count axis use countCoordinates; the cumulative line and the percent axis use
        // percentCoordinates. Both share the X scale and the plot area.
        CartesianCoordinates countCoordinates = new CartesianCoordinates();
        CartesianCoordinates percentCoordinates = new CartesianCoordinates();
        Background graphBackground = new Background();
        Background plotBackground = new Background();
        LinearAxis xAxis = new LinearAxis();
        LinearAxis yAxis = new LinearAxis();
        LinearAxis yAxis2 = new LinearAxis();
        NumericAxisLabels yAxisLab = new NumericAxisLabels();
        NumericAxisLabels yAxis2Lab = new NumericAxisLabels();
        AxisTitle yAxisTitle = new AxisTitle();
        AxisTitle yAxis2Title = new AxisTitle();
        ChartTitle mainTitle = new ChartTitle();

        // Plot area corners in normalized view coordinates.
        double graphStartPosX = 0.12;
        double graphStartPosY = 0.15;
        double graphStopPosX = 0.85;
        double graphStopPosY = 0.80;

        // Categories and counts in ranked order, largest count first.
        string[] categories = new string[0];
        double[] counts = new double[0];

        /// <summary>
        /// Creates an empty Pareto chart; InitParetoChart gives it data and BuildChart draws it.
        /// </summary>
        public ParetoChart()
        {
            graphBackground.InitBackground(countCoordinates, 0, Colors.White);
            plotBackground.InitBackground(countCoordinates, 1, Colors.White);
        }

        /// <summary>
        /// Sets the categories and their counts, ranked from the largest count to the smallest.
        /// Categories with equal counts keep their given order.
        /// </summary>
        public void InitParetoChart(string[] categorynames, double[] categorycounts)
        {
            int[] order = Enumerable.Range(0, categorycounts.Length).OrderByDescending(i => categorycounts[i]).ToArray();
            categories = new string[order.Length];
            counts = new double[order.Length];
            for (int i = 0; i < order.Length; i++)
            {
                categories[i] = categorynames[order[i]];
                counts[i] = categorycounts[order[i]];
            }
        }

        /// <summary>
        /// Builds the chart: a bar per category at x = 1, 2, ..., the category names under the
        /// bars, and the cumulative percentage line against the right-hand axis. Then redraws.
        /// </summary>
        public void BuildChart()
        {
            int n = counts.Length;
            double[] x = new double[n];
            double[] cumpercent = new double[n];
            double total = 0.0;
            double maxcount = 0.0;
            for (int i = 0; i < n; i++)
            {
                total += counts[i];
                maxcount = Math.Max(maxcount, counts[i]);
            }
            double cumulative = 0.0;
            for (int i = 0; i < n; i++)
            {
                x[i] = i + 1;
                cumulative += counts[i];
                cumpercent[i] = total > 0.0 ? 100.0 * cumulative / total : 0.0;
            }

            countCoordinates.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY, graphStopPosX, graphStopPosY);
            countCoordinates.ScaleStartX = 0.5;
            countCoordinates.ScaleStopX = n + 0.5;
            countCoordinates.ScaleStartY = 0.0;
            countCoordinates.ScaleStopY = Math.Max(1.0, Math.Ceiling(maxcount * 1.1));

            percentCoordinates.SetGraphBorderDiagonal(graphStartPosX, graphStartPosY, graphStopPosX, graphStopPosY);
            percentCoordinates.ScaleStartX = 0.5;
            percentCoordinates.ScaleStopX = n + 0.5;
            percentCoordinates.ScaleStartY = 0.0;
            percentCoordinates.ScaleStopY = 100.0;

            ResetChartObjectList();
            AddChartObject(graphBackground);
            AddChartObject(plotBackground);

            ChartAttribute barAttrib = new ChartAttribute(Colors.Black, 1, DashStyles.Solid, Colors.SteelBlue);
            barAttrib.FillFlag = true;
            AddChartObject(new SimpleBarPlot(countCoordinates, new SimpleDataset("Counts", x, counts), 0.8, 0.0, barAttrib, ChartObj.Y));

            AddChartObject(new SimpleLinePlot(percentCoordinates, new SimpleDataset("Cumulative percent", x, cumpercent),
                new ChartAttribute(Colors.Red, 2, DashStyles.Solid)));

            // X axis with a tick between neighbouring categories; the names stand under the bars.
            xAxis.InitAxis(countCoordinates, QCChart2DConstants.X_AXIS_TYPE);
            xAxis.CalcAutoAxis();
            xAxis.AxisTickSpace = 1.0;
            xAxis.SetAxisTickOrigin(0.5);
            AddChartObject(xAxis);
            ChartFont labelFont = new ChartFont(SPCChartBase.DefaultChartFontString, 10, FontStyles.Normal);
            for (int i = 0; i < n; i++)
            {
                AddChartObject(new StringLabel(countCoordinates, labelFont, categories[i], x[i], 0.0,
                    PhysicalCoordinates.USER, 1, 0, 0.0));
            }

            yAxis.InitAxis(countCoordinates, QCChart2DConstants.Y_AXIS_TYPE);
            yAxis.CalcAutoAxis();
            AddChartObject(yAxis);
            yAxisLab.SetBaseAxis(yAxis);
            yAxisLab.CalcAutoAxisLabels();
            AddChartObject(yAxisLab);

            // The percent axis crosses the X axis at its right end, ticks pointing outwards.
            yAxis2.InitAxis(percentCoordinates, QCChart2DConstants.Y_AXIS_TYPE);
            yAxis2.CalcAutoAxis();
            yAxis2.AxisIntercept = percentCoordinates.ScaleStopX;
            yAxis2.AxisTickDir = QCChart2DConstants.SIGNED_RIGHT_ANGLE;
            AddChartObject(yAxis2);
            yAxis2Lab.SetBaseAxis(yAxis2);
            yAxis2Lab.CalcAutoAxisLabels();
            AddChartObject(yAxis2Lab);

            yAxisTitle.SetTitleAxis(yAxis);
            yAxisTitle.TextString = "Count";
            AddChartObject(yAxisTitle);
            yAxis2Title.SetTitleAxis(yAxis2);
            yAxis2Title.TextString = "Cumulative %";
            AddChartObject(yAxis2Title);

            mainTitle.ChartObjScale = countCoordinates;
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
