namespace MelriVo;

/// <summary>
/// Normal probability plot of 40 fixed bolt diameter measurements, used to judge whether the
/// values follow a normal distribution.
/// </summary>
public class ProbabilityChartInit
{
    private com.ixnerel.spcchartwpf6.ProbabilityChart spcChart;

    public ProbabilityChartInit(com.ixnerel.spcchartwpf6.ProbabilityChart pc)
    {
        spcChart = pc;
        InitializeChart();
    }

    private void InitializeChart()
    {
        // Sample data, in the order measured.
        double[] values = {
            30.2, 28.7, 31.5, 29.9, 33.1, 27.4, 30.8, 29.1, 32.6, 30.0,
            28.2, 31.1, 29.6, 34.0, 30.5, 26.9, 31.8, 29.4, 30.9, 28.9,
            32.2, 30.3, 27.8, 31.3, 29.7, 33.6, 30.1, 28.5, 31.0, 29.3,
            30.6, 27.1, 32.9, 29.8, 30.4, 31.7, 28.1, 30.7, 29.0, 31.9
        };

        spcChart.InitProbabilityChart(values);
        spcChart.MainTitle.TextString = "Normal Probability Plot of Bolt Diameters";

        spcChart.BuildChart();
    }
}
