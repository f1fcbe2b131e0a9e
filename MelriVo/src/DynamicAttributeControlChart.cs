/*
 * Builds a fraction-defective (p) attribute chart with 5 defect categories and 50 samples per
 * subgroup. It preloads 200 simulated records, then starts a DispatcherTimer that appends one more
 * record every second. Each tick recomputes the limits, rescales the axes, rebuilds the chart and
 * redraws it. SimulateData and the tick handler both advance the shared startTime field by 30
 * minutes, so timer records continue directly after the preloaded ones. DispatcherTimer raises
 * Tick on the dispatcher thread that created it, so the handler can update the control without
 * marshalling.
 */
using com.ixnerel.chart2dwpf6;
using System;

using System.Windows;
using com.ixnerel.spcchartwpf6;
using System.Windows.Threading; // for DispatcherTimer

namespace MelriVo
{
    public class DynamicAttributeControlChart
    {
        SPCTimeAttributeControlChart spcChart;
        DispatcherTimer timer1 = new DispatcherTimer();

        ChartCalendar startTime = new ChartCalendar();

        int charttype = 22;

        int numsamplespersubgroup = 50;

        int numcategories = 5;

        int numdatapointsinview = 17;

        int timeincrementminutes = 30;

        public DynamicAttributeControlChart(SPCTimeAttributeControlChart tac)
        {
            spcChart = tac;
            InitializeChart();
        }

        private void InitializeChart()
        {
            // Chart type code 22 is initialized with the category count, subgroup size, view width
            // and the 30-minute time increment.
            spcChart!.InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

            // The plot area runs from 20% to 87.5% of the control's width.
            spcChart.GraphStartPosX = 0.2;
            spcChart.GraphStopPosX = 0.875;

            spcChart.ChartData.Title = "Fraction Defective (p) Chart";

            spcChart.ChartData.PartNumber = "321";

            spcChart.ChartData.ChartNumber = "19";

            spcChart.ChartData.PartName = "Pre-paint touchup";

            spcChart.ChartData.TheOperator = "D. Quist";

            spcChart.HeaderStringsLevel = 1;
            spcChart.EnableInputStringsDisplay = true;

            spcChart.EnableCategoryValues = true;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = true;
            spcChart.EnableNotes = true;
            spcChart.EnableTimeValues = true;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;

            SimulateData();
            spcChart.AutoCalculatePrimaryControlLimits(); 
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();

            // Set up a timer to dynamically add data 
            timer1.Interval = TimeSpan.FromMilliseconds(1000.0);
            // The handler is attached before Start so that the first tick, one second later, is
            // handled.
            timer1.Tick += timer1_Tick;
            timer1.Start();
        }

        private void SimulateData()
        {
            // start with some data values
            for (int i = 0; i < 200; i++)
            {
                // Change the simulated data a bit
                ChartCalendar longtime = (ChartCalendar)startTime!.Clone();
                DoubleArray x_sample = spcChart!.ChartData.SimulateDefectRecord(6.7, 21);
                spcChart.ChartData.AddNewSampleRecord(longtime, x_sample);
                // The 200 preloaded records cover 6000 minutes, or 100 hours, before the first
                // timer record is added.
                startTime!.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }

        private void timer1_Tick(object? sender, EventArgs e)
        {
            // Change the simulated data a bit
            ChartCalendar longtime = (ChartCalendar)startTime!.Clone();
            DoubleArray x_sample = spcChart!.ChartData.SimulateDefectRecord(6.7, 21);
            spcChart.ChartData.AddNewSampleRecord(longtime, x_sample);
            startTime!.Add(ChartCalendar.MINUTE, timeincrementminutes);

            // Limits are recomputed from every record, including the new one, so they can shift a
            // little on each tick.
            spcChart.AutoCalculatePrimaryControlLimits(); 
            spcChart.AutoScalePrimaryChartYRange();
            // The rebuild picks up the new record, limits and scale. The UpdateDraw call that
            // follows then refreshes the display.
            spcChart.RebuildChartUsingCurrentData();

            // update the display
            spcChart.UpdateDraw();
        }
    }
}
