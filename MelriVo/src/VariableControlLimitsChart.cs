using System;
using System.Windows.Media;

using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    /// <summary>
    /// Demo setup for an X-Bar and R chart whose control limits change along the data: the data
    /// comes in three runs, the limits are recalculated after each run, and every subgroup keeps
    /// and is checked against the limits that were in force when it was added.
    /// </summary>
    public class VariableControlLimitsChart
    {
        SPCTimeVariableControlChart spcChart;
        ChartCalendar startTime = new ChartCalendar();

        int charttype = 1;
        int numsamplespersubgroup = 5;
        int numdatapointsinview = 17;
        int timeincrementminutes = 15;

        /// <summary>
        /// Control line mode in which a limit recalculation changes only the current limit value:
        /// each subgroup keeps the limit value it was added with, and the limit lines are drawn
        /// from those stored values. The default constant modes redraw the whole history at the
        /// newest value instead.
        /// </summary>
        const int VARIABLE_CONTROL_LINE_MODE = 2;

        /// <summary>
        /// The chart is fully built and filled with data as soon as this constructor returns.
        /// </summary>
        public VariableControlLimitsChart(SPCTimeVariableControlChart tvc)
        {
            this.spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // Must come first; every setting below applies to the chart this call creates.
            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
            spcChart.GraphStartPosX = .20;
            spcChart.GraphStopPosX = .875;

            // Populate SPC Chart String Properties
            spcChart.ChartData.Title = "Variable Control Chart (X-Bar & R), Variable Control Limits";
            spcChart.ChartData.PartNumber = "283501";
            spcChart.ChartData.ChartNumber = "17";
            spcChart.ChartData.PartName = "Transmission Casing Bolt";
            spcChart.ChartData.Operation = "Threading";
            spcChart.ChartData.SpecificationLimits = "";
            spcChart.ChartData.TheOperator = "J. Fenner";
            spcChart.ChartData.Machine = "#11";
            spcChart.ChartData.Gage = "#8645";
            spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
            spcChart.ChartData.ZeroEquals = "zero";
            spcChart.ChartData.DateString = DateTime.Now.ToString();
            spcChart.ChartData.NotesMessage = "Control limits recalculated after each production run";
            spcChart.ChartData.NotesHeader = "NOTES";

            spcChart.EnableCategoryValues = false;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = false;
            spcChart.EnableNotes = true;
            spcChart.EnableTimeValues = true;
            spcChart.EnableScrollBar = true;
            spcChart.EnableAlarmStatusValues = true;

            spcChart.ChartTable.TableBackgroundMode = 4;
            spcChart.ChartTable.BackgroundColor1 = Colors.White;
            spcChart.ChartTable.BackgroundColor2 = Colors.LightGray;

            spcChart.PrimaryChart.DisplayFrequencyHistogram = false;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = false;

            // Run 1 sets the first limits. The lines are still in the constant mode here, so the
            // calculation writes the new limits over the whole of run 1.
            SimulateData(60, 30.0, 10.0, "Run 1: limits from the first 60 subgroups.");
            spcChart.AutoCalculateControlLimits();

            // From now on a recalculation no longer rewrites the subgroups already stored.
            spcChart.PrimaryChart.ControlLineMode = VARIABLE_CONTROL_LINE_MODE;
            spcChart.SecondaryChart.ControlLineMode = VARIABLE_CONTROL_LINE_MODE;

            // Run 2 is checked against the run 1 limits; the limits are then recalculated from all
            // 120 subgroups.
            SimulateData(60, 36.0, 8.0, "Run 2: new tooling, limits recalculated after this run.");
            spcChart.AutoCalculateControlLimits();

            // Run 3 is checked against the limits from runs 1 and 2.
            SimulateData(60, 33.0, 12.0, "Run 3: new material lot.");

            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        /// <summary>
        /// Adds one run of subgroups; the first subgroup of the run carries the note.
        /// </summary>
        private void SimulateData(int count, double mean, double std, string note)
        {
            for (int i = 0; i < count; i++)
            {
                // A clone is stored so the next advance of startTime leaves this timestamp
                // unchanged.
                ChartCalendar currenttime = (ChartCalendar)startTime.Clone();
                DoubleArray simdata = spcChart.ChartData.SimulateMeasurementRecord(mean, std);
                spcChart.ChartData.AddNewSampleRecord(currenttime, simdata, i == 0 ? note : "");
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }
}
