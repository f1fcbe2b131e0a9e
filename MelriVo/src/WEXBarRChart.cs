/*
 * Configures a time-based variable control chart on a caller-supplied control, with capability
 * values, notes tooltips and alarm notes. InitializeChart, run from the constructor, adds 100
 * simulated subgroups around a mean of 20.0 and computes control limits from those alone. It then
 * turns alarm events on and adds 100 more subgroups around 23.0. The handler SPCControlLimitAlarm
 * is wired in before any data exists, but events stay switched off for the first batch, and it
 * appends a note for each alarmed record it receives. Both simulation passes share startTime, so
 * the second batch continues the timestamps of the first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class WEXBarRChart
    {
        SPCTimeVariableControlChart spcChart;
        ChartCalendar startTime = new ChartCalendar();
        int charttype = 1;
        int numsamplespersubgroup = 5;
        int numdatapointsinview = 15;
        int timeincrementminutes = 15;

        public WEXBarRChart(SPCTimeVariableControlChart tvc)
        {
            this.spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
            spcChart.GraphStartPosX = .20;
            spcChart.GraphStopPosX = .875;

            // Populate SPC Chart String Properties
            spcChart.ChartData.Title = "Variable Control Chart (X-Bar & R)";
            spcChart.ChartData.PartNumber = "283501";
            spcChart.ChartData.ChartNumber = "17";
            spcChart.ChartData.PartName = "Transmission Casing Bolt";
            spcChart.ChartData.Operation = "Threading";
            spcChart.ChartData.SpecificationLimits = "";
            spcChart.ChartData.TheOperator = "T. Walker";
            spcChart.ChartData.Machine = "#11";
            spcChart.ChartData.Gage = "#8645";
            spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
            spcChart.ChartData.ZeroEquals = "zero";
            spcChart.ChartData.DateString = DateTime.Now.ToString();
            spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
            spcChart.ChartData.NotesHeader = "NOTES";
            spcChart.HeaderStringsLevel = 3;

            // Low and high product specification values for process capability calculations
            spcChart.ChartData.ProcessCapabilityLSLValue = 27.0;
            spcChart.ChartData.ProcessCapabilityUSLValue = 35.0;
            spcChart.ChartData.AddProcessCapabilityValue(4);

            // Override automatic y-axis scaling
            spcChart.PrimaryChart.MinY = 0.0;
            spcChart.PrimaryChart.MaxY = 40.0;
            spcChart.SecondaryChart.MinY = 0.0;
            spcChart.SecondaryChart.MaxY = 40.0;
            spcChart.SecondaryChart.DisplayChart = false;

            // Enable display of input string values
            spcChart.EnableInputStringsDisplay = true;
            // Turn off display of sample category values
            spcChart.EnableCategoryValues = false;
            // Turn off display of calculated values
            spcChart.EnableCalculatedValues = false;
            // Turn off display of total samples values
            spcChart.EnableTotalSamplesValues = false;
            // Turn on display of notes column in the chart;
            spcChart.EnableNotes = true;
            // Turn on display of time values
            spcChart.EnableTimeValues = true;

            // Turn on the tool tip displays for the DateTime value, process capability values.
            spcChart.EnableDataToolTip = true;
            spcChart.EnableNotesToolTip = true;
            spcChart.ChartData.NotesToolTips.ButtonMask = MouseButton.Right;
            spcChart.PrimaryChart.Datatooltip.EnableCategoryValues = true;
            spcChart.PrimaryChart.Datatooltip.EnableProcessCapabilityValues = true;
            spcChart.PrimaryChart.Datatooltip.EnableCalculatedValues = true;
            spcChart.PrimaryChart.Datatooltip.EnableNotesString = true;

            spcChart.EnableScrollBar = true;

            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = true;

            spcChart.GraphBottomPos = .89;

            // Demonstration of alarm state coding for the chart
            spcChart.ChartData.AlarmStateEventHandler += SPCControlLimitAlarm;
            // Events stay off while the baseline records are added, so the samples that define the
            // control limits produce no alarm notes even though the handler is already attached.
            spcChart.ChartData.AlarmStateEventEnable = false;
            spcChart.PrimaryChart.UseWERuntimeRules();

            // Do NOT display text labels for control limits
            spcChart.PrimaryChart.GetControlLimitData(6).LabelLimit = false;
            spcChart.PrimaryChart.GetControlLimitData(5).LabelLimit = false;
            spcChart.PrimaryChart.GetControlLimitData(4).LabelLimit = false;
            spcChart.PrimaryChart.GetControlLimitData(3).LabelLimit = false;

            SimulateData(100, 20.0);
            // The limits are fixed from the first 100 records only, before the shifted second
            // batch exists, so those records become the baseline that the later ones are checked
            // against.
            spcChart.AutoCalculateControlLimits();

            // change the mode of the control limit rendering to filled in mode
            spcChart.PrimaryChart.ControlLimitLineFillMode = true;

            // Events are enabled only now, after the limits exist. The next batch is centred on
            // 23.0 against limits built from records centred on 20.0, so it is the part of the
            // data that can raise alarm notes.
            spcChart.ChartData.AlarmStateEventEnable = true;
            SimulateData(100, 23.0);
            // Autoscaling runs after both batches, so the y ranges are computed with all 200
            // records present.
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        /// <summary>
        /// Adds num records spaced timeincrementminutes apart. Each record is drawn around mean
        /// with a spread argument of 10.0 and stored with an empty notes string. With two calls of
        /// 100 each, the second batch starts 100 × 15 = 1500 minutes after the first one began.
        /// </summary>
        private void SimulateData(int num, double mean)
        {
            string notes = "";

            for (int i = 0; i < num; i++)
            {
                ChartCalendar currenttime = (ChartCalendar)startTime.Clone();

                DoubleArray datavalues = spcChart.ChartData.SimulateMeasurementRecord(mean, 10.0);

                ChartSupport.GetRandomDouble();

                spcChart.ChartData.AddNewSampleRecord(currenttime, datavalues, notes);
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }

        /// <summary>
        /// Builds a note from the alarm record: its timestamp, alarm message and limit value,
        /// followed by the source's calculated value. For example, a limit of 28.4 with a current
        /// value of 29.1 gives a new line holding the time, the message and "=", then a second line
        /// "28.4 Current Value=29.1".
        /// </summary>
        private void SPCControlLimitAlarm(object sender, SPCControlLimitAlarmArgs e)
        {
            SPCControlLimitRecord record = e.EventAlarm;
            double value = record.ControlLimitValue;
            string valstr = value.ToString();
            SPCControlChartData spcVar = record.SPCProcessVar;
            string meanstr = e.SPCSource.CalculatedValue.ToString();
            string alarmmsg = record.AlarmMessage;
            string time = spcVar.TimeStamp.ToString();
            string notes = "\n" + time + " " + alarmmsg + "=\n" + valstr + " Current Value=" + meanstr;

            // The note is appended only when AlarmState is true; an event carrying a false state
            // adds nothing to the chart's notes.
            if (record.AlarmState == true)
            {
                spcChart.ChartData.AppendNotesString(notes, true);
            }
        }
    }
}
