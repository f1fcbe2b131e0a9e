/*
 * Subclasses the time-variable control chart and overrides PreDraw to place a two-part italic
 * quotation, at 12 point, on the primary chart. The text is positioned at x 0.15, y 0.95 in the
 * primary chart's PPhysTransform1 coordinates. Each PreDraw call creates and adds a new text
 * object.
 */
using System;



using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
{
    public class IntroductionChartClass : SPCTimeVariableControlChart
    {
        override public void PreDraw()
        {
            String msg = "Inspection with the aim of finding the bad ones and throwing them out is too late, ineffective, \nand costly. Quality comes not from inspection but from continuous improvement of the process. \n                                                                              W. Edwards Deming \n\n It's not hard to make decisions when you know what your values are. \n                                                                              Roy Disney";
           
            ChartFont dFont = new ChartFont(SPCChartBase.DefaultChartFontString, 12, System.Windows.FontStyles.Italic);
            ChartText quote = new ChartText(PrimaryChart.PPhysTransform1, dFont, msg, .15, .95, 3, 0, 0, 0);
            AddChartObject(quote);
        }
    }
}
