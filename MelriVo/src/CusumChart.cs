/*
 * Builds a CUSUM time variable chart from 30 fixed values instead of random simulation.
 * InitSPCTimeCusumControlChart receives a target mean of 10, k of 0.5 and h of 5, along with the
 * minute step used between records. The primary chart hides the raw measurements and draws its two
 * process-variable series as bar plots, one blue and one red. SimulateData(start, n) copies the
 * array entries at indices start through start+n-1 into records. Because the array holds only 30
 * values, start+n must not exceed 30.
 */
using com.ixnerel.chart2dwpf6;
using System;

using System.Windows;
using System.Windows.Media;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class CusumChart
    {
        SPCTimeVariableControlChart spcChart;

        ChartCalendar startTime = new ChartCalendar();

        int charttype = 12;

        int numsamplespersubgroup = 1;

        int numdatapointsinview = 17;

        /// <summary>
        /// This value is used twice: it is passed to the chart as the sample increment, and it is
        /// the number of minutes added to startTime after each record.
        /// </summary>
        int sampleincrement = 30;

        /// <summary>
        /// In the standard tabular CUSUM, k is the allowance subtracted from each deviation from
        /// the mean, and h is the limit the cumulative sums are compared against. For example, the
        /// value 11.66 deviates by 1.66, so the upper sum grows by 1.66 - 0.5 = 1.16.
        /// </summary>
        double processMean = 10;
        double kValue = 0.5;
        double hValue = 5;

        /// <summary>
        /// These 30 values are this chart's only data source. Any index from 30 upward throws
        /// IndexOutOfRangeException in SimulateData.
        /// </summary>
        double[] Ewma8_2Data = new double[] { 9.45, 7.99, 9.29, 11.66, 12.16, 10.18, 8.04, 11.46, 9.20, 10.34,
		                                9.03, 11.47, 10.51, 9.40, 10.08, 9.37, 10.62, 10.31, 8.52, 10.84,
		                                10.90, 9.33, 12.29, 11.50, 10.60, 11.08, 10.38, 11.62, 11.31, 10.52 };


        public CusumChart(SPCTimeVariableControlChart tvc)
        {
            spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {

            spcChart!.InitSPCTimeCusumControlChart(charttype, numsamplespersubgroup, numdatapointsinview, sampleincrement, processMean, kValue, hValue);

            spcChart.GraphStartPosX = 0.125;

            spcChart.ChartData.Title = "Variable Control Chart (CUSUM)";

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

            // Force the inputs string to 3 charts
            spcChart.HeaderStringsLevel = 3;

            spcChart.ChartTable.TableBackgroundMode = 2;
            spcChart.ChartTable.BackgroundColor1 = System.Windows.Media.Colors.Bisque;
            spcChart.ChartTable.BackgroundColor2 = System.Windows.Media.Colors.LightGoldenrodYellow;

            // The sample and calculated table rows show two decimals, which matches the
            // two-decimal precision of the data.
            spcChart.ChartTable.SampleItemTemplate.DecimalPos = 2;
            spcChart.ChartTable.CalculatedItemTemplate.DecimalPos = 2;

            spcChart.PrimaryChart.PlotMeasurementValues = false;
            // The null-forgiving operator assumes the chart's initialization has already created
            // both BarPlot objects. Both bars use a width of 1 and the same colour for line and
            // fill.
            spcChart.PrimaryChart.ProcessVariableData.BarPlot!.ChartObjAttributes = new ChartAttribute(System.Windows.Media.Colors.Blue, 1, DashStyles.Solid, System.Windows.Media.Colors.Blue);
            spcChart.PrimaryChart.ProcessVariableData2.BarPlot!.ChartObjAttributes = new ChartAttribute(System.Windows.Media.Colors.Red, 1, DashStyles.Solid, System.Windows.Media.Colors.Red);

            spcChart.EnableScrollBar = true;

            // Passing (0, 30) consumes the entire data array.
            SimulateData(0, 30);

            // Redraw the table displays
            spcChart.EnableCategoryValues = true;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = false;
            spcChart.EnableNotes = false;

            spcChart.AutoScalePrimaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        private void SimulateData(int start, int n)
        {
            for (int i = start; i < start+n; i++)
            {
                ChartCalendar longtime = (ChartCalendar)startTime!.Clone();

                DoubleArray x_sample = new DoubleArray(1);
                x_sample[0] = Ewma8_2Data[i];
                // Unlike the batch charts, no batch number is passed here; each record carries
                // only its time and one value.
                spcChart!.ChartData.AddNewSampleRecord(longtime, x_sample);
                // The 30 records span 900 minutes, since each step is 30 minutes.
                startTime!.Add(ChartCalendar.MINUTE, sampleincrement);
            }
        }
    }
}
