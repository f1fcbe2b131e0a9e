/*
 * Builds the main window's SPC chart views and wires its print and save-image menu actions to
 * whichever chart is showing. The constructor first loads the XAML controls, then creates one
 * setup object for each chart control, passing that control in. It finally gives every chart
 * control the same preferred size. Print and save both find the visible chart by looking at the
 * outer tab control, and then at the inner tab control nested in the selected outer tab.
 * MedianRangeChart shows a setup object's sequence: configure the chart, set fixed control limits,
 * load 200 simulated time-stamped subgroups, autoscale, then rebuild.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;
using System.IO; /* FileInfo */
using Microsoft.Win32;

using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;

namespace MelriVo
    {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
        {
        public MainWindow()
            {
            // InitializeComponent has to run before InitializeCharts, because it creates the
            // spcChart controls that InitializeCharts passes to each setup object.
            InitializeComponent();
            InitializeCharts();
            }

        /// <summary>
        /// Each of these fields is assigned once in InitializeCharts, to the object built for one
        /// chart control, and is not read anywhere else in this class.
        /// </summary>
        IntroductionChart ic;
        XBarRChart xbrc;
        IndividualRangeChart irc;
        XBarSigmaChart xbsc;
        MedianRangeChart mrc;
        DynamicXBarRChart dxbrc;
        MultiLimitXBarRChart mlxbrc;
        VariableControlLimitsChart vclc;
		
        BatchXBarRChart bxbr;
        BatchIndividualRangeChart birc;

        WEXBarRChart wexbrc;
        FractionDefectivePartsControlChart fdpcc;
        PercentDefectivePartsControlChart pdpcc;
        NumberDefectivePartsControlChart ndpcc;
        NumberDefectsControlChart ndcc;
        NumberDefectsPerUnitControlChart ndpucc;
        DynamicAttributeControlChart dacc;
        MultipleControlLimitsChart mclc;

        VSSXBarSigmaChart vssbsc;
        VSSFractionDefectivePartsControlChart vssfdpcc;
        VSSPercentDefectivePartsControlChart vsspdpcc;
        VSSNumberDefectsPerUnitControlChart vssndpucc;
        VSSBatchXBarSigma vssbxbs;
        
        EWMAChart ewmac;
        MAChart mac;
        CusumChart cusc;

        FrequencyHistogramPlot fhp;
        ParetoPlot pp;
        ProbabilityChartInit pci;
        
        /// <summary>
        /// Each object is created with its chart control; MedianRangeChart, for one, configures and
        /// fills its chart inside its constructor, so its chart holds data before the window
        /// appears. The preferred size is applied last, to the same set of controls.
        /// </summary>
        public void InitializeCharts()
            {
            ic = new IntroductionChart(spcChart1);
            xbrc = new XBarRChart(spcChart21);
            xbsc = new XBarSigmaChart(spcChart22);
            irc = new IndividualRangeChart(spcChart23);
            mrc = new MedianRangeChart(spcChart24);
            dxbrc = new DynamicXBarRChart(spcChart25);
            mlxbrc = new MultiLimitXBarRChart(spcChart26);
            vclc = new VariableControlLimitsChart(spcChart27);
            wexbrc = new WEXBarRChart(spcChart28);
            bxbr = new BatchXBarRChart(spcChart29);
            birc = new BatchIndividualRangeChart(spcChart210);
            fdpcc = new FractionDefectivePartsControlChart(spcChart31);
            pdpcc = new PercentDefectivePartsControlChart(spcChart32);
            ndpcc = new NumberDefectivePartsControlChart(spcChart33);
            ndcc = new NumberDefectsControlChart(spcChart34);
            ndpucc = new NumberDefectsPerUnitControlChart(spcChart35);
            dacc = new DynamicAttributeControlChart(spcChart36);
            mclc = new MultipleControlLimitsChart(spcChart37);
            vssbsc = new VSSXBarSigmaChart(spcChart41);
            vssfdpcc = new VSSFractionDefectivePartsControlChart(spcChart42);
            vsspdpcc = new VSSPercentDefectivePartsControlChart(spcChart43);
            vssndpucc = new VSSNumberDefectsPerUnitControlChart(spcChart44);
            vssbxbs = new VSSBatchXBarSigma(spcChart45);

            ewmac = new EWMAChart(spcChart51);
            mac = new MAChart(spcChart52);
            cusc = new CusumChart(spcChart53);
            fhp = new FrequencyHistogramPlot(spcChart61);
            pp = new ParetoPlot(spcChart62);
            pci = new ProbabilityChartInit(spcChart63);
    
            SetPreferredSize(750, 450);
            }

        /// <summary>
        /// The same width and height go to each chart control. System.Windows.Size is written out
        /// in full because both System.Drawing and System.Windows are imported, and each of them
        /// has a Size type.
        /// </summary>
        private void SetPreferredSize(int w, int h)
            {
            spcChart1.PreferredSize = new System.Windows.Size(w, h);
            spcChart21.PreferredSize = new System.Windows.Size(w, h);
            spcChart22.PreferredSize = new System.Windows.Size(w, h);
            spcChart23.PreferredSize = new System.Windows.Size(w, h);
            spcChart24.PreferredSize = new System.Windows.Size(w, h);
            spcChart25.PreferredSize = new System.Windows.Size(w, h);
            spcChart26.PreferredSize = new System.Windows.Size(w, h);
            spcChart27.PreferredSize = new System.Windows.Size(w, h);
            spcChart28.PreferredSize = new System.Windows.Size(w, h);
            spcChart29.PreferredSize = new System.Windows.Size( w, h );
            spcChart210.PreferredSize = new System.Windows.Size(w, h);
            spcChart31.PreferredSize = new System.Windows.Size(w, h);
            spcChart32.PreferredSize = new System.Windows.Size(w, h);
            spcChart33.PreferredSize = new System.Windows.Size(w, h);
            spcChart34.PreferredSize = new System.Windows.Size(w, h);
            spcChart35.PreferredSize = new System.Windows.Size(w, h);
            spcChart41.PreferredSize = new System.Windows.Size(w, h);
            spcChart42.PreferredSize = new System.Windows.Size(w, h);
            spcChart43.PreferredSize = new System.Windows.Size(w, h);
            spcChart44.PreferredSize = new System.Windows.Size(w, h);
            spcChart45.PreferredSize = new System.Windows.Size(w, h);
            spcChart36.PreferredSize = new System.Windows.Size(w, h);
            spcChart37.PreferredSize = new System.Windows.Size(w, h);
            spcChart51.PreferredSize = new System.Windows.Size(w, h);
            spcChart52.PreferredSize = new System.Windows.Size(w, h);
            spcChart53.PreferredSize = new System.Windows.Size(w, h);
            spcChart61.PreferredSize = new System.Windows.Size(w, h);
            spcChart62.PreferredSize = new System.Windows.Size(w, h);
            spcChart63.PreferredSize = new System.Windows.Size(w, h);

            }

        /// <summary>
        /// Determine which ChartView object corresponds to the window that has
        /// data entered in it.
        /// </summary>
        private ChartView GetCurrentChart()
            {
            // Every tab but the Introduction holds a tab control with one chart on each of its
            // tabs; the chart on its selected tab is returned.
            ChartView ch = spcChart1;
            // Index 0 is the Introduction tab, whose chart is spcChart1 itself rather than a
            // nested tab control.
            if( tabControl1.SelectedIndex == 0) // Introduction panel
                {
                ch = spcChart1;
                }
            else if (((TabItem)tabControl1.SelectedItem).Content is TabControl page && page.SelectedItem is TabItem item)
                {
                // The "as" cast gives null when the inner tab holds something other than a
                // ChartView. If the outer tab holds no TabControl, or nothing is selected in it,
                // ch stays spcChart1.
                ch = item.Content as ChartView;
                }
        return ch;
            }

        private void PrintGraph(object sender, RoutedEventArgs e)
            {
            ChartView chart = GetCurrentChart();
            // Skips printing when GetCurrentChart returned null, which happens when the selected
            // inner tab holds no ChartView.
            if (chart != null)
                {
                ChartPrint cp = new ChartPrint(chart);
                cp.DoPrintDialog();
                }

            }
        public void SaveAsFile(object sender, RoutedEventArgs e)
            {
            ChartView ch = GetCurrentChart();

            // The window's Name property is used as the default file name offered in the dialog.
            string pfilename = this.Name;
            SaveFileDialog saveFileDlg = new SaveFileDialog();

            // Set filter for file extension and default file name
            saveFileDlg.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*";
            saveFileDlg.FileName = pfilename;

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = saveFileDlg.ShowDialog();

            // ShowDialog returns a nullable bool, so comparing with true continues only on a
            // confirmed save; a cancelled dialog returns false or null and nothing is written.
            if (result == true)
                {
                pfilename = saveFileDlg.FileName;
                FileInfo finfo = new FileInfo(pfilename);
                String extension = finfo.Extension;
                // Upper-casing makes the checks below case-insensitive; for example, "run.png"
                // gives ".png", which becomes ".PNG" and selects IF_PNG.
                extension = extension.ToUpper();
                BufferedImage.ImageFormats imageType;
                // Both spellings of the JPEG and TIFF extensions are accepted. Any other
                // extension, or none at all, falls back to JPEG, while the file is still written
                // under the exact name that was chosen; for example, "out.xyz" gets JPEG data.
                if (extension == ".BMP")
                    imageType = BufferedImage.ImageFormats.IF_BMP;
                else if (extension == ".JPG" || extension == ".JPEG")
                    imageType = BufferedImage.ImageFormats.IF_JPEG;
                else if (extension == ".GIF")
                    imageType = BufferedImage.ImageFormats.IF_GIF;
                else if (extension == ".TIF" || extension == ".TIFF")
                    imageType = BufferedImage.ImageFormats.IF_TIFF;
				else if (extension == ".PNG")
                    imageType = BufferedImage.ImageFormats.IF_PNG;
                else if( extension == ".WMP")
					imageType = BufferedImage.ImageFormats.IF_WMP;
                else 
					imageType = BufferedImage.ImageFormats.IF_JPEG;

                // The image is rendered from the chart on the selected tab.
                BufferedImage buff = new BufferedImage(ch, imageType);
                // The image is written to the full path taken from the dialog.
                buff.SaveImage(pfilename);
                }

            }

        /// <summary>
        /// Both menu handlers forward their arguments unchanged, so a menu item and any other
        /// caller of PrintGraph or SaveAsFile follow the same path.
        /// </summary>
        private void PrintMenuItem(object sender, RoutedEventArgs e)
            {
            PrintGraph(sender, e);
              }
         private void SaveAsFileMenuItem(object sender, RoutedEventArgs e)
            {
            SaveAsFile(sender, e);
            }
        }
    
    /// <summary>
    /// Sets up a median-range variable control chart, time-stamped in 15-minute steps, with header
    /// text, fixed control limits and 200 simulated subgroups.
    /// </summary>
    public class MedianRangeChart
        {
  	    private SPCTimeVariableControlChart spcChart;
        /// <summary>
        /// This is shared state: SimulateData moves it forward after each record, so once the
        /// constructor returns it lies 200 × 15 = 3000 minutes past the moment it was created.
        /// </summary>
        private ChartCalendar startTime = new ChartCalendar();
        /*** This demo simulates 5 samples/subgroup taken every 15 minutes. ***/

        private int charttype = 2;
        private int numsamplespersubgroup = 5;
        private int numdatapointsinview = 17;
        private int timeincrementminutes = 15;
        /// <summary>
        /// The chart is fully configured and populated during construction; callers need no further
        /// call.
        /// </summary>
        public MedianRangeChart(SPCTimeVariableControlChart tvc)
            {
            spcChart = tvc;
            InitializeChart();
            }

        public void InitializeChart( )
            {
            // Called before any other setting, with the four fields above as its arguments.
            spcChart.InitSPCTimeVariableControlChart(charttype, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
            spcChart.ChartData.Title = "Variable Control Chart (Median Range)";
            spcChart.ChartData.PartNumber = "283501";
            spcChart.ChartData.ChartNumber = "17";
            spcChart.ChartData.PartName = "Transmission Casing Bolt";
            spcChart.ChartData.Operation = "Threading";
            spcChart.ChartData.SpecificationLimits = "";
            spcChart.ChartData.TheOperator = "R. Miller";
            spcChart.ChartData.Machine = "#11";
            spcChart.ChartData.Gage = "#8645";
            spcChart.ChartData.UnitOfMeasure = "0.0001 inch";
            spcChart.ChartData.ZeroEquals = "zero";
            // The date shown in the header is the local time at which the chart was built.
            spcChart.ChartData.DateString = System.DateTime.Now.ToString();
            spcChart.ChartData.NotesMessage = "Control limits prepared May 10";
            spcChart.ChartData.NotesHeader = "NOTES";
            spcChart.ChartTable.TableBackgroundMode = 1;
            spcChart.ChartTable.BackgroundColor1 = System.Windows.Media.Colors.LightGray;

            // A fixed 0 to 40 range for the secondary chart; AutoScaleSecondaryChartYRange is
            // called later in this method.
            spcChart.SecondaryChart.MinY = 0;
            spcChart.SecondaryChart.MaxY = 40;

            spcChart.EnableCategoryValues = true;
            spcChart.EnableCalculatedValues = true;
            spcChart.EnableTotalSamplesValues = true;
            spcChart.EnableNotes = true;
            spcChart.EnableTimeValues = true;
            spcChart.EnableScrollBar = true;

            spcChart.PrimaryChart.PlotMeasurementValues = true;
            spcChart.PrimaryChart.DisplayFrequencyHistogram = false;
            spcChart.SecondaryChart.DisplayFrequencyHistogram = false;
            // We can explicitly set the control limits if we know what they are. 
            // The control limits must be in the following order:
            // XBAR center line, LCL, UCL, RBAR center line, LCL, UCL.
            double[] controllimits = { 30.0d, 24.0d, 36.0d, 10.0d, 0.0d, 22.0d };
            // The six values pair by position with the labels below: an upper-chart center line of
            // 30 with limits 24 and 36, then a range center line of 10 with limits 0 and 22.
            spcChart.ChartData.SetControlLimitValues(controllimits);
            String[] controllabels = { "XBAR", "LCL", "UCL", "RBAR", "LCL", "UCL" };
            // The labels must stay in the same order as the values, because they are matched by
            // position.
            spcChart.ChartData.SetControlLimitStrings(controllabels);

            // Data is added before autoscaling so that both autoscale calls see the samples. The
            // rebuild comes last so the chart is drawn from everything set above.
            SimulateData();
            spcChart.AutoScalePrimaryChartYRange();
            spcChart.AutoScaleSecondaryChartYRange();

            spcChart.RebuildChartUsingCurrentData();
            }

        private void SimulateData()
            {
            // Adds 200 records; each gets a measurement set and a time stamp.
            for (int i = 0; i < 200; i++)
                {
                // Clone gives each record its own calendar object, separate from startTime, which
                // is advanced at the end of each pass.
                ChartCalendar time = (ChartCalendar)startTime.Clone();
                // The arguments 30.0 and 10.0 equal the XBAR center line (30) and the RBAR center
                // line (10) in the control limits above.
                DoubleArray data = spcChart.ChartData.SimulateMeasurementRecord(30.0, 10.0);
                spcChart.ChartData.AddNewSampleRecord(time, data);
                // Record 0 is stamped at the start time, record 1 at +15 minutes, and record 199
                // at +2985 minutes.
                startTime.Add(ChartCalendar.MINUTE, timeincrementminutes);
                }

            }
 
        

    
        }
    }
