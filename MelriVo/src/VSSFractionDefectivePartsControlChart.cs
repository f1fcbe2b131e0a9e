using System.Windows.Media;

namespace MelriVo;

/// <summary>
/// p chart with a variable subgroup size: 200 simulated subgroups of up to 50 parts and 6 table
/// rows, five defect kinds and a defective count.
/// </summary>
public class VSSFractionDefectivePartsControlChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 26;
    /// <summary>
    /// Largest subgroup size; the size of each subgroup is held with its record, so the control
    /// limits are worked out again for every point.
    /// </summary>
    int numsamplespersubgroup = 50;
    int numcategories = 6;
    int numdatapointsinview = 17;
    int timeincrementminutes = 30;

    public VSSFractionDefectivePartsControlChart(com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart tac)
    {
        spcChart = tac;
        InitializeChart();
    }

    private void InitializeChart()
    {
        spcChart.InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

        spcChart.GraphStartPosX = 0.20;
        spcChart.GraphStopPosX = 0.875;
        spcChart.ChartData.SetSampleRowHeaderString(0, "    Scratch");
        spcChart.ChartData.SetSampleRowHeaderString(1, "    Burr");
        spcChart.ChartData.SetSampleRowHeaderString(2, "    Dent");
        spcChart.ChartData.SetSampleRowHeaderString(3, "    Seam");
        spcChart.ChartData.SetSampleRowHeaderString(4, "    Other");
        spcChart.ChartData.SetSampleRowHeaderString(5, "NO. DEFECTIVE");
        spcChart.ChartData.Title = "Fraction Defective (p) Chart, Variable Sample Size";
        spcChart.ChartData.PartNumber = "321";
        spcChart.ChartData.ChartNumber = "19";
        spcChart.ChartData.PartName = "Pre-paint touchup";
        spcChart.ChartData.TheOperator = "B. Jones";
        spcChart.ChartTable.TableBackgroundMode = 0;
        spcChart.PrimaryChart.YValueTemplate.DecimalPos = 3;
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

            // The chart type tells the simulation to give each record its own subgroup size and a
            // defective count (row 5) that fits it.
            com.ixnerel.chart2dwpf6.DoubleArray rawData = spcChart.ChartData.SimulateDefectRecord(6.7, charttype);

            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, rawData);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);
        }
    }
}
