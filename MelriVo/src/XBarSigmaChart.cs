/*
 * Configures a time-based variable control chart on the chart control passed to the constructor
 * and fills it with 200 simulated subgroups before computing control limits. The constructor calls
 * InitializeChart immediately. InitializeChart sets up the chart from the four fields, then sets
 * the header strings and display flags, then runs SimulateData. Only after that does it calculate
 * limits, autoscale both y ranges and rebuild, so the limits and scales reflect all 200 records.
 * Calculated values in the table are shown to one decimal place.
 */
using System;
using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class XBarSigmaChart : SPCTimeVariableControlChart
    {
        SPCTimeVariableControlChart spcChart;
        ChartCalendar startTime = new ChartCalendar();

        int charttype = 3;
        int numsamplespersubgroup = 15;
        int numdatapointsinview = 17;
        int timeincrementminutes = 15;

        public XBarSigmaChart(SPCTimeVariableControlChart tvc)
        {
            this.spcChart = tvc;
            InitializeChart();
        }

        public void InitializeChart()
        {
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

            spcChart.ChartData.CalculatedValueDecimalPrecision = 1;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = true;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = true;

            SimulateData();

            // This is placed after SimulateData so the limits are computed with all 200 records
            // present rather than on an empty chart.
            spcChart.AutoCalculateControlLimits();
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        private void SimulateData()
        {
            // Each pass clones startTime for its record and then advances startTime by 15 minutes,
            // so the 200 records span 3000 minutes. No values are removed here, so each record
            // keeps every value the simulator returns.
            for (int i = 0; i < 200; i++)
            {
                ChartCalendar currenttime = (ChartCalendar)startTime.Clone();
                DoubleArray simdata = spcChart.ChartData.SimulateMeasurementRecord(64.0, 14.0);
                spcChart.ChartData.AddNewSampleRecord(currenttime, simdata);

                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }

}
