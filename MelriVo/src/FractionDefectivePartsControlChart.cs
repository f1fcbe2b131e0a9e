/*
 * Sets up a time-attribute chart with six categories and subgroups of 50. The six table rows are
 * labelled as five defect kinds plus a "NO. DEFECTIVE" row. It then adds 200 simulated defect
 * records 30 minutes apart, calculates primary control limits, scales the primary Y axis and
 * rebuilds. startTime is the shared timestamp cursor, cloned for each record and then advanced.
 */
using System.Windows.Media;

namespace MelriVo;

public class FractionDefectivePartsControlChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 22;
    int numsamplespersubgroup = 50;
    int numcategories = 6;
    int numdatapointsinview = 17;
    int timeincrementminutes =  30;

    public FractionDefectivePartsControlChart(com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart tac)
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
        spcChart.ChartData.Title = "Fraction Defective (p) Chart";
        spcChart.ChartData.PartNumber = "321";
        spcChart.ChartData.ChartNumber = "19";
        spcChart.ChartData.PartName = "Pre-paint touchup";
        spcChart.ChartData.TheOperator = "B. Jones";
        spcChart.ChartTable.TableBackgroundMode = 4;
        spcChart.ChartTable.BackgroundColor1 = Colors.White;
        spcChart.ChartTable.BackgroundColor2 = Colors.LightGray;
        spcChart.ChartTable.SampleItemTemplate.LineColor = Colors.Red;
        spcChart.ChartTable.CalculatedItemTemplate.LineColor = Colors.Blue;
        // Y-axis values show no decimal places.
        spcChart.PrimaryChart.YValueTemplate.DecimalPos = 0;
        spcChart.EnableScrollBar = true;

        // Enable and disable control chart features   
        spcChart.EnableCategoryValues = false;

        SimulateData();
        // Only the primary chart's limits and Y range are calculated here. No secondary limits or
        // secondary scaling are requested.
        spcChart.AutoCalculatePrimaryControlLimits();
        spcChart.AutoScalePrimaryChartYRange();
        spcChart.RebuildChartUsingCurrentData();

    }


    private void SimulateData()
    {
        // The loop runs for i = 0 through 199, adding 200 records. With 17 points in view, the
        // scroll bar enabled earlier is needed to see most of them.
        int i;
        // Simulated incoming data
        for (i = 0; i <= 199; i++)
        {

            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            com.ixnerel.chart2dwpf6.DoubleArray rawData = spcChart.ChartData.SimulateDefectRecord(6.7, 21);

            // Add simulated data to control chart
            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, rawData);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);

        }

    }
}
