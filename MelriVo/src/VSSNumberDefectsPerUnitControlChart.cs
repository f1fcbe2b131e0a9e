using System.Windows.Media;

namespace MelriVo;

/// <summary>
/// u chart with a variable number of units per subgroup: 200 simulated subgroups of up to 25 units
/// and 5 table rows, one per defect kind.
/// </summary>
public class VSSNumberDefectsPerUnitControlChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 28;
    /// <summary>
    /// Largest subgroup size; the size of each subgroup is held with its record, so the control
    /// limits are worked out again for every point.
    /// </summary>
    int numsamplespersubgroup = 25;
    int numcategories = 5;
    int numdatapointsinview = 17;
    int timeincrementminutes = 30;

    public VSSNumberDefectsPerUnitControlChart(com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart tac)
    {
        spcChart = tac;
        InitializeChart();
    }

    private void InitializeChart()
    {
        spcChart.InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

        spcChart.GraphStartPosX = 0.20;
        spcChart.GraphStopPosX = 0.875;
        spcChart.ChartData.SetSampleRowHeaderString(0, "Scratch");
        spcChart.ChartData.SetSampleRowHeaderString(1, "Burr");
        spcChart.ChartData.SetSampleRowHeaderString(2, "Dent");
        spcChart.ChartData.SetSampleRowHeaderString(3, "Seam");
        spcChart.ChartData.SetSampleRowHeaderString(4, "Other");
        spcChart.ChartData.Title = "Number of Defects per Unit (u) Chart, Variable Sample Size";
        spcChart.ChartData.PartNumber = "321";
        spcChart.ChartData.ChartNumber = "19";
        spcChart.ChartData.PartName = "Pre-paint touchup";
        spcChart.ChartData.TheOperator = "P. Garcia";
        spcChart.ChartTable.TableBackgroundMode = 0;
        spcChart.PrimaryChart.YValueTemplate.DecimalPos = 2;
        spcChart.EnableScrollBar = true;

        spcChart.EnableCategoryValues = true;
        spcChart.EnableCalculatedValues = true;
        // The total samples row shows the size of each subgroup, which changes from point to
        // point on this chart.
        spcChart.EnableTotalSamplesValues = true;
        spcChart.EnableTimeValues = true;
        spcChart.EnableNotes = true;
        spcChart.PrimaryChart.DisplayFrequencyHistogram = false;

        // The limits are stepped lines: each point gets limits for its own subgroup size.
        SimulateData();
        spcChart.AutoCalculatePrimaryControlLimits();
        spcChart.AutoScalePrimaryChartYRange();
        spcChart.RebuildChartUsingCurrentData();
    }

    private void SimulateData()
    {
        // In the designer the chart is left empty so no random data is generated at design time.
        if (spcChart.IsDesignMode)
            return;
        for (int i = 0; i < 200; i++)
        {
            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            // The chart type tells the simulation to give each record its own number of units and
            // defect counts that fit it.
            com.ixnerel.chart2dwpf6.DoubleArray rawData = spcChart.ChartData.SimulateDefectRecord(11.3, charttype);

            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, rawData);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);
        }
    }
}
