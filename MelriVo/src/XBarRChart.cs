using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    /// <summary>
    /// Demo setup for an X-Bar and R chart with notes, spec limits, process capability values and
    /// alarm highlighting in the table.
    /// </summary>
    public class XBarRChart
    {
        SPCTimeVariableControlChart spcChart;
        ChartCalendar startTime = new ChartCalendar();

        int charttype = 1;
        int numsamplespersubgroup = 5;
        int numdatapointsinview = 17;
        int timeincrementminutes = 15;

        public XBarRChart(SPCTimeVariableControlChart tvc)
        {
            this.spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // Change the default row header prefix for the data samples
            SPCControlChartData.DefaultSampleRowHeaderPrefix = "Sample #";

            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

            // Modify the row header for the first sample row
            spcChart.ChartData.SetSampleRowHeaderString(0, "XX");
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
            spcChart.ChartData.ProcessCapabilityDecimalPrecision = 2;
            // Each index adds one process capability value to the table, computed with LSL 27 and
            // USL 35.
            spcChart.ChartData.AddProcessCapabilityValue(4);
            spcChart.ChartData.AddProcessCapabilityValue(5);
            spcChart.ChartData.AddProcessCapabilityValue(9);

            // Override automatic y-axis scaling
            spcChart.PrimaryChart.MinY = 0.0;
            spcChart.PrimaryChart.MaxY = 40.0;
            spcChart.SecondaryChart.MinY = 0.0;
            spcChart.SecondaryChart.MaxY = 40.0;

            // Enable display of input string values
            spcChart.EnableInputStringsDisplay = true;
            // Turn off display of sample category values
            spcChart.EnableCategoryValues = false;
            // Turn on display of calculated values
            spcChart.EnableCalculatedValues = true;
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
            spcChart.ChartTable.TableBackgroundMode = 4;
            spcChart.ChartTable.BackgroundColor1 = Colors.White;
            spcChart.ChartTable.BackgroundColor2 = Colors.Gray;

            // Table alarm status values in the table
            spcChart.EnableAlarmStatusValues = true;
            spcChart.TableAlarmEmphasisMode = 2;
            spcChart.ChartAlarmEmphasisMode = 1;

            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = true;

            // The spec lines at 18.3 and 39.1 are separate from the calculated control limits.
            spcChart.PrimaryChart.AddSpecLimit(9, 18.3, "L SPEC", new ChartAttribute(Colors.Green, 3.0));
            spcChart.PrimaryChart.AddSpecLimit(10, 39.1, "H SPEC", new ChartAttribute(Colors.Yellow, 3.0));

            spcChart.GraphBottomPos = .89;

            // Simulate a data set of size 50 with a true process (mean=30.0, std=10.0)
            SimulateData(50, 30.0, 10.0);
            // Limits come only from the first 50 samples, so the later 10 are measured against
            // them.
            spcChart.AutoCalculateControlLimits();

            // Simulate a data set of size 10 with a true process (mean=33.0, std=15.0)
            SimulateData(10, 33.0, 15.0);

            // Autoscaling after the data replaces the fixed 0 to 40 ranges set earlier.
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
            // Scrolls near the end of the data; with 17 points in view that is Maximum - 8 - 1 =
            // Maximum - 9.
            spcChart.HScrollBar1.Value = spcChart.HScrollBar1.Maximum - (numdatapointsinview / 2) - 1;
        }

        private void SimulateData(int count, double mean, double std)
        {
            string notes = "";

            for (int i = 0; i < count; i++)
            {
                ChartCalendar currenttime = (ChartCalendar)startTime.Clone();

                DoubleArray simdata = spcChart.ChartData.SimulateMeasurementRecord(mean, std);

                // About one record in ten gets a note; i counts within this batch only, so
                // subgroup numbers start again at 0 for each call.
                if (ChartSupport.GetRandomDouble() < .1)
                {
                    notes = "Note for sample subgroup #" + i.ToString() + ". \nLathe cutting tool broke. \nReplaced with new, Aeon cutting tool.";
                }
                else
                    notes = "";
                spcChart.ChartData.AddNewSampleRecord(currenttime, simdata, notes);
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }
}
