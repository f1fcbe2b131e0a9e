/*
 * Sets up a time-based variable control chart on a chart control supplied by the caller and fills
 * it with 200 simulated subgroups whose sizes vary from record to record. The constructor runs
 * InitializeChart at once. InitializeChart configures the chart first, then calls SimulateData,
 * and only after that computes control limits, scales both y ranges and rebuilds the display, so
 * the limits and scales come from the simulated records. The startTime field is state shared
 * across calls: each record takes a copy of it, and then it moves forward by timeincrementminutes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class VSSXBarSigmaChart
    {
        SPCTimeVariableControlChart spcChart;
        ChartCalendar startTime = new ChartCalendar();
        int charttype = 6;
        int numsamplespersubgroup = 15;
        int numdatapointsinview = 17;
        int timeincrementminutes = 15;

        public VSSXBarSigmaChart(SPCTimeVariableControlChart tvc)
        {
            this.spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
            // This runs ahead of every other setting here and takes the four field values above;
            // the header strings and display flags below are all applied after it.
            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

            spcChart.ChartData.Title = "Variable Control Chart (X-Bar & Sigma)";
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

            // This color arrangment looks better for a Microsoft Windows Presentation Foundation chart
            spcChart.ChartTable.TableBackgroundMode = 0;

            spcChart.EnableScrollBar = true;
            spcChart.EnableCategoryValues = false;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = true;
            spcChart.EnableNotes = true;
            spcChart.EnableTimeValues = true;

            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = true;

            SimulateData();

            spcChart.AutoCalculateControlLimits();
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        private void SimulateData()
        {
            // In design mode no records are added, so the limit calculation, autoscaling and
            // rebuild that follow run on an empty data set.
            if (spcChart.IsDesignMode)
                return;
            ChartCalendar currenttime;
            DoubleArray simdata;
            int numtoremove;
            for (int i = 0; i < 200; i++)
            {
                currenttime = (ChartCalendar)startTime.Clone();
                simdata = spcChart.ChartData.SimulateMeasurementRecord(64.0, 14.0);

                // The cast truncates, so a random value of 0.5 gives (int)6.0 = 6, and six leading
                // values are removed before the record is added.
                numtoremove = (int)(12.0 * ChartSupport.GetRandomDouble());
                for (int j = 0; j < numtoremove; j++)
                {
                    // Deleting index 0 on each pass drops successive leading values, because the
                    // remaining values shift down after every delete.
                    simdata.Delete(0);
                }

                spcChart.ChartData.AddNewSampleRecord(currenttime, simdata);

                // After 200 passes startTime sits 200 × 15 = 3000 minutes past where it began, and
                // a later call to InitializeChart continues from that point.
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }

        }
    }
}
