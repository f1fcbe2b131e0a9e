/*
 * Defines SPC chart controls and the tooltip event data they use. SPCDataToolTipEventArgs carries
 * the sampled value records, time stamp, sample index, clicked value and clicked chart index for a
 * data point. The two SPCChartBase subclasses set up an attribute chart and a variable chart with
 * the same steps. InitDefaults sets layout and display flags, SPCChartType is stored,
 * SetChartTypeSpecificValues picks which value of each sample every chart plots, InitSPCChartBase
 * sizes the data, and InitChart builds the chart. Label and sort modes are set last.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.ComponentModel.Design;
using System.Timers;
using com.ixnerel.chart2dwpf6;
namespace com.ixnerel.spcchartwpf6;

/// <summary>
/// Event data for a tooltip on one sampled point; every property reads and writes the matching
/// internal field directly.
/// </summary>
public class SPCDataToolTipEventArgs : EventArgs
{
	public SPCSampledValueRecord[] SampleValues { get => sampleValues; set => sampleValues = value; }
	internal SPCSampledValueRecord[] sampleValues;
	/// <summary>
	/// Defaults to the time the object is built; the three-argument constructor, the setter or Copy
	/// replace it.
	/// </summary>
	internal DateTime timeStamp = DateTime.Now;
	/// <summary>
	/// Starts at -1 and changes only through the three-argument constructor, the setter or Copy.
	/// </summary>
	internal int sampleIndex = -1;
	internal double clickedValue;
	internal int clickedChart;

	public DateTime TimeStamp { get => timeStamp; set => timeStamp = value; }
	public int SampleIndex { get => sampleIndex; set => sampleIndex = value; }
	public double ClickedValue { get => clickedValue; set => clickedValue = value; }
	public int ClickedChart { get => clickedChart; set => clickedChart = value; }

	public SPCDataToolTipEventArgs()
	{
	}

	/// <summary>
	/// Stores the array reference, so later changes to its elements show through this object;
	/// clickedValue and clickedChart keep their default of 0.
	/// </summary>
	public SPCDataToolTipEventArgs(SPCSampledValueRecord[] sv, DateTime timestamp, int index)
	{
		sampleValues = sv;
		timeStamp = timestamp;
		sampleIndex = index;
	}

	private void InitDefaults()
	{
	}

	public int ErrorCheck(int nerror)
	{
		return 0;
	}

	/// <summary>
	/// A null source leaves every field unchanged. The sampleValues array is shared with the
	/// source, not duplicated.
	/// </summary>
	public void Copy(SPCDataToolTipEventArgs source)
	{
		if (source != null)
		{
			this.sampleValues = source.sampleValues;
			this.sampleIndex = source.sampleIndex;
			this.timeStamp = source.timeStamp;
			this.clickedValue = source.clickedValue;
			this.clickedChart = source.clickedChart;
		}
	}
}
/// <summary>
/// Attribute control chart with one plotted chart for all chart types handled in
/// SetChartTypeSpecificValues.
/// </summary>
public class SPCEventAttributeControlChart : SPCChartBase
{
	/// <summary>
	/// Shows only the primary chart, places the plot area between 0.12 and 0.9, and sets the
	/// default chart type to 21 with sample-value x scaling and time labels on the x axis.
	/// </summary>
	private void InitDefaults()
	{
		PrimaryChart.DisplayChart = true;
		SecondaryChart.DisplayChart = false;

		GraphStartPosX = 0.12;
		GraphStopPosX = 0.9;
		SPCChartType = 21;

		if (PrimaryChart != null)
			xScaleMode = SPCChartBase.xAXISSCALING_SAMPLE_VALUE;
		xAxisTickMode = (ChartObj.TICK_RULE)SPCChartBase.AXIS_TICK_MODE_SPC_AUTO;
		XAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
	}

	/// <summary>
	/// Each listed type plots the process variable. Type 30 takes the second value of each sample
	/// and the other listed types take the first. An unlisted type leaves the value source and
	/// index as they were. The chart count comes only from SecondaryChart.DisplayChart, so after
	/// InitDefaults (secondary hidden) it is 1.
	/// </summary>
	private void SetChartTypeSpecificValues(int charttype)
	{

		switch (charttype)
		{
			case 21:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 22:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 23:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 25:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 24:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;

			case 26:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 28:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 27:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				break;
			case 30:
				PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
				PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				break;
		}

		spcChartNumberOfCharts = 1;
		if (SecondaryChart.DisplayChart) spcChartNumberOfCharts = 2;
	}

	/// <summary>
	/// Applies defaults and the type mapping for type 21 but does not call InitChart, unlike the
	/// other constructors.
	/// </summary>
	public SPCEventAttributeControlChart() : base()
	{
		InitDefaults();
		SetChartTypeSpecificValues(SPCChartType);
	}

	/// <summary>
	/// The chart type must be stored before SetChartTypeSpecificValues reads it and before
	/// InitChart builds the chart.
	/// </summary>
	public SPCEventAttributeControlChart(int charttype) : base()
	{
		InitDefaults();
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
	}

	/// <summary>
	/// Changes only the chart type mapping and rebuilds; data sizes and layout stay as they were.
	/// </summary>
	public void InitSPCEventAttributeControlChart(int charttype)
	{
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
	}

	// Initialize all SPC chart classes at once
	public void InitSPCEventAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview)
	{
		SPCChartType = charttype;
		// The category count and the samples per subgroup go to the base separately. The base is
		// sized before the type mapping runs, and InitChart runs last.
		InitSPCChartBase(SPCChartType, numcategories, numsamplespersubgroup, numdatapointsinview, 1.0);
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
	}

	public void InitSPCTimeAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview,
									    double timeincrementminutes)
	{
		SPCChartType = charttype;
		InitSPCChartBase(SPCChartType, numcategories, numsamplespersubgroup, numdatapointsinview, 1.0);
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
		// Assigned after InitChart, so time labels are the mode left in place when this method
		// returns.
		xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
	}

	public void InitSPCBatchAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview)
	{
		SPCChartType = charttype;
		InitSPCChartBase(SPCChartType, numcategories, numsamplespersubgroup, numdatapointsinview, 1.0);
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
		// Batch labels and the batch sort flags are applied after the chart is built.
		xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;
		SetBatchChartSortMode(false, false, false);
	}

	/// <summary>
	/// Calls InitDefaults and then the four-argument initializer, which stores the type, sizes the
	/// base and builds the chart.
	/// </summary>
	public SPCEventAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview) : base()
	{
		InitDefaults();
		InitSPCEventAttributeControlChart(charttype, numcategories, numsamplespersubgroup, (numdatapointsinview));
	}
}
/// <summary>
/// Variable control chart that can show one, two or three stacked charts, depending on the chart
/// type.
/// </summary>
public class SPCEventVariableControlChart : SPCChartBase
{
	/// <summary>
	/// Shows both primary and secondary charts, turns off total sample values, places the plot area
	/// between 0.2 and 0.875, and sets the default type to 2.
	/// </summary>
	private void InitDefaults()
	{
		EnableTotalSamplesValues = false;
		PrimaryChart.DisplayChart = true;
		SecondaryChart.DisplayChart = true;
		GraphStartPosX = 0.2;
		GraphStopPosX = 0.875;
		SPCChartType = 2;
		XScaleMode = SPCChartBase.xAXISSCALING_SAMPLE_VALUE;
		xAxisTickMode = (ChartObj.TICK_RULE)SPCChartBase.AXIS_TICK_MODE_SPC_AUTO;
		XAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
	}

	/// <summary>
	/// Types 1, 2, 3, 5 and 6 plot the first value on the primary chart and the second on the
	/// secondary, and keep whatever display flags are already set. Types 8, 10 and 11 hide the
	/// secondary chart. Types 10 to 16 move the left edge to 0.12. An unlisted type changes nothing
	/// here, and a secondary chart hidden earlier stays hidden after a later switch to type 1, for
	/// example.
	/// </summary>
	private void SetChartTypeSpecificValues(int charttype)
	{

		switch (charttype)
		{
			case 1:
				{
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 2:
				{
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 3:
				{
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 5:

				{
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 8:
				{
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = false;
				}
				break;
			case 6:
				{
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 10:
				{
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = false;
					GraphStartPosX = 0.12;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				}
				break;
			case 11:
				{
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = false;
					GraphStartPosX = 0.12;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
				}
				break;
			case 13:
				{
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = true;
					GraphStartPosX = 0.12;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 14:
				{
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = true;
					GraphStartPosX = 0.12;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
				}
				break;
			case 12:
				{
					PrimaryChart.DisplayChart = true;
					// Turns on the second process-variable series on the primary chart. The
					// secondary chart stays hidden, but its source still points at the third
					// value.
					PrimaryChart.enableProcessVariableData2 = true;
					SecondaryChart.DisplayChart = false;
					GraphStartPosX = 0.12;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_THIRD_VALUE;

				}
				break;
			// Only this type shows a third chart, which plots the third value of each sample.
			case 16:
				{
					PrimaryChart.DisplayChart = true;
					SecondaryChart.DisplayChart = true;
					ThirdChart.DisplayChart = true;
					GraphStartPosX = 0.12;
					GraphStopPosX = 0.875;
					PrimaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					PrimaryChart.ChartValueIndex = SPCChartTypes.SPC_FIRST_VALUE;
					SecondaryChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					SecondaryChart.ChartValueIndex = SPCChartTypes.SPC_SECOND_VALUE;
					ThirdChart.ChartValueSource = SPCChartTypes.SPCCHARTVALUETYPE_PROCESS_VARIABLE;
					ThirdChart.ChartValueIndex = SPCChartTypes.SPC_THIRD_VALUE;
				}
				break;
		}
		CalcNumCharts();
	}

	/// <summary>
	/// Counts the charts shown. A third chart counts only when the secondary is also shown:
	/// secondary on and third off gives 2, both on gives 3, and secondary off gives 1 whatever the
	/// third flag is.
	/// </summary>
	private void CalcNumCharts()
	{
		spcChartNumberOfCharts = 1;
		if (SecondaryChart.DisplayChart && (!ThirdChart.DisplayChart)) spcChartNumberOfCharts = 2;
		if (SecondaryChart.DisplayChart && ThirdChart.DisplayChart) spcChartNumberOfCharts = 3;
	}

	/// <summary>
	/// In design mode the constructor returns before any defaults or chart setup run, which leaves
	/// the base state untouched.
	/// </summary>
	public SPCEventVariableControlChart() : base()
	{
		if (IsDesignMode)
			return;
		InitDefaults();
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
	}

	public SPCEventVariableControlChart(int charttype) : base()
	{
		InitDefaults();
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
	}

	public void InitSPCEventVariableControlChart(int charttype)
	{
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		InitChart();
	}

	// Initialize charts at once
	public void InitSPCEventVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview)
	{
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		// Types 5 and 8 force one sample per subgroup. The same count is then passed to the base
		// as both the category count and the samples per subgroup.
		if ((charttype == 5) ||
			(charttype == 8))
			numsamplespersubgroup = 1;
		// Type 12 goes to the CUSUM setup with mean 0.0, k 0.5 and h 5.0. That setup calls
		// InitChart itself, so this method returns without a second call.
		if (charttype == 12)
		{
			InitSPCEventCusumControlChart(SPCChartType, numsamplespersubgroup, numdatapointsinview, 0.0, 0.5, 5.0);
			return;
		}
		else
			InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup, numdatapointsinview, 1.0);
		InitChart();
	}

	public void InitSPCTimeVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview,
									    double timeincrementminutes)
	{
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		if ((charttype == 5) ||
			(charttype == 8))
			numsamplespersubgroup = 1;
		// Same CUSUM hand-off as the event initializer, but the time label mode is still applied
		// afterwards.
		if (charttype == 12)
		{
			InitSPCEventCusumControlChart(SPCChartType, numsamplespersubgroup, numdatapointsinview, 0.0, 0.5, 5.0);
		}
		else
		{
			InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup, numdatapointsinview, 1.0);
			InitChart();
		}
		xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
	}

	public void InitSPCBatchVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview)
	{
		SPCChartType = charttype;
		SetChartTypeSpecificValues(SPCChartType);
		if ((charttype == 5) ||
			(charttype == 8))
			numsamplespersubgroup = 1;
		// Type 12 skips the direct InitChart here because the CUSUM setup already builds the
		// chart; the batch label and sort settings below apply in both branches.
		if (charttype == 12)
		{
			InitSPCEventCusumControlChart(SPCChartType, numsamplespersubgroup, numdatapointsinview, 0.0, 0.5, 5.0);
		}
		else
		{
			InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup, numdatapointsinview, 1.0);
			InitChart();
		}
		xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;
		SetBatchChartSortMode(false, false, false);
	}

	/// <summary>
	/// Sets up a CUSUM chart. It stores mean and k in every calculated value record and in
	/// chartData, keeps h in chartData, and draws control limits at plus and minus h around the
	/// mean.
	/// </summary>
	public void InitSPCEventCusumControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview,
									 double mean, double kvalue, double hvalue)
	{
		SPCChartType = charttype;
		// The type mapping runs before the base is sized. For type 12 this enables the second
		// primary series that the plot-type assignment below relies on.
		SetChartTypeSpecificValues(SPCChartType);

		InitSPCChartBase(SPCChartType, numsamplespersubgroup, numsamplespersubgroup, numdatapointsinview, 1.0);

		// Sets the processMean and KValue to the value passed in above
		for (var c = 0; c < chartData.NumCalculatedValues; c++)
		{
			// Every record gets the same mean and k, so later calculations all start from the
			// values passed in.
			SPCCalculatedValueRecord cv = chartData.GetCalculatedValueRecord(c);
			cv.processMean = mean;
			cv.cusumKValue = kvalue;
		}
		chartData.processMean = mean;
		chartData.cusumKValue = kvalue;
		chartData.cusumHValue = hvalue;
		// With h = 5.0 and mean = 0.0, the upper limit is 5.0, the lower limit is -5.0 and the
		// centre line is 0.0.
		ChartData.SetControlLimitValue(SPCChartBase.SPC_UPPER_CONTROL_LIMIT, hvalue);
		ChartData.SetControlLimitValue(SPCChartBase.SPC_LOWER_CONTROL_LIMIT, -hvalue);
		ChartData.SetControlLimitValue(SPCChartBase.SPC_CENTERLINE, mean);
		// Both primary series use the CUSUM plot type.
		PrimaryChart.processVariableData.SPCPlotObj.PlotType = ProcessVariablePlot.PLOTTYPE_CUSUM;
		PrimaryChart.processVariableData2.SPCPlotObj.PlotType = ProcessVariablePlot.PLOTTYPE_CUSUM;

		InitChart();
		// Applied after InitChart. The primary chart keeps items 1 and 2 and hides item 0, while
		// the secondary chart keeps only item 0.
		PrimaryChart.EnableControlLimitItem(0, false);
		PrimaryChart.EnableControlLimitItem(1, true);
		PrimaryChart.EnableControlLimitItem(2, true);

		SecondaryChart.EnableControlLimitItem(0, true);
		SecondaryChart.EnableControlLimitItem(1, false);
		SecondaryChart.EnableControlLimitItem(2, false);
		((ChartText)PrimaryChart.YAxisTitle).TextString = "C-   C+";
	}

	/// <summary>
	/// Calls InitDefaults and then the three-argument initializer, which also handles the
	/// single-sample types and the type 12 CUSUM hand-off.
	/// </summary>
	public SPCEventVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview) : base()
	{
		InitDefaults();
		InitSPCEventVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview);
	}
}
