/*
 * Builds an individual-range batch variable control chart on a chart control supplied by the
 * caller, then fills it with 200 simulated records. The constructor stores the control and calls
 * InitializeChart right away. InitializeChart sets the layout and header text, calls SimulateData
 * to append the records, and then derives control limits, scales both charts and rebuilds the
 * drawing. SimulateData moves the shared startTime field forward on every record, so the timeline
 * continues from wherever the previous call stopped.
 */
using com.ixnerel.chart2dwpf6;
using System;

using System.Windows;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class BatchIndividualRangeChart
    {
        SPCBatchVariableControlChart? spcChart;

        ChartCalendar startTime = new ChartCalendar();

        int charttype = 5;

        int numsamplespersubgroup = 1;

        int numdatapointsinview = 17;

        int timeincrementminutes = 15;


        public BatchIndividualRangeChart(SPCBatchVariableControlChart tvc)
        {
            spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // This assigns a static default, so it affects every table display created after this
            // point, not only this chart's table.
            SPCGeneralizedTableDisplay.DefaultTableFont = new ChartFont("Microsoft Sans Serif", 10, FontStyles.Normal);

            // The control is set up with chart type code 5, one sample per subgroup and 17 points
            // visible at once; the rest of the method configures the control after this call.
            spcChart!.InitSPCBatchVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);

            spcChart.GraphStartPosX = 0.125;

            spcChart.ChartData.Title = "Variable Control Chart (Individual Range)";

            spcChart.ChartData.PartNumber = "283501";

            spcChart.ChartData.ChartNumber = "17";

            spcChart.ChartData.PartName = "Transmission Casing Bolt";

            spcChart.ChartData.Operation = "Threading";

            spcChart.ChartData.SpecificationLimits = "";
            spcChart.ChartData.TheOperator = "T. Marlow";
            spcChart.ChartData.Machine = "#11";
            spcChart.ChartData.Gage = "#8645";

            spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
            spcChart.ChartData.ZeroEquals = "zero";
            spcChart.ChartData.DateString = DateTime.Now.ToString();
            spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
            spcChart.ChartData.NotesHeader = "NOTES";

            spcChart.XAxisStringLabelMode = 2;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = false;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = false;
            // Activate scroll bar
            spcChart.EnableScrollBar = true;

            // Records are added before AutoCalculateControlLimits so the limits are derived from
            // data. The rebuild runs last so the drawing shows the new limits and scales.
            SimulateData();
            spcChart.AutoCalculateControlLimits();
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        private void SimulateData()
        {
            int k = 0;
            // start with some data values
            for (int i = 0; i < 200; i++)
            {
                // Change the simulated data a bit
                ChartCalendar longtime = (ChartCalendar)startTime!.Clone();
                // Each record is stamped with a clone of startTime, so it keeps its own time while
                // startTime moves on.
                DoubleArray x_sample = spcChart!.ChartData.SimulateMeasurementRecord(30.0, 10.0);
                k = i;
                // The loop index is used as the batch number, so batches run from 0 to 199.
                spcChart.ChartData.AddNewSampleRecord(k, longtime, x_sample);
                // The random double is scaled by 1000 and truncated to an int. For example, 0.4567
                // becomes 456, which gives the label "EC456".
                int rand = (int)(1000 * ChartSupport.GetRandomDouble());
                string randstr = "EC" + rand.ToString();
                spcChart.ChartData.AddAxisUserDefinedString(randstr);
                // After 200 records, startTime is 3000 minutes (50 hours) past its starting value.
                startTime!.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }
}
