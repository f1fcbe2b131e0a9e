namespace MelriVo;

/// <summary>
/// Pareto chart of fixed defect counts for eight defect causes, gathered over one month of
/// pre-paint inspection.
/// </summary>
public class ParetoPlot
{
    private com.ixnerel.spcchartwpf6.ParetoChart spcChart;

    public ParetoPlot(com.ixnerel.spcchartwpf6.ParetoChart pc)
    {
        spcChart = pc;
        InitializeChart();
    }

    private void InitializeChart()
    {
        // Sample data: one count per category, in the same order as the names, not sorted by size.
        string[] categories = { "Scratch", "Burr", "Dent", "Seam", "Paint run", "Pit", "Crack", "Other" };
        double[] counts = { 42.0, 17.0, 29.0, 11.0, 63.0, 8.0, 4.0, 6.0 };

        spcChart.InitParetoChart(categories, counts);
        spcChart.MainTitle.TextString = "Pareto Chart of Defect Causes";

        spcChart.BuildChart();
    }
}
