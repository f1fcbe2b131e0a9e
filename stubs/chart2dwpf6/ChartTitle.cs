// Stand-in for the charting library com.ixnerel.chart2dwpf6: a chart title (main title, subhead, footer).
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A chart title; TitleType says where it goes (QCChart2DConstants.MAIN_CHART_TITLE,
    /// SUB_CHART_TITLE, BOTTOM_RIGHT_TITLE).</summary>
    public class ChartTitle : ChartText
    {
        public ChartTitle() { }

        public int TitleType { get; set; }
    }
}
