using System.Windows.Media;

namespace MelriVo;

/// <summary>
/// p chart with 1, 2 and 3 sigma control limits drawn as filled bands: 100 baseline subgroups of
/// 50 parts set the limits, then 100 subgroups from a worse process are checked against them.
/// </summary>
public class MultipleControlLimitsChart
{
    private com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart spcChart;
    private com.ixnerel.chart2dwpf6.ChartCalendar startTime = new com.ixnerel.chart2dwpf6.ChartCalendar();
    int charttype = 22;
    int numsamplespersubgroup = 50;
    int numcategories = 6;
    int numdatapointsinview = 17;
    int timeincrementminutes = 30;

    public MultipleControlLimitsChart(com.ixnerel.spcchartwpf6.SPCTimeAttributeControlChart tac)
    {
        spcChart = tac;
        InitializeChart();
    }

    private void InitializeChart()
    {
        spcChart.InitSPCTimeAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);

        spcChart.GraphStartPosX = 0.20;
        spcChart.GraphStopPosX = 0.875;
        spcChart.ChartData.SetSampleRowHeaderString(0, "    Scratch");
        spcChart.ChartData.SetSampleRowHeaderString(1, "    Burr");
        spcChart.ChartData.SetSampleRowHeaderString(2, "    Dent");
        spcChart.ChartData.SetSampleRowHeaderString(3, "    Seam");
        spcChart.ChartData.SetSampleRowHeaderString(4, "    Other");
        spcChart.ChartData.SetSampleRowHeaderString(5, "NO. DEFECTIVE");
        spcChart.ChartData.Title = "Fraction Defective (p) Chart, Multiple Control Limits";
        spcChart.ChartData.PartNumber = "321";
        spcChart.ChartData.ChartNumber = "19";
        spcChart.ChartData.PartName = "Pre-paint touchup";
        spcChart.ChartData.TheOperator = "D. Quist";
        spcChart.HeaderStringsLevel = 1;
        spcChart.ChartTable.TableBackgroundMode = 4;
        spcChart.ChartTable.BackgroundColor1 = Colors.White;
        spcChart.ChartTable.BackgroundColor2 = Colors.LightGray;
        spcChart.PrimaryChart.YValueTemplate.DecimalPos = 3;
        spcChart.EnableScrollBar = true;

        spcChart.EnableCategoryValues = false;
        spcChart.EnableCalculatedValues = true;
        spcChart.EnableTotalSamplesValues = false;
        spcChart.EnableTimeValues = true;
        spcChart.EnableNotes = true;
        // The alarm row names the highest limit level each subgroup crosses.
        spcChart.EnableAlarmStatusValues = true;
        spcChart.TableAlarmEmphasisMode = 2;
        spcChart.ChartAlarmEmphasisMode = 1;

        // Adds the 1 and 2 sigma limit pairs (items 3 to 6) beside the 3 sigma pair (items 1 and
        // 2) and the centre line (item 0).
        spcChart.PrimaryChart.UseWERuntimeRules();
        // The space between neighbouring limits is filled, so the zones around the centre line
        // show as bands.
        spcChart.PrimaryChart.ControlLimitLineFillMode = true;

        // The first 100 subgroups set all limit levels.
        SimulateData(100, 6.7);
        spcChart.AutoCalculatePrimaryControlLimits();
        // The next 100 come from a process with more defects, and are judged against the limits
        // above without changing them.
        SimulateData(100, 8.5);

        spcChart.AutoScalePrimaryChartYRange();
        spcChart.RebuildChartUsingCurrentData();
    }

    private void SimulateData(int count, double mean)
    {
        for (int i = 0; i < count; i++)
        {
            com.ixnerel.chart2dwpf6.ChartCalendar startTimeLocal = (com.ixnerel.chart2dwpf6.ChartCalendar)startTime.Clone();

            // Row 5 of each record holds the defective-unit count of the 50 parts.
            com.ixnerel.chart2dwpf6.DoubleArray rawData = spcChart.ChartData.SimulateDefectRecord(mean, charttype);

            spcChart.ChartData.AddNewSampleRecord(startTimeLocal, rawData);
            startTime.Add(com.ixnerel.chart2dwpf6.ChartCalendar.MINUTE, timeincrementminutes);
        }
    }
}
