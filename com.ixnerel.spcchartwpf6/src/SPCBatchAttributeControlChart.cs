using System;
using com.ixnerel.chart2dwpf6;
using WpfCartesianChart = com.ixnerel.chart2dwpf6.UIElementCartesianChart;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// The SPCBatchAttributeControlChart class is an .NET class used to define a X-Mr batch Attribute Control Chart. 
    /// <para> This class defines a X-Mr batch Attribute Control Chart, a type of statstical process control chart. Multiple curves are plotted on the chart. An average and range value is calculated for each subgroup range. The chart displays the moving averages calculated over these ranges.  
    /// An .NET component (CyviLix.dll)  provides the control chart functionality. 
    /// </para></summary>
    /// <example>The following code demonstrates how to create a chart.
    /// <code>
    /// SPCBatchAttributeControlChart onechart = new SPCBatchAttributeControlChart();
    /// onechart.UseAutoScale = false;
    /// onechart.setBounds(0.0, 0.0, width, height);
    /// onechart.Title.Text = "SPC Chart";
    /// // if the data is provided as delta values from a base value, create a BaseValueSPCDataProvider() and assign its base value here
    /// onechart.AddCurve(onechart.SPCVariableData.BatchAverages);
    /// onechart.AddCurve(onechart.SPCVariableData.BatchRanges);
    /// onechart.SetXRange(minx, maxx);
    /// onechart.XAxis.LabelFormated = true;
    /// Double xdelta = ChartSupport.CalcTicDelta(onechart.XAxis.Min, onechart.XAxis.Max, 5);
    /// onechart.XAxis.Ticker.MajorDelta = xdelta;
    /// onechart.XAxis.TickMode = com.ixnerel.chart2dwpf6.ChartObj.TICK_RULE.USEDELTA;
    /// onechart.XAxisCaption.Text = "Lot Number";
    /// onechart.YAxisTop.UseAutoScale = false;
    /// onechart.YAxisTop.AutoScale(onechart.SPCVariableData.BatchAverages);
    /// onechart.YAxisTop.Ticker.MajorDelta = (onechart.YAxisTop.Max - onechart.YAxisTop.Min) / 5.0;
    /// onechart.YAxisTop.TickMode = com.ixnerel.chart2dwpf6.ChartObj.TICK_RULE.USEDELTA;
    /// onechart.YAxisTopCaption.Text = "Batch Averages";
    /// onechart.YAxisBottom.UseAutoScale = false;
    /// onechart.YAxisBottom.AutoScale(onechart.SPCVariableData.BatchRanges);
    /// onechart.YAxisBottom.Ticker.MajorDelta = (onechart.YAxisBottom.Max - onechart.YAxisBottom.Min) / 5.0;
    /// onechart.YAxisBottom.TickMode = com.ixnerel.chart2dwpf6.ChartObj.TICK_RULE.USEDELTA;
    /// onechart.YAxisBottomCaption.Text = "Batch Ranges";
    /// onechart.SetImageSize(width, height);
    /// Bitmap img = new Bitmap(width, height);
    /// onechart.DrawChartToBitmap(img);
    /// // Do something with the image, such as output to a file or pdf document:
    /// // output to PDF file
    /// Document doc = new Document(new com.lowagie.text.Rectangle(width, height));
    /// PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream("test.PDF", FileMode.Create));
    /// doc.Open();
    /// PdfContentByte cb = writer.DirectContent;
    /// // fill chart object setup parameters
    /// PdfTemplate t = cb.CreateTemplate(width, height);
    /// t.Graphics.DrawImage(img, 0, 0);
    /// cb.AddTemplate(t, 0, 0);
    /// doc.Close();
    /// </code>
    /// There are a number of other charts available that are similar in capabilities to a SPCBatchAttributeControlChart:
    /// <list type="table">
    /// <listheader>
    /// <term>Class Name</term> 
    /// <description>Description</description>
    /// </listheader> 
    /// <item>
    /// <term>SPCVariableControlChart </term> 
    /// <description>Create a standard SPC control chart</description> 
    /// </item>
    /// <item>
    /// <term>SPCStandardizedControlChart </term> 
    /// <description>Define a type of attribute control chart where the size of each observation may vary.</description> 
    /// </item>
    /// <item>
    /// <term>SPCEventAttributeControlChart </term> 
    /// <description>Define a type of attribute control chart that can be used for a process where there are either many large sample sizes.</description> 
    /// </item>
    /// </list>
    /// </example> 
    public class SPCBatchAttributeControlChart : SPCEventAttributeControlChart
    {
        /// <summary>
        /// Creates a new SPC Batch Attribute control chart. xAxisStringLabelMode is set to 3.
        /// </summary>
        public SPCBatchAttributeControlChart()
            : base()
        {
            // Ticks are placed from the axis base outside the plot area, matching one label per
            // batch.
            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            // Mode 3 labels the X axis with batch numbers instead of numeric positions or times.
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;       // draw lot numbers on the axis
        }

        /// <summary>
        /// Creates a default SPC Event attribute control chart with the X axis set to batch mode. XAxisStringLabelMode is set to 3.
        /// </summary>
        /// <param name="charttype">charttype defines the type of variable sub-group chart to create. Options are FIXED_SAMPLE_SIZE_UNIT, VARIABLE_SAMPLE_SIZE_UNIT, VARIABLE_SAMPLE_SIZE_PERCENT.</param>
        public SPCBatchAttributeControlChart(int charttype)
            : base()
        {
            // This overload does not use charttype; only the axis mode is set, and the chart stays
            // uninitialized until an init method is called.
            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;
        }
 
        /// <summary>
        /// Creates a initialized SPC Batch attribute control chart. XAxisStringLabelMode is set to 3.
        /// <para>The method doesn't setup the axes scales.</para>
        /// </summary>
        /// <param name="charttype">charttype defines the type of variable sub-group chart to create. Options are FIXED_SAMPLE_SIZE_UNIT, VARIABLE_SAMPLE_SIZE_UNIT, VARIABLE_SAMPLE_SIZE_PERCENT.</param>
        /// <param name="numcategories">The number of categories shown in the Batch number chart.</param>
        /// <param name="numsamplespersubgroup">The number of samples in each Batch.</param>
        /// <param name="numdatapointsinview">The expected number of data points created in the chart. The batch number chart's x-axis dimension is based on this value.</param>
        public SPCBatchAttributeControlChart(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview)
            : base()
        {
            // Initialization runs before the axis settings so that the batch mode set next is not
            // overridden by init defaults.
            InitSPCBatchAttributeControlChart(charttype, numcategories, numsamplespersubgroup, numdatapointsinview);

            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;
        }

    }
}
