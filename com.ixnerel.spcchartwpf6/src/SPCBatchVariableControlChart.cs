using System;
using com.ixnerel.chart2dwpf6;
using WpfCartesianChart = com.ixnerel.chart2dwpf6.UIElementCartesianChart;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// The SPCBatchVariableControlChart class is an .NET class used to define a X-Mr batch variable control chart. 
    /// <para> This class defines a X-Mr batch variable control chart, a type of statstical process control chart. Multiple curves are plotted on the chart. An average and range value is calculated for each subgroup range. The chart displays the moving averages calculated over these ranges.  
    /// An .NET component (CyviLix.dll)  provides the control chart functionality. 
    /// </para></summary>
    /// <example>The following code demonstrates how to create a chart.
    /// <code>
    /// SPCBatchVariableControlChart onechart = new SPCBatchVariableControlChart();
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
    /// There are a number of other charts available that are similar in capabilities to a SPCBatchVariableControlChart:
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
    public class SPCBatchVariableControlChart : SPCEventVariableControlChart
    {
        public SPCBatchVariableControlChart()
            : base()
        {
            // In the designer the batch axis mode is not applied, so the design surface shows the
            // base chart's default axis.
            if (IsDesignMode)
                return;
            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;       // draw lot numbers on the axis
        }

        public SPCBatchVariableControlChart(int charttype)
            : base()
        {
            // charttype is ignored; the chart is not initialized here.
            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;
        }

        /// <summary>
        /// Creates an SPC batch variable control chart with the X axis set to batch mode.
        /// </summary>
        /// <param name="charttype">charttype defines the type of variable sub-group chart to create. Options are XMR (Plot individual values, use a moving range of two consecutive observations to estimate dispersion.)</param>
        /// <param name="numsamplespersubgroup">For x-mr chart, this number should be set to 1.</param>
        /// <param name="numdatapointsinview">The expected number of data points created in the chart. The batch number chart's x-axis dimension is based on this value.</param>
        public SPCBatchVariableControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview)
            : base()
        {
            // None of the arguments are used; only the batch axis mode is set and the chart stays
            // uninitialized.
            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;       // draw lot numbers on the axis
        }

        /// <summary>
        /// Cusum setup for a batch chart: the event chart initializes the data and limits, then the
        /// X axis is switched back to batch-number labels.
        /// </summary>
        public void InitSPCBatchCusumControlChart(int charttype, int numsamplespersubgroup, int numdatapointsinview, double mean,
                                                double kvalue, double hvalue)
        {
            InitSPCEventCusumControlChart(charttype, numsamplespersubgroup, numdatapointsinview, mean, kvalue, hvalue);
            // Set after initialization so the batch axis mode wins over what the event init
            // assigns.
            xAxisTickMode = ChartObj.TICK_RULE.USEBASE_OUTSIDE;
            xAxisStringLabelMode = SPCChartBase.SPCXAXIS_LABEL_BATCH;       // draw lot numbers on the axis
        }

    }
}
