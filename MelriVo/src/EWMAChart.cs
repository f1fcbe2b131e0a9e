/*
 * Sets up a time-variable chart with one value per subgroup and EWMA parameters, then feeds it the
 * 30 fixed values in Ewma8_2Data. Control limits are calculated after the first 20 values only.
 * The last 10 values are then added and the chart is rebuilt without recalculating, so those
 * points are judged against limits taken from the earlier data. startTime advances 30 minutes per
 * record.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace MelriVo;

public class EWMAChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeVariableControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 10;
    int numsamplespersubgroup = 1;
    int numdatapointsinview = 17;
    /// <summary>
    /// Passed to InitSPCTimeVariableControlChart, and also used as the number of minutes startTime
    /// advances per record.
    /// </summary>
    int sampleincrement =  30;

    // EWMA Test Data 
    double[] Ewma8_2Data =
    {
        9.45, 7.99, 9.29, 11.66, 12.16, 10.18, 8.04, 11.46, 9.2, 10.34,
        9.03, 11.47, 10.51, 9.40, 10.08, 9.37, 10.62, 10.31, 8.52, 10.84,
        10.90, 9.33, 12.29, 11.5, 10.6, 11.08, 10.38, 11.62, 11.31, 10.52,
    };


    public EWMAChart(com.ixnerel.spcchartwpf6.SPCTimeVariableControlChart tvc)
    {
        spcChart = tvc;
        InitializeChart();
    }

    public void InitializeChart()
    {
        spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement);

        // In the usual EWMA recurrence z = λx + (1−λ)z_prev, a start of 10.0 and λ of 0.1 take the
        // first value 9.45 to 0.1·9.45 + 0.9·10.0 = 9.945.
        spcChart.ChartData.EWMA_StartingValue = 10.0;
        spcChart.ChartData.EWMA_Lambda = .1;
        spcChart.DefaultControlLimitSigma = 2.7;
        spcChart.ChartData.EWMA_UseSSLimits = false;

        spcChart.GraphStartPosX = 0.125;
        spcChart.ChartData.Title = "Variable Control Chart (EWMA)";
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
        spcChart.ChartTable.SampleItemTemplate.DecimalPos = 2;
        spcChart.ChartTable.CalculatedItemTemplate.DecimalPos = 2;
        spcChart.PrimaryChart.PlotMeasurementValues = true;
        spcChart.EnableScrollBar = true;

        SimulateData(0, 20);

        // Enable and disable control chart features      
        spcChart.EnableCategoryValues = true;
        spcChart.EnableCalculatedValues = true;
        spcChart.EnableTotalSamplesValues = false;
        spcChart.EnableNotes = false;

        spcChart.AutoCalculateControlLimits();
        spcChart.AutoScalePrimaryChartYRange();

        // Indices 20–29 are added after the limits are set. Limits are not recalculated before the
        // rebuild, so they stay based on the first 20 values.
        SimulateData(20, 10);
        spcChart.RebuildChartUsingCurrentData();

    }
    /// <summary>
    /// Reads Ewma8_2Data[start] through Ewma8_2Data[start+n−1]. start+n must not exceed the array's
    /// 30 entries, or the index goes out of range.
    /// </summary>
    private void SimulateData(int start, int n)
    {
        int i;
        for (i = start; i < start+n; i++)
        {
            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            // The single-element array matches numsamplespersubgroup = 1.
            com.ixnerel.chart2dwpf6.DoubleArray raw = new com.ixnerel.chart2dwpf6.DoubleArray(1);
            raw[0] = Ewma8_2Data[i];

            // Add simulated data to control chart
            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, raw);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, sampleincrement);

        }

    }
}
