/*
 * Builds a frequency histogram from fixed data: nine x-series values spaced 5 apart from 19.5 to
 * 59.5, and 50 sample values. It sets the title, orientation and bar colours, highlights one
 * segment, draws two control lines and turns on the automatic normal curve. Then it calls
 * BuildChart once, after every setting is in place.
 */
using System.Windows.Media;

namespace MelriVo;

public class FrequencyHistogramPlot
{
    private com.ixnerel.spcchartwpf6.FrequencyHistogramChart spcChart;

    public FrequencyHistogramPlot(com.ixnerel.spcchartwpf6.FrequencyHistogramChart fc)
    {
        spcChart = fc;
        InitializeChart();
    }

    private void InitializeChart()
    {
        // Sample data
        double[] xSeriesValues = {  19.5, 24.5, 29.5, 34.5, 39.5, 44.5, 49.5, 54.5, 59.5 };
        // The 50 samples range from 20.0 to 58.0, inside the span of the x-series values.
        double[] ySeriesValues = {
            32.0, 44.0, 44.0, 42.0, 57.0, 26.0, 51.0, 23.0, 33.0, 27.0, 
            42.0, 46.0, 43.0, 45.0, 44.0, 53.0, 37.0, 25.0, 38.0, 44.0,
            36.0, 40.0, 36.0, 48.0, 56.0, 47.0, 40.0, 58.0, 45.0, 38.0, 
            32.0, 39.0, 43.0, 31.0, 45.0, 41.0, 37.0, 31.0, 39.0, 33.0, 
            20.0, 50.0, 33.0, 50.0, 51.0, 28.0, 51.0, 40.0, 52.0, 43.0
        };

        spcChart.InitFrequencyHistogram(xSeriesValues, ySeriesValues);
        spcChart.MainTitle.TextString = "Frequency Histogram of Selected Data";

        spcChart.ChartOrientation = 1;
        spcChart.BarFillColor = Colors.LightCoral;

        spcChart.FrequencyHistogramPlot.SetSegmentFillColor(4, Colors.Blue);

        // The lines at 20.0 and 60.0 sit just past each end of the x series at 19.5 and 59.5.
        spcChart.AddFrequencyHistogramControlLine(20.0, new com.ixnerel.chart2dwpf6.ChartAttribute(Colors.LightGreen, 2.0));
        spcChart.AddFrequencyHistogramControlLine(60.0, new com.ixnerel.chart2dwpf6.ChartAttribute(Colors.LightGreen, 2.0));

        spcChart.AutoNormalCurve = true;

        spcChart.BuildChart();
    }

}
