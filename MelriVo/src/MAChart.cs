/*
 * Configures a chart instance that is passed in, rather than the chart this class inherits. It
 * sets up that instance for a type-11 exponentially weighted moving average chart. The constructor
 * runs InitializeChart, which sets the header and table styling, the EWMA settings, and a process
 * mean and sigma of 10 and 1. It then adds 30 simulated subgroups, computes control limits,
 * autoscales the primary Y range and rebuilds. The startTime field advances with each simulated
 * record.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;





using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class MAChart : SPCTimeVariableControlChart
        {
        /// <summary>
        /// Every call in this class goes to this field, not to the members inherited from the base
        /// class.
        /// </summary>
        private SPCTimeVariableControlChart spcChart = null;
        private int charttype = 11;
        private int numsamplespersubgroup = 5;
        private int numdatapointsinview = 17;

        private int sampleincrement = 30;  // sample readings are taken every 30 minutes

        private double[] Ewma8_2Data = {9.45, 7.99, 9.29, 11.66, 12.16, 10.18, 8.04, 11.46, 9.20,
    10.34, 9.03, 11.47, 10.51, 9.40, 10.08, 9.37, 10.62, 10.31, 8.52,
    10.84, 10.9, 9.33, 12.29, 11.50, 10.60, 11.08, 10.38, 11.62, 11.31,
    10.52};
        private ChartCalendar startTime = new ChartCalendar();

        public MAChart(SPCTimeVariableControlChart tvc)
        {
            spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {

            // The 30-minute sampleincrement is used both as the chart's time step and as the
            // spacing of the simulated records.
            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement);
            spcChart.GraphStartPosX = .125;
            spcChart.ChartData.Title = "Variable Control Chart (EWMA)";
            spcChart.ChartData.PartNumber = "283501";
            spcChart.ChartData.ChartNumber = "17";
            spcChart.ChartData.PartName = "Transmission Casing Bolt";
            spcChart.ChartData.Operation = "Threading";
            spcChart.ChartData.SpecificationLimits = "";
            spcChart.ChartData.TheOperator = "R. Halvorsen";
            spcChart.ChartData.Machine = "#11";
            spcChart.ChartData.Gage = "#8645";
            spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
            spcChart.ChartData.ZeroEquals = "zero";
            spcChart.ChartData.DateString = DateTime.Now.ToString();
            spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
            spcChart.ChartData.NotesHeader = "NOTES";
            spcChart.HeaderStringsLevel = 3;
            // Table mode 2 with two background colors; the table shows two decimal places per
            // sample item.
            spcChart.ChartTable.TableBackgroundMode = 2;
            spcChart.ChartTable.BackgroundColor1 = Colors.Bisque;
            spcChart.ChartTable.BackgroundColor2 = Colors.LightGoldenrodYellow;
            spcChart.ChartTable.SampleItemTemplate.DecimalPos = 2;
            spcChart.PrimaryChart.PlotMeasurementValues = true;
            // With the standard EWMA update z = λx + (1 − λ)z_prev, a start of 10.0 and λ = 0.1
            // turn a first subgroup mean of 11 into 0.1 × 11 + 0.9 × 10 = 10.1.
            spcChart.ChartData.EWMA_StartingValue = 10.0;
            spcChart.ChartData.EWMA_Lambda = 0.1;

            spcChart.DefaultControlLimitSigma =3.0;

            spcChart.ChartData.EWMA_UseSSLimits = false;
            // The mean and sigma are set explicitly to match the 10.0 and 1.0 given to
            // SimulateMeasurementRecord.
            spcChart.ChartData.ProcessMean = 10.0;
            spcChart.ChartData.ProcessSigma = 1.0;
            spcChart.EnableScrollBar = true;
            // 30 subgroups, 30 minutes apart, span 900 minutes. Only 17 fit in view, so the scroll
            // bar enabled above is how the other 13 are reached.
            SimulateData(0, 30);
            spcChart.EnableCategoryValues = true;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = false;
            spcChart.EnableNotes = false;
            // Only the primary chart's Y range is autoscaled here.
            spcChart.AutoCalculateControlLimits();
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();

        }

        /// <summary>
        /// Adds n records; start only shifts the counter, which the loop body does not read.
        /// </summary>
        private void SimulateData(int start, int n)
        {
            for (int i = start; i < start + n; i++)
            {
                // A copy is stored because startTime is advanced right after each record is added.
                ChartCalendar xvalue = (ChartCalendar)startTime.Clone();
                DoubleArray plotarray = spcChart.ChartData.SimulateMeasurementRecord(10.0, 1.0);
                spcChart.ChartData.AddNewSampleRecord(xvalue, plotarray);
                startTime.Add(ChartCalendar.MINUTE, sampleincrement);
            }
        }
    }

}
