/*
 * Builds an X-Bar & R batch variable control chart on a chart control supplied by the caller. It
 * follows the same order as the other chart builders: initialize the control, set the header text,
 * draw two specification lines, append 200 simulated records, then derive limits, autoscale and
 * rebuild. Each record has three samples per subgroup. Record times are jittered inside each
 * 15-minute slot, while the shared startTime field stays on the regular 15-minute grid.
 */
using com.ixnerel.chart2dwpf6;
using System;

using System.Windows;
using System.Windows.Media;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class BatchXBarRChart
    {
        SPCBatchVariableControlChart? spcChart;

        ChartCalendar startTime = new ChartCalendar();

        int charttype = 1;

        int numsamplespersubgroup = 3;

        int numdatapointsinview = 17;

        int timeincrementminutes = 15;


        public BatchXBarRChart(SPCBatchVariableControlChart tvc)
        {
            spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // Chart type code 1 is used with three samples per subgroup, so each simulated record
            // contains three measurements.
            spcChart!.InitSPCBatchVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);

            spcChart.GraphStartPosX = 0.125;

            spcChart.ChartData.Title = "Variable Control Chart (X-Bar & R)";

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

            spcChart.EnableScrollBar = true;
            spcChart.EnableCategoryValues = false;
            spcChart.XAxisStringLabelMode = 1;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = false;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = false;

            // This adds horizontal spec lines to the primary chart: a 3-wide green line labelled
            // "L SPEC" at 18.3 and a yellow line labelled "H SPEC" at 39.6. The first arguments, 9
            // and 10, are passed to the library as given.
            spcChart.PrimaryChart.AddSpecLimit(9, 18.3, "L SPEC", new ChartAttribute(System.Windows.Media.Colors.Green, 3));
            spcChart.PrimaryChart.AddSpecLimit(10, 39.6, "H SPEC", new ChartAttribute(System.Windows.Media.Colors.Yellow, 3));

            // The data has to be present before limits are calculated and the axes autoscaled.
            // Otherwise the limits and scales would have no records to work from.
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

                // The offset is 14 times a random double, truncated. For example, 0.5 gives 7
                // minutes. For any random value below 1 the offset is at most 13, so a jittered
                // time stays before the next record's base time and the times keep increasing.
                int j = (int)((((timeincrementminutes - 1) * ChartSupport.GetRandomDouble())));
                // Only the clone is shifted, so startTime itself still advances in exact 15-minute
                // steps.
                longtime.Add(ChartCalendar.MINUTE, j);

                DoubleArray x_sample = spcChart!.ChartData.SimulateMeasurementRecord(30.0, 10.0);
                k = i;
                // The loop index is the batch number, from 0 to 199.
                spcChart.ChartData.AddNewSampleRecord(k, longtime, x_sample);
                startTime!.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }
}
