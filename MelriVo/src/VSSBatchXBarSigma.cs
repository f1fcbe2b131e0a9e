using com.ixnerel.chart2dwpf6;
using System;

using System.Windows;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    /// <summary>
    /// Sets up a batch X-bar &amp; Sigma chart with a variable subgroup size: 200 simulated batches
    /// of 4 to 15 measurements, numbered 0 to 199 on the x axis.
    /// </summary>
    public class VSSBatchXBarSigma
    {
        SPCBatchVariableControlChart spcChart;

        ChartCalendar startTime = new ChartCalendar();

        int charttype = 6;

        /// <summary>
        /// Largest subgroup size; each batch keeps between 4 and 15 of the simulated values.
        /// </summary>
        int numsamplespersubgroup = 15;

        int numdatapointsinview = 17;

        int timeincrementminutes = 15;

        public VSSBatchXBarSigma(SPCBatchVariableControlChart tvc)
        {
            spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // Initialization runs first, and every setting below applies to the chart it sets up.
            spcChart.InitSPCBatchVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);

            spcChart.GraphStartPosX = 0.125;

            spcChart.ChartData.Title = "Batch Variable Control Chart (X-Bar & Sigma), Variable Sample Size";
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

            spcChart.ChartTable.TableBackgroundMode = 0;
            spcChart.EnableScrollBar = true;
            spcChart.EnableCategoryValues = false;
            spcChart.EnableCalculatedValues = true;
            // The total samples row shows how many values each batch kept.
            spcChart.EnableTotalSamplesValues = true;
            spcChart.EnableNotes = true;
            spcChart.EnableTimeValues = true;
            // Batch numbers label the x axis.
            spcChart.XAxisStringLabelMode = 1;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = true;

            // Records go in before the limits and axis ranges are calculated, since both come from
            // the data; the limits are worked out per batch from its own subgroup size.
            SimulateData();
            spcChart.AutoCalculateControlLimits();
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        private void SimulateData()
        {
            // In the designer the chart is left empty so no random data is generated at design
            // time.
            if (spcChart.IsDesignMode)
                return;
            for (int i = 0; i < 200; i++)
            {
                ChartCalendar batchtime = (ChartCalendar)startTime.Clone();
                DoubleArray simdata = spcChart.ChartData.SimulateMeasurementRecord(64.0, 14.0);

                // Removes between 0 and 11 values from the front of each 15-value record, leaving
                // 4 to 15 measurements, which gives the varying subgroup sizes.
                int numtoremove = (int)(12.0 * ChartSupport.GetRandomDouble());
                for (int j = 0; j < numtoremove; j++)
                {
                    simdata.Delete(0);
                }

                // The loop index serves as the batch number.
                spcChart.ChartData.AddNewSampleRecord(i, batchtime, simdata);
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }
}
