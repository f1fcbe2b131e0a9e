using System.Windows.Controls;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// SPCTimeAttributeControlChart is used for attribute control charts representing defects and yield. All of the common variables and methods for all attribute (countable) control charts are stored here.
    /// </summary>
    public class SPCTimeAttributeControlChart : SPCEventAttributeControlChart
    {
    	  /// <summary>
       /// constructor
       /// </summary>
        public SPCTimeAttributeControlChart()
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
        public SPCTimeAttributeControlChart(int charttype)
            : base(charttype)
        {
		   xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
		 	xAxisTickMode = ChartObj.TICK_RULE.TICK_TIME;
        }
		/// <summary>
        /// constructor
        /// </summary>
        public SPCTimeAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
            : base(charttype, numcategories, numsamplespersubgroup, numdatapointsinview)
        {
			 // timeincrementminutes is accepted but not used by this constructor.
			 xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_TIME;
			xAxisTickMode = ChartObj.TICK_RULE.TICK_TIME;
        }
    }
}
