/*
 * Sets up a time-variable chart with one value per subgroup and a process capability table. The
 * specification limits are 15 and 45. It adds 200 simulated measurements 30 minutes apart. After
 * loading, it switches on the capability rows and switches off the category, calculated,
 * total-samples and notes rows. It then calculates limits from all 200 records, scales both Y axes
 * and rebuilds. startTime is the shared timestamp cursor, cloned for each record and then
 * advanced.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace MelriVo;

public class IndividualRangeChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeVariableControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 5;
    int numsamplespersubgroup = 1;
    int numdatapointsinview = 17;
    int sampleincrement = 30;

    public IndividualRangeChart(com.ixnerel.spcchartwpf6.SPCTimeVariableControlChart tvc)
    {
        spcChart = tvc;
        InitializeChart();
    }

    public void InitializeChart()
    {
        spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement);

        spcChart.GraphStartPosX = 0.125;
        spcChart.ChartData.Title = "Variable Control Chart (Individual Range)";
        spcChart.ChartData.PartNumber = "283501";
        spcChart.ChartData.ChartNumber = "17";
        spcChart.ChartData.PartName = "Transmission Casing Bolt";
        spcChart.ChartData.Operation = "Threading";
        spcChart.ChartData.SpecificationLimits = "";
        spcChart.ChartData.TheOperator = "A. Smith";
        spcChart.ChartData.Machine = "#11";
        spcChart.ChartData.Gage = "#8645";
        spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
        spcChart.ChartData.ZeroEquals = "zero";
        spcChart.ChartData.DateString = DateTime.Now.ToString();
        spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
        spcChart.ChartData.NotesHeader = "NOTES";
        spcChart.HeaderStringsLevel = 3;
        spcChart.ChartTable.TableBackgroundMode = 2;
        spcChart.ChartTable.BackgroundColor1 = Colors.Bisque;
        spcChart.ChartTable.BackgroundColor2 = Colors.LightGoldenrodYellow;
        spcChart.ChartData.ProcessCapabilityLSLValue = 15.0;
        spcChart.ChartData.ProcessCapabilityUSLValue = 45.0;
        spcChart.ChartData.AddProcessCapabilityValue(4);
        spcChart.ChartData.AddProcessCapabilityValue(9);
        spcChart.EnableScrollBar = true;

        SimulateData();

        // Enable and disable control chart features      
        spcChart.EnableProcessCapabilityValues = true;
        spcChart.EnableCategoryValues = false;
        spcChart.EnableCalculatedValues = false;
        spcChart.EnableTotalSamplesValues = false;
        spcChart.EnableNotes = false;

        spcChart.AutoCalculateControlLimits();
        spcChart.AutoScalePrimaryChartYRange();
        spcChart.AutoScaleSecondaryChartYRange();
        spcChart.RebuildChartUsingCurrentData();

    }
    /// <summary>
    /// Loops i = 0 through 199, adding 200 records with timestamps 30 minutes apart.
    /// </summary>
    private void SimulateData()
    {

        int i;

        // Simulated incoming data
        for (i = 0; i <= 199; i++)
        {
            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            com.ixnerel.chart2dwpf6.DoubleArray raw = spcChart.ChartData.SimulateMeasurementRecord(30);

            // Add simulated data to control chart
            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, raw);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, sampleincrement);

        }
    }
}
