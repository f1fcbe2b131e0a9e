using System;
using System.Windows.Media;

using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    /// <summary>
    /// Demo setup for an X-Bar and R chart that draws the 1, 2 and 3 sigma control limits on both
    /// charts, calculated from 100 simulated subgroups, then adds 100 more from a shifted process.
    /// </summary>
    public class MultiLimitXBarRChart
    {
        SPCTimeVariableControlChart spcChart;
        ChartCalendar startTime = new ChartCalendar();

        int charttype = 1;
        int numsamplespersubgroup = 5;
        int numdatapointsinview = 17;
        int timeincrementminutes = 15;

        /// <summary>
        /// The chart is fully built and filled with data as soon as this constructor returns.
        /// </summary>
        public MultiLimitXBarRChart(SPCTimeVariableControlChart tvc)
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
            spcChart.ChartData.Title = "Variable Control Chart (X-Bar & R), 1, 2 and 3 Sigma Limits";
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
            spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
            spcChart.ChartData.NotesHeader = "NOTES";
            spcChart.HeaderStringsLevel = 3;

            spcChart.EnableInputStringsDisplay = true;
            spcChart.EnableCategoryValues = false;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = false;
            spcChart.EnableNotes = true;
            spcChart.EnableTimeValues = true;
            spcChart.EnableScrollBar = true;

            // The alarm row names the limit or run rule each subgroup breaks: a 3 sigma limit,
            // 2 of 3 points beyond 2 sigma, or 4 of 5 points beyond 1 sigma.
            spcChart.EnableAlarmStatusValues = true;
            spcChart.TableAlarmEmphasisMode = 2;
            spcChart.ChartAlarmEmphasisMode = 1;

            spcChart.ChartTable.TableBackgroundMode = 4;
            spcChart.ChartTable.BackgroundColor1 = Colors.White;
            spcChart.ChartTable.BackgroundColor2 = Colors.LightGray;

            spcChart.PrimaryChart.DisplayFrequencyHistogram = false;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = false;

            // Both charts get the extra 1 and 2 sigma limit pairs beside the standard 3 sigma
            // pair. The standard centre line, LCL and UCL are items 0 to 2, and the four extra
            // limits follow as items 3 to 6.
            spcChart.PrimaryChart.UseWERuntimeRules();
            spcChart.SecondaryChart.UseWERuntimeRules();

            // The extra limits are drawn as thin dashed lines and keep their value labels, so the
            // 3 sigma pair stays the strongest line on each chart.
            for (int i = 3; i < spcChart.PrimaryChart.ControlLimitData.Count; i++)
            {
                spcChart.PrimaryChart.GetControlLimitData(i).PlotLineAttrib.Copy(new ChartAttribute(Colors.DarkOrange, 1, DashStyles.Dash));
                spcChart.PrimaryChart.GetControlLimitData(i).LabelLimit = true;
            }
            for (int i = 3; i < spcChart.SecondaryChart.ControlLimitData.Count; i++)
            {
                spcChart.SecondaryChart.GetControlLimitData(i).PlotLineAttrib.Copy(new ChartAttribute(Colors.DarkOrange, 1, DashStyles.Dash));
                spcChart.SecondaryChart.GetControlLimitData(i).LabelLimit = true;
            }

            // All limit levels come from the first 100 subgroups (mean 30, std 10).
            SimulateData(100, 30.0, 10.0);
            spcChart.AutoCalculateControlLimits();

            // The next 100 subgroups drift up to mean 33 and spread to std 12, so they break the
            // 1 and 2 sigma run rules more often than the baseline did.
            SimulateData(100, 33.0, 12.0);

            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();
            spcChart.RebuildChartUsingCurrentData();
        }

        private void SimulateData(int count, double mean, double std)
        {
            for (int i = 0; i < count; i++)
            {
                // A clone is stored so the next advance of startTime leaves this timestamp
                // unchanged.
                ChartCalendar currenttime = (ChartCalendar)startTime.Clone();
                DoubleArray simdata = spcChart.ChartData.SimulateMeasurementRecord(mean, std);
                spcChart.ChartData.AddNewSampleRecord(currenttime, simdata);
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
            }
        }
    }
}
