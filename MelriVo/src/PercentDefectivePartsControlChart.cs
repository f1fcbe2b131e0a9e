using System.Windows.Media;

namespace MelriVo;

/// <summary>
/// Percent defective chart with 200 simulated subgroups of 50 parts and 6 table rows: five defect
/// kinds and a defective count.
/// </summary>
public class PercentDefectivePartsControlChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 21;
    int numsamplespersubgroup = 50;
    int numcategories = 6;
    int numdatapointsinview = 17;
    int timeincrementminutes = 30;

    public PercentDefectivePartsControlChart(com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart tac)
    {
        spcChart = tac;
        InitializeChart();
    }

    private void InitializeChart()
    {
        spcChart.InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

        spcChart.GraphStartPosX = 0.20;
        spcChart.ChartData.SetSampleRowHeaderString(0, "    Scratch");
        spcChart.ChartData.SetSampleRowHeaderString(1, "    Burr");
        spcChart.ChartData.SetSampleRowHeaderString(2, "    Dent");
        spcChart.ChartData.SetSampleRowHeaderString(3, "    Seam");
        spcChart.ChartData.SetSampleRowHeaderString(4, "    Other");
        spcChart.ChartData.SetSampleRowHeaderString(5, "NO. DEFECTIVE");
        spcChart.ChartData.Title = "Percent Defective (p) Chart";
        spcChart.ChartData.PartNumber = "321";
        spcChart.ChartData.ChartNumber = "19";
        spcChart.ChartData.PartName = "Pre-paint touchup";
        spcChart.ChartData.TheOperator = "B. Jones";
        spcChart.ChartTable.TableBackgroundMode = 4;
        spcChart.ChartTable.BackgroundColor1 = Colors.White;
        spcChart.ChartTable.BackgroundColor2 = Colors.LightGray;
        spcChart.ChartTable.SampleItemTemplate.LineColor = Colors.Red;
        spcChart.ChartTable.CalculatedItemTemplate.LineColor = Colors.Blue;
        // Percent values are shown with one decimal place.
        spcChart.PrimaryChart.YValueTemplate.DecimalPos = 1;
        spcChart.EnableScrollBar = true;

        // Enable and disable control chart features
        spcChart.EnableCategoryValues = true;
        spcChart.EnableCalculatedValues = true;
        spcChart.EnableTotalSamplesValues = true;
        spcChart.EnableTimeValues = true;

        SimulateData();
        // Only the primary limits are calculated, since this chart shows no secondary chart.
        spcChart.AutoCalculatePrimaryControlLimits();
        spcChart.AutoScalePrimaryChartYRange();
        spcChart.RebuildChartUsingCurrentData();
    }

    private void SimulateData()
    {
        // Simulated incoming data
        for (int i = 0; i < 200; i++)
        {
            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            // The record layout (one count per row above) comes from the chart type passed in.
            // Row 5 holds the defective-unit count of the 50 parts.
            com.ixnerel.chart2dwpf6.DoubleArray rawData = spcChart.ChartData.SimulateDefectRecord(6.7, charttype);

            // Add simulated data to control chart
            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, rawData);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);
        }
    }
}
