/*
 * Derives control limits for an existing chart from a batch of historical samples. The constructor
 * builds a helper event chart of the same attribute or variable kind, sized from the source
 * chart's type, subgroup size and records per chart. Each ProcessChartData call loads the samples
 * into that helper and has it calculate its limits. It then turns those limits into a mean and
 * sigma and writes them back to the source chart. GetControlLimits reads the helper's current
 * limit values at any time.
 */
using com.ixnerel.chart2dwpf6; 

namespace com.ixnerel.spcchartwpf6
	{
	public class SPCChartBatchControlLimitCalculator
		{
		SPCChartBase sourceChart;
		SPCChartBase limitChart;
		SPCEventAttributeControlChart attributeEventChart;
		SPCEventVariableControlChart variableEventChart;
		ChartCalendar startTime = new ChartCalendar(); 
		public SPCChartBatchControlLimitCalculator(SPCChartBase sourcechart)
			{
			sourceChart = sourcechart;
			// The attribute branch also passes the number of sample categories. Each branch keeps
			// a typed reference next to limitChart so that the matching Init method can be called.
			if (sourceChart.ChartData.IsAttributeControlChart(sourceChart.SPCChartType))
			{
				limitChart = attributeEventChart = new SPCEventAttributeControlChart();
				attributeEventChart.InitSPCEventAttributeControlChart(sourceChart.SPCChartType, sourceChart.ChartData.NumSampleCategories,
						 sourceChart.ChartData.SampleSubgroupSize, sourceChart.ChartData.NumRecordsPerChart);
			}
			else
			{
				limitChart = variableEventChart = new SPCEventVariableControlChart();
				variableEventChart.InitSPCEventVariableControlChart(sourceChart.SPCChartType,
					sourceChart.ChartData.SampleSubgroupSize, sourceChart.ChartData.NumRecordsPerChart);

			}
			}

		public void ProcessChartData(TimeArray timestamps, DoubleArray2D data, DoubleArray limits)
			{
			// Header strings and display option toggles are switched off on the helper chart,
			// which is used here only for its calculated limits.
			limitChart.HeaderStringsLevel = 0;
			limitChart.EnableDisplayOptionToggles = false;
			ProcessData(timestamps, data);
			// Limits are calculated only after all samples are added, because ProcessData resets
			// the old limit records first.
			limitChart.AutoCalculateControlLimits(); 
			DoubleArray sourceLimits = GetControlLimits(); 
			double mean = 0.0; double sigma = 1.0;
			double mean2 = 0.0;double sigma2 = 1.0;
			bool isrchart = false;
			if (sourceLimits.Length > 4)
				isrchart = true;
			mean = sourceLimits[0];
			// Index 0 is taken as the center and index 2 as a line three sigma above it, so limits
			// 10, 7, 13 give mean 10 and sigma 1. An array of more than four values has a second
			// center and upper line at indices 3 and 5, which go to the source chart's second
			// limit set.
			sigma = (sourceLimits[2] - sourceLimits[0])/3.0;
			sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(0,mean, sigma); 
			if(isrchart)
				{
				mean2 = sourceLimits[3];
				sigma2 = (sourceLimits[5]-sourceLimits[3])/3.0;
				sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(1,mean2, sigma2);
				}
			// The caller's array receives the helper's raw limit values, not the derived mean and
			// sigma.
			limits.Copy(sourceLimits); 
			}
		/// <summary>
		/// Same steps as the two-dimensional overload, except that each list entry is passed to the
		/// helper as it is.
		/// </summary>
		public void ProcessChartData(TimeArray timestamps, System.Collections.Generic.List<DoubleArray> data, DoubleArray limits)
		{
			limitChart.HeaderStringsLevel = 0;
			limitChart.EnableDisplayOptionToggles = false;
			ProcessData(timestamps, data);
			limitChart.AutoCalculateControlLimits();
			DoubleArray sourceLimits = GetControlLimits();
			double mean = 0.0; double sigma = 1.0;
			double mean2 = 0.0; double sigma2 = 1.0;
			bool isrchart = false;
			if (sourceLimits.Length > 4)
				isrchart = true;
			mean = sourceLimits[0];
			sigma = (sourceLimits[2] - sourceLimits[0]) / 3.0;
			sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(0, mean, sigma);
			if (isrchart)
			{
				mean2 = sourceLimits[3];
				sigma2 = (sourceLimits[5] - sourceLimits[3]) / 3.0;
				sourceChart.ChartData.UpdateControlLimitsUsingMeanAndSigma(1, mean2, sigma2);
			}
			limits.Copy(sourceLimits);
		}
		public DoubleArray GetControlLimits()
			{
			return limitChart.ChartData.GetControlLimitValues(); 
			}
	
		void ProcessData(TimeArray timestamps, DoubleArray2D data)
			{
			int i; 
			DoubleArray dataarray; 
			if(limitChart.IsDesignMode)
				return;
			// Existing limit records are reset so that each batch starts without state from an
			// earlier run.
			for(i = 0 ; i < limitChart.ChartData.ControlLimitValues.Count ; i++)
				limitChart.ChartData.GetControlLimitRecord(i).Reset(); 
			// Each row is paired with the timestamp at the same index, so timestamps needs at
			// least data.NumRows entries.
			for(i = 0 ; i < data.NumRows; i++)
				{
				ChartCalendar timeval = timestamps[i];		// retrieve timestamp
				dataarray = new DoubleArray(data.GetRow(i)); 
				limitChart.ChartData.AddNewSampleRecord(timeval,dataarray); 
				}
			}
		void ProcessData(TimeArray timestamps, System.Collections.Generic.List<DoubleArray> data)
		{
			int i;
			DoubleArray dataarray;
			if (limitChart.IsDesignMode)
				return;
			for (i = 0; i < limitChart.ChartData.ControlLimitValues.Count; i++)
				limitChart.ChartData.GetControlLimitRecord(i).Reset();
			for (i = 0; i < data.Count; i++)
			{
				ChartCalendar timeval = timestamps[i];      // retrieve timestamp
				dataarray = data[i];
				limitChart.ChartData.AddNewSampleRecord(timeval, dataarray);
			}
		}
	}

}
