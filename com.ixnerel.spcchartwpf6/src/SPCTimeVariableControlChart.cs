using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// SPCTimeVariableControlChart is used for variable control charts. All of the common variables and methods for all variable control charts are stored here.
    /// </summary>
    public class SPCTimeVariableControlChart : SPCEventVariableControlChart
    {
    	  /// <summary>
       /// constructor
       /// </summary>
        public SPCTimeVariableControlChart()
            : base()
        {
		    // Selects time-based tick marks and labels for the x axis instead of the
		    // event-numbered axis of the base class.
		    xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
		 	xAxisTickMode = ChartObj.TICK_RULE.TICK_TIME;
        }	
		/// <summary>
        /// constructor
        /// </summary>
        public SPCTimeVariableControlChart(int charttype)
            : base(charttype)
        {
		   xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
		 	xAxisTickMode = ChartObj.TICK_RULE.TICK_TIME;
        }
		/// <summary>
        /// constructor
        /// </summary>
        public SPCTimeVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
            : base(charttype, numsamplespersubgroup, numdatapointsinview)
        {
			 // timeincrementminutes is accepted but not used by this constructor.
			 xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
  			xAxisTickMode = ChartObj.TICK_RULE.TICK_TIME;
        }
        /// <summary>
        /// Configures the required change points in the SPC chart for a CUSUM SPC chart.
        /// </summary>
        public void InitSPCTimeCusumControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes, double mean, double kvalue, double hvalue)
        {
            // timeincrementminutes is not passed on; the time axis is set by the constructors.
            InitSPCEventCusumControlChart(charttype, numsamplespersubgroup, numdatapointsinview, mean, kvalue, hvalue);
        }
    }
}
