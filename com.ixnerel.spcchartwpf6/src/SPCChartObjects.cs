using System;
using System.Windows;
using System.Windows.Media;
using ArrayList = System.Collections.ArrayList;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// The objects of one of the (up to three) charts of an SPC chart: its coordinate systems,
    /// axes, labels, titles, grids and backgrounds, the plots of the sampled and calculated values,
    /// the control limit and specification limit lines, the frequency histogram beside it, its data
    /// tooltip and its annotations. SPCChartBase builds the chart from these objects; this class
    /// holds them and their defaults.
    /// </summary>
    public class SPCChartObjects
    {
        /// <summary>
        /// Chart position of the primary chart.
        /// </summary>
        public const int PRIMARY_CHART = 0;

        /// <summary>
        /// ChartValueSource value that plots the calculated values (means, ranges ...) of the
        /// chart data; any other value plots the sampled values.
        /// </summary>
        public const int CALCULATED_VALUE = 1;

        // Indexes in ControlLimitData of the standard lines: the centre line is item 0, the lower
        // control limit item 1 and the upper control limit item 2 (rows 0 to 2 of every rule set).
        internal const int lcl = 1;
        internal const int ucl = 2;

        // The records of the standard lines of all charts are kept in chartData.controlLimitValues,
        // this many per chart, in chart order.
        const int numStandardLimits = 3;

        // Limit types of the standard lines. The limit calculation (SPCChartBase.AssignLimitValue)
        // gives the 1, 2 and 3 sigma limits to the types LOWER/UPPER_CONTROL1 to 3, and the
        // standard control limits lie SPCChartBase.defaultControlLimitSigma (3) sigma from the
        // centre line.
        static readonly int[] standardLimitTypes =
        {
            (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_TARGET,
            (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL3,
            (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL3
        };

        static ChartFont annotationFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 10, FontStyles.Normal);
        static ChartFont axisTitleFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 12, FontStyles.Normal, FontWeights.Bold);
        static ChartFont controlLimitLabelFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 10, FontStyles.Normal, FontWeights.Bold);
        internal static ChartFont axisLabelFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 10, FontStyles.Normal);

        // The SPC chart this chart belongs to.
        SPCChartBase parentChart;

        internal int chartPosition;

        // Coordinate systems. pPhysTransform1 is the one in use: the event coordinates for time
        // and event charts, the cartesian coordinates for batch charts.
        internal PhysicalCoordinates pPhysTransform1;
        internal CartesianCoordinates pCartesianTransform1;
        internal EventCoordinates pEventTransform1;

        // xAxis and xAxisLab are the x axis and labels in use; SPCChartBase points them at the
        // event axis and its labels.
        internal LinearAxis xAxis;
        internal EventAxis xEventAxis;
        internal LinearAxis yAxis1;
        internal LinearAxis yAxis2;
        internal AxisLabels xAxisLab;
        internal EventAxisLabels xEventAxisLab;
        internal NumericAxisLabels yAxisLab;
        internal AxisTitle xAxisTitle;
        internal AxisTitle yAxisTitle;
        internal Grid xGrid;
        internal Grid yGrid;
        internal Background graphBackground;
        internal Background plotBackground;
        internal ChartTitle mainTitle;
        internal ChartTitle subHead;
        internal ChartTitle footer;

        // The plotted values: the chart value (and, for charts that plot two series such as the
        // CUSUM chart, the value after it), the sampled measurements and the grand mean.
        internal SPCControlPlotObjectData processVariableData;
        internal SPCControlPlotObjectData processVariableData2;
        internal SPCControlPlotObjectData grandMeanData;
        internal ArrayList sampledDataData = new ArrayList();

        // The control limit and specification limit lines, SPCControlPlotObjectData items.
        internal ArrayList controlLimitData = new ArrayList();

        // SPCAnnotation objects of this chart.
        internal ArrayList annotationArray = new ArrayList();
        internal double annotationNudge = 8.0;

        // Datasets the y range is autoscaled over; SPCChartBase fills it on each rebuild.
        internal ArrayList autoScaleArrayList = new ArrayList();

        internal FrequencyHistogramChart frequencyHistogramChart;
        // Left edge of the histogram, and its gap to the left edge of the chart, in normalized
        // view coordinates.
        internal double histogramStartPos = 0.01;
        internal double histogramOffset = 0.1;

        internal SPCDataToolTip datatooltip;
        internal NumericLabel textTemplate;
        NumericLabel xValueTemplate;
        internal TimeLabel xTimeValueTemplate;

        internal double minY = 0.0;
        internal double maxY = 100.0;
        internal bool displayChart = true;
        internal bool displayFrequencyHistogram;
        internal bool plotMeasurementValues;
        internal bool plotGrandMean = false;
        internal bool enableProcessVariableData2;
        internal int chartValueSource = CALCULATED_VALUE;
        internal int chartValueIndex;
        internal int batchStartValue;
        internal int batchStopValue;
        internal int batchIncrement = 1;

        // Symbol of the points that are out of limits when symbol emphasis is on.
        internal int outOfLimitSymbolNumber = SPCControlLimitRecord.defaultOutOfLimitSymbolNumber;
        internal double outOfLimitSymbolSize = SPCControlLimitRecord.defaultOutOfLimitSymbolSize;

        // Limit mode given to every control limit line (SPCControlPlotObjectData.LimitMode).
        int controlLineMode = QCSPCConstants.CONST1_CONTROLLIMIT;
        bool controlLimitLineFillMode;
        Color defaultGraphBackgroundColor = Color.FromRgb(240, 240, 240);
        Color defaultPlotBackgroundColor = Colors.White;

        /// <summary>
        /// Creates the objects of the chart at the given position (0 primary, 1 secondary, 2 third)
        /// of the SPC chart.
        /// </summary>
        public SPCChartObjects(SPCChartBase spcchart, int position)
        {
            parentChart = spcchart;
            chartPosition = position;
            // Only the three-way chart type shows the third chart; it turns it on itself.
            displayChart = position < 2;

            pEventTransform1 = new EventCoordinates();
            pCartesianTransform1 = new CartesianCoordinates();
            pPhysTransform1 = pEventTransform1;

            xEventAxis = new EventAxis(pEventTransform1, ChartObj.X);
            xAxis = xEventAxis;
            yAxis1 = new LinearAxis();
            yAxis2 = new LinearAxis();
            xEventAxisLab = new EventAxisLabels(xEventAxis);
            xAxisLab = xEventAxisLab;
            yAxisLab = new NumericAxisLabels();
            xAxisTitle = new AxisTitle();
            yAxisTitle = new AxisTitle();
            xGrid = new Grid();
            yGrid = new Grid();

            graphBackground = new Background(pEventTransform1, 0,
                new ChartAttribute(defaultGraphBackgroundColor, 1, DashStyles.Solid, defaultGraphBackgroundColor));
            plotBackground = new Background(pEventTransform1, 1,
                new ChartAttribute(defaultPlotBackgroundColor, 1, DashStyles.Solid, defaultPlotBackgroundColor));

            // Titles stay hidden until the application gives them a text and enables them.
            mainTitle = new ChartTitle();
            mainTitle.TextFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 14, FontStyles.Normal, FontWeights.Bold);
            mainTitle.ChartObjEnable = 0;
            subHead = new ChartTitle();
            subHead.TextFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 12, FontStyles.Normal);
            subHead.ChartObjEnable = 0;
            footer = new ChartTitle();
            footer.TextFont = new ChartFont(SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont), 10, FontStyles.Normal);
            footer.ChartObjEnable = 0;

            // Limit type 11 is the style of a measured data series.
            processVariableData = new SPCControlPlotObjectData(11);
            processVariableData2 = new SPCControlPlotObjectData(11);
            // The grand mean line has its own limit record, outside the chart data, to hold its
            // value.
            grandMeanData = new SPCControlPlotObjectData(this, new SPCControlLimitRecord(SPCControlLimitRecord.SPC_NOTA_LIMIT, 0.0),
                (int)SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_TARGET, 0.0);

            frequencyHistogramChart = new FrequencyHistogramChart();
            datatooltip = new SPCDataToolTip();
            textTemplate = new NumericLabel();
            xValueTemplate = new NumericLabel();
            xTimeValueTemplate = new TimeLabel();

            InitSPCChartObjects();
        }

        /// <summary>
        /// Prepares the objects for the current chart data of the SPC chart: applies the static
        /// fonts, empties the sampled value plots, annotations and autoscale list, and makes one
        /// control limit line for each limit record of this chart in the chart data. Settings such
        /// as DisplayChart, ChartValueSource and ChartValueIndex are kept, since the chart types
        /// set them before the chart data is created.
        /// </summary>
        public void InitSPCChartObjects()
        {
            xAxisTitle.TextFont = axisTitleFont;
            yAxisTitle.TextFont = axisTitleFont;
            xEventAxisLab.TextFont = axisLabelFont;
            yAxisLab.TextFont = axisLabelFont;

            sampledDataData.Clear();
            annotationArray.Clear();
            autoScaleArrayList.Clear();
            controlLimitData.Clear();

            SPCControlChartData chartdata = parentChart.chartData;
            datatooltip.ChartData = chartdata;
            if (chartdata != null)
            {
                // A chart type with fewer charts has no records for the charts it does not use.
                int first = chartPosition * numStandardLimits;
                for (int k = 0; (k < numStandardLimits) && (first + k < chartdata.controlLimitValues.Count); k++)
                {
                    SPCControlLimitRecord record = (SPCControlLimitRecord)chartdata.controlLimitValues[first + k];
                    AddControlLimitItem(record, standardLimitTypes[k]);
                }
            }
        }

        /// <summary>
        /// Wraps a limit record in a new control limit line of the given limit type, links the
        /// record to this chart and appends the line to ControlLimitData.
        /// </summary>
        SPCControlPlotObjectData AddControlLimitItem(SPCControlLimitRecord record, int limittype)
        {
            SPCControlPlotObjectData item = new SPCControlPlotObjectData(this, record, limittype, Math.Abs(record.limitSigmaNum));
            item.labelFont = controlLimitLabelFont;
            item.limitMode = controlLineMode;
            record.spcChartObject = this;
            record.spcPlotObjectData = item;
            controlLimitData.Add(item);
            // The line plot is made from plotLineAttrib later, by SPCChartBase.MakeControlLinePlot.
            if (controlLimitLineFillMode)
            {
                SetControlLimitFill(item.plotLineAttrib, true);
            }
            return item;
        }

        /// <summary>
        /// Appends a limit record to the chart data, so that its alarm index is valid, and gives it
        /// one history value for every record already added, so that its line spans the data.
        /// </summary>
        void AddRecordToChartData(SPCControlChartData chartdata, SPCControlLimitRecord record)
        {
            record.spcDataVar = chartdata;
            record.spcControlLimitIndex = chartdata.controlLimitValues.Add(record);
            for (int j = 0; j < chartdata.CurrentNumberRecords; j++)
            {
                record.AddControlLimitHistoryValue(record.ControlLimitValue);
            }
        }

        /// <summary>
        /// Sets a line attribute to fill the area between a control limit line and the centre
        /// line, in a translucent tint of the line colour, or turns that fill off.
        /// </summary>
        static void SetControlLimitFill(ChartAttribute attrib, bool fill)
        {
            attrib.FillFlag = fill;
            if (fill)
            {
                attrib.FillColor = ChartSupport.FromArgb(64, attrib.PrimaryColor);
            }
        }

        /// <summary>
        /// Limit type of a line that lies the given signed number of sigma from the centre line:
        /// the 1, 2 and 3 sigma lower and upper control limits, and the target at 0.
        /// </summary>
        static int GetLimitTypeForSigma(int signedsigma)
        {
            SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_TARGET;
            switch (signedsigma)
            {
                case -3:
                    limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL3;
                    break;
                case -2:
                    limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL2;
                    break;
                case -1:
                    limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_LOWER_CONTROL1;
                    break;
                case 1:
                    limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL1;
                    break;
                case 2:
                    limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL2;
                    break;
                case 3:
                    limittype = SPCChartLibrary.SPC_CONTROL_LIMIT_TYPE.CONTROL_LIMIT_TYPE_UPPER_CONTROL3;
                    break;
            }
            return (int)limittype;
        }

        /// <summary>
        /// Returns the control limit line at the given index of ControlLimitData, or null when
        /// there is no line at that index.
        /// </summary>
        public SPCControlPlotObjectData GetControlLimitData(int index)
        {
            SPCControlPlotObjectData item = null;
            if ((index >= 0) && (index < controlLimitData.Count))
            {
                item = (SPCControlPlotObjectData)controlLimitData[index];
            }
            return item;
        }

        /// <summary>
        /// Returns the plot of the sampled values of the given sample category.
        /// </summary>
        public SPCControlPlotObjectData GetSampledDataData(int i)
        {
            return (SPCControlPlotObjectData)sampledDataData[i];
        }

        /// <summary>
        /// Shows or hides a control limit line and its label.
        /// </summary>
        public void EnableControlLimitItem(int index, bool enable)
        {
            GetControlLimitData(index).Enable = enable;
        }

        /// <summary>
        /// Adds a specification limit line at a fixed value: limit type 9 is the lower and 10 the
        /// upper specification limit. The line is labelled with text and drawn with attrib. It
        /// raises no alarm: only the control limits do.
        /// </summary>
        public void AddSpecLimit(int speclimittype, double value, string text, ChartAttribute attrib)
        {
            SPCControlChartData chartdata = parentChart.chartData;
            SPCControlLimitRecord record = new SPCControlLimitRecord(SPCControlLimitRecord.SPC_NOTA_LIMIT, value);
            record.ControlLimitText = text;
            AddRecordToChartData(chartdata, record);

            SPCControlPlotObjectData item = AddControlLimitItem(record, speclimittype);
            item.plotLineAttrib = attrib;
            if (controlLimitLineFillMode)
            {
                SetControlLimitFill(item.plotLineAttrib, true);
            }
            parentChart.MakeControlLinePlot(pPhysTransform1, item);
        }

        /// <summary>
        /// Returns one flag per rule of the named rule set (SPCControlLimitRecord.BASIC_RULES to
        /// WESTGARD_RULES), each set to initialvalue, for UseNamedRuleSet.
        /// </summary>
        public BoolArray GetInitializedRuleBoolArray(int ruleset, bool initialvalue)
        {
            int numrules = SPCControlLimitRecord.GetControlRuleArray(ruleset).GetLength(0);
            BoolArray rules = new BoolArray();
            for (int i = 0; i < numrules; i++)
            {
                rules.Add(initialvalue);
            }
            return rules;
        }

        /// <summary>
        /// Applies the rules of a named rule set whose flag is set. Rules 0 to 2 (centre line,
        /// lower and upper limit) are the standard lines of the chart: their flag turns their
        /// alarms on or off. Every other flagged rule gets its own limit record and line, at its
        /// number of sigma from the centre line; until the limits are calculated, sigma is taken
        /// from the current centre line and upper control limit, which lie
        /// SPCChartBase.defaultControlLimitSigma sigma apart. The lines of rules on the centre line
        /// itself (points on one side, trends) are hidden, since they would lie on the centre line.
        /// </summary>
        public void UseNamedRuleSet(int ruleset, BoolArray ruleSets)
        {
            SPCControlChartData chartdata = parentChart.chartData;
            int numrules = Math.Min(SPCControlLimitRecord.GetControlRuleArray(ruleset).GetLength(0), ruleSets.Length);

            SPCControlLimitRecord centerrecord = GetControlLimitData(0).ControlLimitRecord;
            SPCControlLimitRecord upperrecord = GetControlLimitData(ucl).ControlLimitRecord;
            double center = centerrecord.ControlLimitValue;
            double sigma = (upperrecord.ControlLimitValue - center) / parentChart.defaultControlLimitSigma;

            for (int k = 0; k < Math.Min(numStandardLimits, numrules); k++)
            {
                GetControlLimitData(k).ControlLimitRecord.AlarmEnable = ruleSets[k];
            }

            for (int k = numStandardLimits; k < numrules; k++)
            {
                if (ruleSets[k])
                {
                    // The rule tests the same calculated values as the centre line of this chart.
                    SPCControlLimitRecord record = new SPCControlLimitRecord(chartdata, centerrecord.calculatedValueSrc,
                        SPCControlLimitRecord.SPC_NOTA_LIMIT, center, "", "");
                    record.SetControlRule(ruleset, k, true, chartPosition);
                    record.centerlineValue = center;
                    record.limitSigma2 = sigma;
                    record.ControlLimitValue = center + record.limitSigmaNum * sigma;
                    AddRecordToChartData(chartdata, record);

                    SPCControlPlotObjectData item = AddControlLimitItem(record, GetLimitTypeForSigma((int)record.limitSigmaNum));
                    parentChart.MakeControlLinePlot(pPhysTransform1, item);
                    if ((int)record.limitSigmaNum == 0)
                    {
                        item.Enable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the Western Electric runtime rules to the chart: besides the standard 3 sigma
        /// limits, 2 of 3 points beyond 2 sigma and 4 of 5 points beyond 1 sigma, on either side.
        /// Their four lines become items 3 to 6 of ControlLimitData.
        /// </summary>
        public void UseWERuntimeRules()
        {
            BoolArray rules = GetInitializedRuleBoolArray(SPCControlLimitRecord.WECO_RULES, false);
            // Rows SPC_WE_0 to SPC_WE_6 of the rule set: centre line, 3 sigma limits, 2 of 3 and
            // 4 of 5 rules.
            for (int k = SPCControlLimitRecord.SPC_WE_0; k <= SPCControlLimitRecord.SPC_WE_6; k++)
            {
                rules[k] = true;
            }
            UseNamedRuleSet(SPCControlLimitRecord.WECO_RULES, rules);
        }

        // ACCESSORS

        public int ChartPosition
        {
            get { return chartPosition; }
            set { chartPosition = value; }
        }

        public PhysicalCoordinates PPhysTransform1
        {
            get { return pPhysTransform1; }
            set { pPhysTransform1 = value; }
        }

        public EventCoordinates PEventTransform1
        {
            get { return pEventTransform1; }
            set { pEventTransform1 = value; }
        }

        public LinearAxis XAxis
        {
            get { return xAxis; }
            set { xAxis = value; }
        }

        public LinearAxis YAxis1
        {
            get { return yAxis1; }
            set { yAxis1 = value; }
        }

        public LinearAxis YAxis2
        {
            get { return yAxis2; }
            set { yAxis2 = value; }
        }

        public AxisLabels XAxisLab
        {
            get { return xAxisLab; }
            set { xAxisLab = value; }
        }

        public NumericAxisLabels YAxisLab
        {
            get { return yAxisLab; }
            set { yAxisLab = value; }
        }

        public AxisTitle YAxisTitle
        {
            get { return yAxisTitle; }
            set { yAxisTitle = value; }
        }

        public Background GraphBackground
        {
            get { return graphBackground; }
            set { graphBackground = value; }
        }

        public Background PlotBackground
        {
            get { return plotBackground; }
            set { plotBackground = value; }
        }

        public ChartTitle MainTitle
        {
            get { return mainTitle; }
            set { mainTitle = value; }
        }

        public ChartTitle SubHead
        {
            get { return subHead; }
            set { subHead = value; }
        }

        public SPCControlPlotObjectData ProcessVariableData
        {
            get { return processVariableData; }
            set { processVariableData = value; }
        }

        public SPCControlPlotObjectData ProcessVariableData2
        {
            get { return processVariableData2; }
            set { processVariableData2 = value; }
        }

        public ArrayList SampledDataData
        {
            get { return sampledDataData; }
            set { sampledDataData = value; }
        }

        public ArrayList ControlLimitData
        {
            get { return controlLimitData; }
            set { controlLimitData = value; }
        }

        public FrequencyHistogramChart FrequencyHistogramChart
        {
            get { return frequencyHistogramChart; }
            set { frequencyHistogramChart = value; }
        }

        public SPCDataToolTip Datatooltip
        {
            get { return datatooltip; }
            set { datatooltip = value; }
        }

        /// <summary>
        /// Template of the x value in the data tooltip of a chart with a numeric x axis.
        /// </summary>
        public NumericLabel XValueTemplate
        {
            get { return xValueTemplate; }
            set { xValueTemplate = value; }
        }

        /// <summary>
        /// Template of the y value in the data tooltip.
        /// </summary>
        public NumericLabel YValueTemplate
        {
            get { return datatooltip.YValueTemplate; }
            set { datatooltip.YValueTemplate = value; }
        }

        public double MinY
        {
            get { return minY; }
            set { minY = value; }
        }

        public double MaxY
        {
            get { return maxY; }
            set { maxY = value; }
        }

        public bool DisplayChart
        {
            get { return displayChart; }
            set { displayChart = value; }
        }

        public bool DisplayFrequencyHistogram
        {
            get { return displayFrequencyHistogram; }
            set { displayFrequencyHistogram = value; }
        }

        public bool PlotMeasurementValues
        {
            get { return plotMeasurementValues; }
            set { plotMeasurementValues = value; }
        }

        public int ChartValueSource
        {
            get { return chartValueSource; }
            set { chartValueSource = value; }
        }

        public int ChartValueIndex
        {
            get { return chartValueIndex; }
            set { chartValueIndex = value; }
        }

        /// <summary>
        /// Limit mode (SPCControlPlotObjectData.LimitMode) of every control limit line of the
        /// chart, including those added later.
        /// </summary>
        public int ControlLineMode
        {
            get { return controlLineMode; }
            set
            {
                controlLineMode = value;
                for (int i = 0; i < controlLimitData.Count; i++)
                {
                    GetControlLimitData(i).limitMode = controlLineMode;
                }
            }
        }

        /// <summary>
        /// When true, the area between each control limit line and the centre line is filled, for
        /// the lines there are and those added later.
        /// </summary>
        public bool ControlLimitLineFillMode
        {
            get { return controlLimitLineFillMode; }
            set
            {
                controlLimitLineFillMode = value;
                // The plots already made hold their own attributes, which UpdateControlLine reads.
                for (int i = 0; i < controlLimitData.Count; i++)
                {
                    SPCControlPlotObjectData item = GetControlLimitData(i);
                    SetControlLimitFill(item.plotLineAttrib, controlLimitLineFillMode);
                    SetControlLimitFill(item.spcPlotObj.ChartObjAttributes, controlLimitLineFillMode);
                }
            }
        }

        public Color DefaultGraphBackgroundColor
        {
            get { return defaultGraphBackgroundColor; }
            set { defaultGraphBackgroundColor = value; }
        }

        public Color DefaultPlotBackgroundColor
        {
            get { return defaultPlotBackgroundColor; }
            set { defaultPlotBackgroundColor = value; }
        }

        /// <summary>
        /// Font of the annotations added to the charts.
        /// </summary>
        public static ChartFont AnnotationFont
        {
            get { return annotationFont; }
            set { annotationFont = value; }
        }

        /// <summary>
        /// Font of the axis titles; set it before the chart is initialized.
        /// </summary>
        public static ChartFont AxisTitleFont
        {
            get { return axisTitleFont; }
            set { axisTitleFont = value; }
        }

        /// <summary>
        /// Font of the control limit labels; set it before the chart is initialized.
        /// </summary>
        public static ChartFont ControlLimitLabelFont
        {
            get { return controlLimitLabelFont; }
            set { controlLimitLabelFont = value; }
        }
    }
}
