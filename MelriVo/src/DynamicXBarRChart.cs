/*
 * Sets up a supplied time-variable SPC chart as a chart titled X-Bar & R. It seeds the chart with
 * 50 simulated subgroups of five values, computes limits from them, and then adds one more
 * subgroup each second from a dispatcher timer. The constructor calls InitializeChart. That method
 * sets fonts and header text, turns features on, hooks the alarm handler, seeds the data, scales
 * and rebuilds the chart, and starts the timer. startTime and count are shared by SimulateData and
 * timer1_Tick. startTime is the timestamp cursor, moved 15 minutes per record. count drives the
 * upward shift in values after record 61 and the stop after record 122.
 */
using System.Windows;
using System;
using System.Windows.Threading;

namespace MelriVo;

public class DynamicXBarRChart
{
    /// <summary>
    /// Counts every record added, whether from SimulateData or a tick. It is 50 when the timer
    /// starts, and timer1_Tick reads it to decide when to shift the data and when to stop.
    /// </summary>
    private int count = 0;
    private com.ixnerel.spcchartwpf6.SPCTimeVariableControlChart spcChart;
    /// <summary>
    /// Data timer object
    /// </summary>
    /// <remarks></remarks>
    private System.Windows.Threading.DispatcherTimer timer1 = new System.Windows.Threading.DispatcherTimer();
    /// <summary>
    /// Holds the timestamp for the next record. Each record receives a clone of it, and then it is
    /// advanced by timeincrementminutes.
    /// </summary>
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 1;
    int numsamplespersubgroup = 5;
    int numdatapointsinview = 17;
    int timeincrementminutes = 15;


    public DynamicXBarRChart(com.ixnerel.spcchartwpf6.SPCTimeVariableControlChart tvc)
    {
        spcChart = tvc;
        InitializeChart();
    }


    public void InitializeChart()
    {
        // Control Chart X and Y Axis Label Font Options
        com.ixnerel.spcchartwpf6.SPCChartObjects.AxisTitleFont = new com.ixnerel.chart2dwpf6.ChartFont("Times", 12, System.Windows.FontStyles.Normal);
        // Both fonts are assigned through the type name rather than through spcChart, so they are
        // static settings shared by every chart that reads them.
        com.ixnerel.spcchartwpf6.SPCChartObjects.ControlLimitLabelFont = new com.ixnerel.chart2dwpf6.ChartFont("Times", 10, System.Windows.FontStyles.Normal);
        spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
        spcChart.PrimaryChart.XAxisLab.TextFont = new com.ixnerel.chart2dwpf6.ChartFont("Times", 10, System.Windows.FontStyles.Normal);
        spcChart.PrimaryChart.YAxisLab.TextFont = new com.ixnerel.chart2dwpf6.ChartFont("Times", 14, System.Windows.FontStyles.Normal);

        spcChart.ChartData.Title = "Variable Control Chart (X-Bar & R)";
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
        spcChart.ChartData.DateString = System.DateTime.Now.ToString();
        spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
        spcChart.ChartData.NotesHeader = "NOTES";
        spcChart.SecondaryChart.MinY = 0;
        spcChart.SecondaryChart.MaxY = 40;

        spcChart.PrimaryChart.ControlLineMode = 2;
        spcChart.SecondaryChart.ControlLineMode = 2;
        spcChart.GraphStartPosX = 0.15;
        spcChart.GraphStopPosX = 0.85;

        // Enable and disable control chart features      
        spcChart.EnableCategoryValues = true;
        spcChart.EnableCalculatedValues = true;
        spcChart.EnableTotalSamplesValues = true;
        spcChart.EnableNotes = true;
        spcChart.EnableTimeValues = true;
        spcChart.EnableScrollBar = false;

        spcChart.PrimaryChart.DisplayFrequencyHistogram = false;
        spcChart.SecondaryChart.DisplayFrequencyHistogram = false;

        // Handle exceeding of control limits
        spcChart.ChartData.AlarmStateEventHandler += new com.ixnerel.spcchartwpf6.SPCControlLimitAlarmEventDelegate(SPCControlLimitAlarm);
        spcChart.ChartData.AlarmStateEventEnable = false;

        SimulateData();

        spcChart.AutoCalculateControlLimits();
        spcChart.AutoScalePrimaryChartYRange();
        spcChart.AutoScaleSecondaryChartYRange();
        spcChart.RebuildChartUsingCurrentData();

        spcChart.ChartData.AlarmStateEventEnable = true;

        // Automatic data refresh timer
        timer1.IsEnabled = true;
        // One tick per 1000 ms, so one new subgroup per second until the stop condition in
        // timer1_Tick is met.
        timer1.Interval = TimeSpan.FromMilliseconds(1000);
        timer1.Tick += timer1_Tick;


    }

    private void SimulateData()
    {

        int i;

        // Simulated incoming data
        for (i = 0; i < 50; i++)
        {
            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            com.ixnerel.chart2dwpf6.DoubleArray raw = spcChart.ChartData.SimulateMeasurementRecord(30, 13);

            // Add simulated data to control chart
            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, raw);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);


            count += 1;
        }
    }

    //*************** New data timer
    private void timer1_Tick(object sender, EventArgs e)
    {
        com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

        com.ixnerel.chart2dwpf6.DoubleArray raw = spcChart.ChartData.SimulateMeasurementRecord(30);

        // Once count exceeds 60, every value in the new subgroup is raised by 5.0. The first
        // shifted record is the 62nd, added on the tick that starts with count at 61.
        if (count > 60)
            for (int k = 0; k < raw.Length; k++)
                raw[k] += 5.0;

        // On the tick that starts with count at 121, the timer stops, but that tick's record is
        // still added. This leaves 122 records in total. The scroll bar is then enabled so records
        // outside the 17-point view can be reached.
        if (count > 120)
        {
            timer1.Stop();
            spcChart.EnableScrollBar = true;
        }

        spcChart.ChartData.AddNewSampleRecord(startTimeLocal, raw);


        // Limits and both Y ranges are recomputed on every tick from all data so far, including
        // the shifted records.
        spcChart.AutoCalculateControlLimits();
        spcChart.AutoScalePrimaryChartYRange();
        spcChart.AutoScaleSecondaryChartYRange();

        spcChart.RebuildChartUsingCurrentData();

        startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);

        count += 1;
    }

    /// <summary>
    /// Builds a note line from the alarm record's process-variable timestamp, its message, the
    /// limit value and the source's calculated value. The note is appended only when AlarmState is
    /// true.
    /// </summary>
    private void SPCControlLimitAlarm(object sender, com.ixnerel.spcchartwpf6.SPCControlLimitAlarmArgs e)
    {
        com.ixnerel.spcchartwpf6.SPCControlLimitRecord limitRecord = e.EventAlarm;
        double limitValue = limitRecord.ControlLimitValue;
        string limitValueString = limitValue.ToString();

        com.ixnerel.spcchartwpf6.SPCControlChartData EventAlarmdataSource = limitRecord.SPCProcessVar;

        string currentValueString = e.SPCSource.CalculatedValue.ToString();
        string EventAlarmString = limitRecord.AlarmMessage;
        string stampString = EventAlarmdataSource.TimeStamp.ToString();
        string tempString = "\n" + stampString + " " + EventAlarmString + "=\n" + limitValueString + " Current Value=" + currentValueString;

        if (limitRecord.AlarmState == true)
        {
            spcChart.ChartData.AppendNotesString(tempString, true);
        }
    }
}
