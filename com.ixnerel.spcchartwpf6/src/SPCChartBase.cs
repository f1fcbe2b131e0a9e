using System;
using com.ixnerel.chart2dwpf6;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using Window = System.Windows.Window;
namespace com.ixnerel.spcchartwpf6;

/*  base class for most SPC charts that uses the two chart interface. XBarRS, pChart, etc.
    Creates the graphical user interface for most charts,
    manages the event listeners in-chart,
    initializes the chart display, and
    displays then input data in text format
    Also handles the refresh functions */

public partial class SPCChartBase : ChartView
{
    /// <summary>
    /// Shared data for every chart; InitSPCChartBase sets it, and InitOptionalChartObjects and
    /// MakeControlLinePlot need it set first.
    /// </summary>
    internal SPCControlChartData chartData;
    /// <summary>
    /// Primary chart data
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:primaryChart"]/*' />
    internal SPCChartObjects primaryChart;
    /// <summary>
    /// Secondary chart data
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:secondaryChart"]/*' />
    internal SPCChartObjects secondaryChart;
    /// <summary>
    /// Tertiary chart data
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:thirdChart"]/*' />
    internal SPCChartObjects thirdChart;

    /// <summary>
    /// The chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:chartTable"]/*' />
    internal SPCGeneralizedTableDisplay chartTable = new SPCGeneralizedTableDisplay();
    public bool SaveEnableAlarmStatusValues { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableInputStringsDisplay { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableCategoryValues { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableTotalSamplesValues { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableTimeValues { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableCalculatedValues { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableProcessCapabilityValues { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableNotes { get; set; } = defaultTableSaveStateStatusValue;
    public bool SaveEnableEntireTable { get; set; } = true;
    public bool SaveEnablePrimaryChart { get; set; } = true;
    public bool SaveEnableSecondaryChart { get; set; } = true;
    public bool SaveEnableThirdChart { get; set; } = true;
    /// <summary>
    /// Registers this assembly's first module only when trialVersion is set; it returns true either
    /// way.
    /// </summary>
    private static bool InitDLLList()
    {
        if (trialVersion)
        {
            AddDLL(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }

        return true;
    }

    /* The graph consists of an x-y axis. The x-axis is located
     along the bottom and the y-axis is along the left hand side. The
     ends of the Y axis are represented by the double
     values shown in the members of the physical transform. */
    /// <summary>
    /// Horizontal graph start
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:graphStartPosX"]/*' />
    internal double graphStartPosX = 0.12;
    /// <summary>
    /// Horizontal graph stop position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:graphStopPosX"]/*' />
    internal double graphStopPosX = 0.90;
    internal double graphStartPosY1 = .465;
    internal double graphStopPosY1 = 0.7;
    internal double graphStartPosY2 = 0.75;
    internal double graphStopPosY2 = 0.95;
    internal double graphStartPosY3 = 0.75;
    internal double graphStopPosY3 = 0.95;
    internal double graphTopTableOffset = 0.05;
    /// <summary>
    /// Vertical graph bottom
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:graphBottomPos"]/*' />
    internal double graphBottomPos = .9;
    internal double interGraphMargin = 0.075;
    /// <summary>
    /// Adjusted graph bottom position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:adjGraphBottomPos"]/*' />
    internal double adjGraphBottomPos = 0.875;
    /// <summary>
    /// Scroll bar graph bottom position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:scrollBarGraphBottomPos"]/*' />
    internal double scrollBarGraphBottomPos = 0.900;
    /// <summary>
    /// Zoom graph bottom position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:zoomGraphBottomPos"]/*' />
    internal double zoomGraphBottomPos = 0.845;
    /// <summary>
    /// The pre-zoom graph bottom position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:preZoomGraphBottomPos"]/*' />
    internal double preZoomGraphBottomPos = .955;
    /// <summary>
    /// The zoom bottom position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:zoomBottomPos"]/*' />
    internal double zoomBottomPos = .955;
    /// <summary>
    /// The zoom top position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:zoomTopPos"]/*' />
    internal double zoomTopPos = .91;
    internal double tableStartPosY;
    internal double scrollBarBottomPosition = 0.995;
    internal int scrollBarPixelHeight = 15;
    /// <summary>
    /// The horizontal scroll bar along the bottom of the chart; PositionScrollBar places it on the
    /// view's drawing surface.
    /// </summary>
    internal System.Windows.Controls.Primitives.ScrollBar hScrollBar1 =
        new System.Windows.Controls.Primitives.ScrollBar { Orientation = Orientation.Horizontal };
    internal bool enableHScrollBar1;
    internal double bottomLabelMargin;

    internal bool enableDataToolTip = true;
    internal bool enableNotesToolTip = true;
    internal bool enableAlarmStatusToolTip = true;
    /// <summary>
    /// Enable display of the input source data strings in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableInputStringsDisplay"]/*' />
    internal bool enableInputStringsDisplay = true;
    /// <summary>
    /// Enable display of the chart categories in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableCategoryValues"]/*' />
    internal bool enableCategoryValues = true;
    /// <summary>
    /// Display the total samples for the current batch in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableTotalSamplesValues"]/*' />
    internal bool enableTotalSamplesValues = true;
    /// <summary>
    /// Enable the display of the calendar and clock times in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableTimeValues"]/*' />
    internal bool enableTimeValues = true;
    /// <summary>
    /// Enable the display of the calculated process variables in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableCalculatedValues"]/*' />
    internal bool enableCalculatedValues = true;
    /// <summary>
    /// flags to select table display items
    /// Enable the display of the process capability values in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableProcessCapabilityValues"]/*' />
    internal bool enableProcessCapabilityValues = true;
    /// <summary>
    /// Enable the display of notes in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableNotes"]/*' />
    internal bool enableNotes = true;
    /// <summary>
    /// Enable the display of the alarm conditions in the chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableAlarmStatusValues"]/*' />
    internal bool enableAlarmStatusValues = true;

    internal int headerStringsLevel = 2; // 0-no replacement, 1 - name>value, 2 - name>value(alarm status)
    internal int spcChartType = 1;               // SPC chart type
    internal ControlChartParameters chartParameters;
    /// <summary>
    /// The spc chart initialized
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:chartInitialized"]/*' />
    internal bool chartInitialized;
    internal bool FirstUpdate { get; set; } = true;
    internal Size defaultControlButtonSize = new Size(12, 12);
    /// <summary>
    /// The toggle button color
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:buttonColor"]/*' />
    internal Color buttonColor = defaultButtonColor;
    /// <summary>
    /// The toggle selected button color
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:buttonSelectedColor"]/*' />
    internal Color buttonSelectedColor = Colors.AliceBlue;
    /// <summary>
    /// The adjusted enable scroll bar flag
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:adjEnableScrollBar"]/*' />
    internal bool adjEnableScrollBar;
    /// <summary>
    /// The enable ScrollBar
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableScrollBar"]/*' />
    internal bool enableScrollBar;
    private DispatcherTimer timer1 = new DispatcherTimer();
    internal double lastScrollbarValue = -1;
    /// <summary>
    /// The scrollbar position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:scrollbarPos"]/*' />
    internal int scrollbarPos;
    /// <summary>
    /// The scrollbar move flag
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:scrollbarMoveFlag"]/*' />
    internal bool scrollbarMoveFlag;
    /// <summary>
    /// Rescale the chart to zero (start) or the highest scroll bar position (end) when the rebuild method is called
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:rescaleOnUpdatePosition"]/*' />
    internal int rescaleOnUpdatePosition = 1;
    internal int maxTableWidth = 20;
    internal double defaultControlLimitSigma = 3.0;
    internal int tableAlarmEmphasisMode;
    internal int chartAlarmEmphasisMode;
    internal int oldBGMode;
    internal Color oldBgColor1 = Colors.White;
    internal Color oldBgColor2 = Colors.White;
    public const int ALARM_NO_HIGHLIGHT_SYMBOL = 0;
    public const int ALARM_HIGHLIGHT_SYMBOL = 1;
    public const int ALARM_HIGHLIGHT_NONE = 0;
    public const int ALARM_HIGHLIGHT_TEXT = 1;
    public const int ALARM_HIGHLIGHT_OUTLINE = 3;
    public const int ALARM_HIGHLIGHT_BAR = 2;
    internal int xScaleMode = 5;
    internal int xAxisStringLabelMode;
    internal int xAxisLabelRotation;
    /// <summary>
    /// The horizontal scroll bar maximum value adjustment
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:hScrollBarMaxValueAdjust"]/*' />
    internal int hScrollBarMaxValueAdjust;
    internal ChartObj.TICK_RULE xAxisTickMode = ChartObj.TICK_RULE.OUTSIDE;
    internal string xAxisCustomDateTimeFormatString = "";
    internal int xAxisOverlapLabelMode = 1;
    internal double columnEndXPos = 1.0;
    internal double columnEndYPos = 1.0;
    internal bool enableColumnAlarmToolTip = true;

    internal bool enableChartToggles = true;
    internal bool enableZoomToggles = true;
    internal bool enableDisplayOptionToggles = true;
    /// <summary>
    /// The horizontal scroll bar disabled flag
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:hScrollbarDisabled"]/*' />
    internal bool hScrollbarDisabled;

    ToggleTextButton enableInputStringsToggle = new ToggleTextButton();
    ToggleTextButton enableTimeValuesToggle = new ToggleTextButton();
    ToggleTextButton enableCategoryValuesToggle = new ToggleTextButton();
    ToggleTextButton enableCalculatedValuesToggle = new ToggleTextButton();
    ToggleTextButton enableProcessCapabilityToggle = new ToggleTextButton();
    ToggleTextButton enableTotalSamplesValuesToggle = new ToggleTextButton();
    ToggleTextButton enableAlarmsValuesToggle = new ToggleTextButton();
    /// <summary>
    /// Indexed by the *_OPTION constants 0 to 12, so its length must stay one more than the largest
    /// option constant.
    /// </summary>
    ChartLabel[] tableTemplates = new ChartLabel[13];
    ToggleTextButton enableNotesToggle = new ToggleTextButton();
    ToggleTextButton enableEntireTableToggle = new ToggleTextButton();
    /// <summary>
    /// The number of SPC charts
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:spcChartNumberOfCharts"]/*' />
    internal int spcChartNumberOfCharts = 2;
    ToggleTextButton enablePrimaryChartToggle = new ToggleTextButton();
    ToggleTextButton enableSecondaryChartToggle = new ToggleTextButton();
    ToggleTextButton enableThirdChartToggle = new ToggleTextButton();
    ToggleTextButton enableZoomToggle = new ToggleTextButton();
    internal double columnStartXPos;
    internal double columnStartYPos;
    internal Brush buttonBorderStyle =
        new SolidColorBrush(System.Windows.Media.Colors.Black);
    internal Thickness buttonBorderThickness = new Thickness(1, 1, 1, 1);
    internal Thickness buttonBorderPadding = new Thickness(1, 1, 1, 1);
    internal bool gridsOnTop;

    internal bool enableTableRowToggles;

    internal IntArray displayOptionState = new IntArray();
    ChartLabel defaultToggleTemplate;
    bool toggleRedrawFlag;
    private double chartHeightNorm = 0.2;
    /// <summary>
    /// Enable display of the entire chart table
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableEntireTable"]/*' />
    internal bool enableEntireTable = true;
    public const int INPUT_STRINGS_OPTION = 0;
    public const int TIME_VALUES_OPTION = 1;
    public const int CATEGORY_VALUES_OPTION = 2;
    public const int CALCULATED_VALUES_OPTION = 3;
    public const int PROCESS_CAPABILITY_VALUES_OPTION = 4;
    public const int TOTAL_SAMPLES_VALUES_OPTION = 5;
    public const int ALARM_STATUS_VALUES_OPTION = 6;
    public const int NOTES_OPTION = 7;
    public const int ENTIRE_TABLE_OPTION = 8;
    public const int PRIMARY_CHART_OPTION = 9;
    /// <summary>
    /// The secondary chart option
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:SECONDARY_CHART_OPTION"]/*' />
    public const int SECONDARY_CHART_OPTION = 10;
    /// <summary>
    /// The third chart option
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:THIRD_CHART_OPTION"]/*' />
    public const int THIRD_CHART_OPTION = 11;
    /// <summary>
    /// The zoom option
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:ZOOM_OPTION"]/*' />
    public const int ZOOM_OPTION = 12;
    // Table row ids of the zoom controller. They equal the *_OPTION ids, because
    // ProcessToggleButton passes its option id to UpdateZoomPreParameter.
    public const int INPUTSTRINGS_ID = INPUT_STRINGS_OPTION;
    public const int TIME_DATE_ID = TIME_VALUES_OPTION;
    public const int CATEGORY_ID = CATEGORY_VALUES_OPTION;
    public const int CALCULATED_VALUES_ID = CALCULATED_VALUES_OPTION;
    public const int PROCESS_CAP_ID = PROCESS_CAPABILITY_VALUES_OPTION;
    public const int TOTAL_SAMPLES_ID = TOTAL_SAMPLES_VALUES_OPTION;
    public const int ALARM_STATUS_ID = ALARM_STATUS_VALUES_OPTION;
    public const int NOTES_COMMENTS_ID = NOTES_OPTION;
    public const int ENTIRE_TABLE_ID = ENTIRE_TABLE_OPTION;
    // Indexes into the control limit list, in the order SetControlLimitValues takes them:
    // center line, lower limit, upper limit.
    public const int SPC_CENTERLINE = 0;
    public const int SPC_LOWER_CONTROL_LIMIT = 1;
    public const int SPC_UPPER_CONTROL_LIMIT = 2;
    // Values of xAxisStringLabelMode: 3 labels the x axis with the batch (lot) numbers, as the
    // batch chart constructors set it, 1 with the sample times.
    public const int SPCXAXIS_LABEL_BATCH = 3;
    public const int SPCXAXIS_LABEL_TIME = 1;
    // The x axis tick rule of the event charts: one tick per event division.
    public const int AXIS_TICK_MODE_SPC_AUTO = (int)ChartObj.TICK_RULE.EVENT_DIVISIONS;
    // xScaleMode 0 scales the x axis by sample number, as IsXLinearAxisStringMode and
    // InitializeDataToolTips expect.
    public const int xAXISSCALING_SAMPLE_VALUE = 0;
    internal bool controlsInitialized;
    internal bool eventHandlerInitFlag;
    /// <summary>
    /// The chart counter
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:chartCntr"]/*' />
    internal int chartCntr;

    double currentChartPosition;
    /// <summary>
    /// The enable zoom
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:enableZoom"]/*' />
    internal bool enableZoom;
    internal bool scaleAdjustForLimitLineThickness = true;
    internal double scaleAdjustLimitValue = 0.01;
    /// <summary>
    /// The zoom controller
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:zoomController"]/*' />
    internal SPCChartZoom zoomController;
    /// <summary>
    /// The previous scroll bar position
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:previousScrollbarPosition"]/*' />
    internal int previousScrollbarPosition;
    internal int secondLineAppendMode = 1;
    /// <summary>
    /// Set during the nested rebuild, so that the rebuild recursion stops one level deep
    /// </summary>
    /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="F:breakUpdateRecursion"]/*' />
    internal bool breakUpdateRecursion;

    /// <summary>
    /// Each chart is set only when it exists, so a chart layout with fewer charts ignores the
    /// unused flags.
    /// </summary>
    public void SetBatchChartSortMode(bool pri, bool sec, bool third)
    {
        if (PrimaryChart != null)
        {
            PrimaryChart.PEventTransform1.AutoSortEvents = pri;
        }
        if (SecondaryChart != null)
        {
            SecondaryChart.PEventTransform1.AutoSortEvents = sec;
        }
        if (ThirdChart != null)
        {
            ThirdChart.PEventTransform1.AutoSortEvents = third;
        }
    }

    /// <summary>
    /// Copies layout, table-display and axis settings from the source, and does nothing for a null
    /// source.
    /// </summary>
    public void Copy(SPCChartBase source)
    {
        if (source != null)
        {
            base.Copy(source);
            graphStartPosX = source.graphStartPosX;
            graphStopPosX = source.graphStopPosX;
            graphStartPosY1 = source.graphStartPosY1;
            graphStopPosY1 = source.graphStopPosY1;
            graphStartPosY2 = source.graphStartPosY2;
            graphStopPosY2 = source.graphStopPosY2;
            graphTopTableOffset = source.graphTopTableOffset;
            graphBottomPos = source.graphBottomPos;
            adjGraphBottomPos = source.adjGraphBottomPos;
            interGraphMargin = source.interGraphMargin;
            bottomLabelMargin = source.bottomLabelMargin;
            scrollBarBottomPosition = source.scrollBarBottomPosition;
            scrollBarPixelHeight = source.scrollBarPixelHeight;

            enableDataToolTip = source.enableDataToolTip;
            enableNotesToolTip = source.enableNotesToolTip;
            enableAlarmStatusToolTip = source.enableAlarmStatusToolTip;
            enableInputStringsDisplay = source.enableInputStringsDisplay;
            enableCategoryValues = source.enableCategoryValues;
            enableTotalSamplesValues = source.enableTotalSamplesValues;
            enableTimeValues = source.enableTimeValues;
            enableCalculatedValues = source.enableCalculatedValues;
            enableProcessCapabilityValues = source.enableProcessCapabilityValues;
            enableNotes = source.enableNotes;
            enableAlarmStatusValues = source.enableAlarmStatusValues;
            headerStringsLevel = source.headerStringsLevel;
            spcChartType = source.spcChartType;
            // Cleared so that the copy builds its own table and chart objects on the next
            // initialization, not the source's.
            chartInitialized = false;
            adjEnableScrollBar = source.adjEnableScrollBar;
            enableScrollBar = source.enableScrollBar;
            // A new timer is created so the copy keeps its own timer and takes only the source's
            // interval. The old timer is stopped and the scroll handler moves to the new one.
            timer1.Stop();
            timer1.Tick -= Timer1_Tick;
            timer1 = new DispatcherTimer();
            timer1.Interval = source.timer1.Interval;
            timer1.Tick += Timer1_Tick;
            scrollbarPos = source.scrollbarPos;
            defaultControlLimitSigma = source.defaultControlLimitSigma;
            tableAlarmEmphasisMode = source.tableAlarmEmphasisMode;
            chartAlarmEmphasisMode = source.chartAlarmEmphasisMode;
            oldBGMode = source.oldBGMode;
            oldBgColor1 = source.oldBgColor1;
            oldBgColor2 = source.oldBgColor2;
            xAxisStringLabelMode = source.xAxisStringLabelMode;
            xAxisLabelRotation = source.xAxisLabelRotation;
            xAxisOverlapLabelMode = source.xAxisOverlapLabelMode;
            hScrollBarMaxValueAdjust = source.hScrollBarMaxValueAdjust;
            xAxisCustomDateTimeFormatString = source.xAxisCustomDateTimeFormatString;
            xAxisTickMode = source.xAxisTickMode;
        }
    }

    public void ResetSPCChartData()
    {
        ChartData.ResetSPCChartData();
    }

    /// <summary>
    /// Modes 0 and 1 and any unknown value all give label mode 2 with the configured tick rule and
    /// crossover mode. Modes 2 and 3 switch ticks off.
    /// </summary>
    private void SetEventAxisLabelMode(SPCChartObjects chartobjects, int mode)
    {
        if (chartobjects != null)
        {
            switch (mode)
            {
                case 2:
                    chartobjects.xEventAxisLab.EventLabelMode = 4;
                    chartobjects.xEventAxis.TickRule = ChartObj.TICK_RULE.NONE;
                    break;

                case 1:
                    chartobjects.xEventAxisLab.EventLabelMode = 2;
                    chartobjects.xEventAxis.TickRule = xAxisTickMode;
                    chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                    break;

                case 3:
                    chartobjects.xEventAxisLab.EventLabelMode = 5;
                    chartobjects.xEventAxis.TickRule = ChartObj.TICK_RULE.NONE;
                    break;

                case 0:
                    chartobjects.xEventAxisLab.EventLabelMode = 2;
                    chartobjects.xEventAxis.TickRule = xAxisTickMode;
                    chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                    break;

                default:
                    chartobjects.xEventAxisLab.EventLabelMode = 2;
                    chartobjects.xEventAxis.TickRule = xAxisTickMode;
                    chartobjects.xEventAxisLab.CrossoverAppendMode = secondLineAppendMode;
                    break;
            }
        }
    }

    /// <summary>
    /// Gives a chart its position index and points it at its event-based transform, axis and
    /// labels. It then builds the background and process-variable plots on that transform.
    /// </summary>
    private void InitGraphDefaults(SPCChartObjects chartobjects)
    {
        // Any ChartPosition other than 0 or 1 becomes 2, so the stored position is always 0, 1 or
        // 2.
        switch (chartobjects.ChartPosition)
        {
            case 0:
                {
                    chartobjects.chartPosition = 0;
                    break;
                }

            case 1:
                {
                    chartobjects.chartPosition = 1;
                    break;
                }

            default:
                {
                    chartobjects.chartPosition = 2;
                    break;
                }
        }

        // These aliases must be set before the backgrounds and plots below, because those are
        // built on pPhysTransform1.
        chartobjects.pPhysTransform1 = chartobjects.pEventTransform1;
        chartobjects.xAxis = chartobjects.xEventAxis;
        chartobjects.xAxisLab = chartobjects.xEventAxisLab;
        SetEventAxisLabelMode(chartobjects, xAxisStringLabelMode);

        /* initialize the background object for this view */
        chartobjects.graphBackground.InitBackground(chartobjects.pPhysTransform1, 0,
            chartobjects.DefaultGraphBackgroundColor);
        chartobjects.plotBackground.InitBackground(chartobjects.pPhysTransform1, 1,
            chartobjects.DefaultPlotBackgroundColor);

        /* Initialize the plot objects that display the data values */
        double barThickness = 0.7;
        // The plot takes the event dataset, so it follows the same time-event axis as the control
        // lines.
        chartobjects.processVariableData.plotSimpleDataset = chartobjects.processVariableData.plotEventSimpleDataset;
        chartobjects.processVariableData.spcPlotObj = new SimpleVersaPlot(chartobjects.pPhysTransform1, chartobjects.processVariableData.plotSimpleDataset,
            chartobjects.processVariableData.plotSymbol, chartobjects.processVariableData.plotLineAttrib,
            chartobjects.processVariableData.plotSymbolAttrib, barThickness);
        chartobjects.processVariableData.spcPlotObj.FastClipMode = 0;
        // The second process-variable plot is built only when enabled; its symbols are drawn
        // unfilled.
        if (chartobjects.enableProcessVariableData2)
        {
            chartobjects.processVariableData2.plotSimpleDataset = chartobjects.processVariableData2.plotEventSimpleDataset;
            chartobjects.processVariableData2.spcPlotObj = new SimpleVersaPlot(chartobjects.pPhysTransform1,
                chartobjects.processVariableData2.plotSimpleDataset, chartobjects.processVariableData2.plotSymbol,
                chartobjects.processVariableData2.plotLineAttrib, chartobjects.processVariableData2.plotSymbolAttrib, barThickness);
            ((SimpleLineMarkerPlot)(chartobjects.processVariableData2.spcPlotObj)).SymbolAttributes.FillFlag = false;
        }
    }

    /// <summary>
    /// Fills one template per option slot. A disabled option points its slot at
    /// defaultToggleTemplate, which has ChartObjEnable set to 2.
    /// </summary>
    private void InitTableItemPositions()
    {
        tableTemplates[INPUT_STRINGS_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[TIME_VALUES_OPTION] = chartTable.timeItemTemplate;
        tableTemplates[CATEGORY_VALUES_OPTION] = chartTable.sampleItemTemplate;
        tableTemplates[CALCULATED_VALUES_OPTION] = chartTable.calculatedItemTemplate;
        tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] = chartTable.processCapabilityItemTemplate;
        tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] = chartTable.sampleItemTemplate;
        tableTemplates[ALARM_STATUS_VALUES_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[NOTES_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[ENTIRE_TABLE_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[PRIMARY_CHART_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[SECONDARY_CHART_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[THIRD_CHART_OPTION] = chartTable.stringItemTemplate;
        tableTemplates[ZOOM_OPTION] = chartTable.stringItemTemplate;
        // The clone is made only once and kept for later calls. It is also placed in the
        // ENTIRE_TABLE_OPTION slot.
        if (defaultToggleTemplate == null)
        {
            defaultToggleTemplate = (ChartLabel)chartTable.stringItemTemplate.Clone();
            tableTemplates[ENTIRE_TABLE_OPTION] = defaultToggleTemplate;
            defaultToggleTemplate.ChartObjEnable = 2;
        }

        if (enableInputStringsDisplay == false)
        {
            tableTemplates[INPUT_STRINGS_OPTION] = defaultToggleTemplate;
        }

        if (enableTimeValues == false)
        {
            tableTemplates[TIME_VALUES_OPTION] = defaultToggleTemplate;
        }

        if (enableCategoryValues == false)
        {
            tableTemplates[CATEGORY_VALUES_OPTION] = defaultToggleTemplate;
        }

        if (enableCalculatedValues == false)
        {
            tableTemplates[CALCULATED_VALUES_OPTION] = defaultToggleTemplate;
        }

        if (enableProcessCapabilityValues == false)
        {
            tableTemplates[PROCESS_CAPABILITY_VALUES_OPTION] = defaultToggleTemplate;
        }

        if (enableTotalSamplesValues == false)
        {
            tableTemplates[TOTAL_SAMPLES_VALUES_OPTION] = defaultToggleTemplate;
        }

        if (enableAlarmStatusValues == false)
        {
            tableTemplates[ALARM_STATUS_VALUES_OPTION] = defaultToggleTemplate;
        }

        if (enableNotes == false)
        {
            tableTemplates[NOTES_OPTION] = defaultToggleTemplate;
        }

        if (enableEntireTable == false)
        {
            tableTemplates[ENTIRE_TABLE_OPTION] = defaultToggleTemplate;
        }

        // primaryChart and secondaryChart must already exist here, so InitDefaults creates them
        // before this call.
        if (primaryChart.displayChart == false)
        {
            tableTemplates[PRIMARY_CHART_OPTION] = defaultToggleTemplate;
        }

        if (secondaryChart.displayChart == false)
        {
            tableTemplates[SECONDARY_CHART_OPTION] = defaultToggleTemplate;
        }

        if (enableZoom == false)
        {
            tableTemplates[ZOOM_OPTION] = defaultToggleTemplate;
        }
    }

    /// <summary>
    /// Safe to run more than once: chart objects that already exist are reinitialized in place, not
    /// replaced.
    /// </summary>
    private void InitDefaults()
    {
        /*  initialize default values */
        EventCoordinates.staticAutoScaleStartingValue = 0;
        /* set up event handler for horizontal scroll bar */
        // Each handler is removed before it is added, so running this again attaches it once.
        this.HScrollBar1.ValueChanged -= HScrollBar1_ValueChanged;
        this.HScrollBar1.ValueChanged += HScrollBar1_ValueChanged;
        // With LargeChange 10 and SmallChange 1, a page click moves the scroll bar ten units and
        // an arrow click moves it one.
        this.HScrollBar1.LargeChange = 10;
        this.HScrollBar1.SmallChange = 1;

        // Ticks every 50 ms, which is 20 ticks a second, while the timer is running.
        timer1.Interval = TimeSpan.FromMilliseconds(50);
        timer1.Tick -= Timer1_Tick;
        timer1.Tick += Timer1_Tick;
        this.EnableHScrollBar1 = enableScrollBar;
        this.SizeChanged -= ControlGrid_SizeChanged;
        this.SizeChanged += ControlGrid_SizeChanged;
        if (primaryChart == null)
        {
            primaryChart = new SPCChartObjects(this, 0);
        }
        else
        {
            primaryChart.InitSPCChartObjects();
        }
        if (secondaryChart == null)
        {
            secondaryChart = new SPCChartObjects(this, 1);
        }
        else
        {
            secondaryChart.InitSPCChartObjects();
        }

        if (thirdChart == null)
        {
            thirdChart = new SPCChartObjects(this, 2);
        }
        else
        {
            thirdChart.InitSPCChartObjects();
        }

        // When the option toggles are shown, the table starts one text row down to leave room for
        // the toggle row.
        if (enableDisplayOptionToggles == true)
        {
            tableStartPosY = chartTable.textRowSpacing;
        }
        // This must run after all three chart objects exist, since it dereferences each one.
        InitGraphDefaults(primaryChart);
        InitGraphDefaults(secondaryChart);
        InitGraphDefaults(thirdChart);
        InitTableItemPositions();
        // The zoom state is reset to not pressed whenever defaults are reapplied.
        if (zoomController != null)
        {
            zoomController.ZoomButtonPressed(false);
        }
    }

    /// <summary>
    /// Starts from rule set 9 with every rule on, turns chosen rules off and others on, then
    /// applies the result to the primary chart only.
    /// </summary>
    private void SetModifiedWestgardRules()
    {
        BoolArray ruleSets = PrimaryChart.GetInitializedRuleBoolArray(SPCControlLimitRecord.WESTGARD_RULES, true);
        ruleSets[23] = false;
        ruleSets[24] = false;
        ruleSets[21] = false;
        ruleSets[22] = false;
        ruleSets[19] = false;
        ruleSets[20] = false;
        ruleSets[19] = false;
        ruleSets[20] = false;
        ruleSets[17] = false;
        ruleSets[18] = false;
        ruleSets[15] = false;
        ruleSets[16] = false;
        ruleSets[13] = false;
        ruleSets[14] = false;
        ruleSets[11] = true;
        ruleSets[12] = true;
        ruleSets[10] = false;
        PrimaryChart.UseNamedRuleSet(SPCControlLimitRecord.WESTGARD_RULES, ruleSets);
    }

    public SPCChartBase()
    {
        InitDefaults();
    }

    /// <summary>
    /// chartData must be built before the optional chart objects, because they read its category
    /// count and MakeControlLinePlot does nothing while it is null.
    /// </summary>
    public void InitSPCChartBase(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
    {
        spcChartType = charttype;
        chartData = new SPCControlChartData(spcChartType, numcategories, numdatapointsinview, numsamplespersubgroup, timeincrementminutes);

        InitDefaults();
        InitOptionalChartObjects(primaryChart);
        InitOptionalChartObjects(secondaryChart);
        // Chart type 8 also applies the modified rule set. Only type 16 builds plot objects for
        // the third chart.
        if (charttype == 8)
        {
            SetModifiedWestgardRules();
        }
        if (charttype == QCSPCConstants.THREE_WAY_CHART)
        {
            InitOptionalChartObjects(thirdChart);
        }
    }

    public SPCChartBase(int charttype, int numcategories, int numsamplespersubgroup, int numdatapointsinview, double timeincrementminutes)
    {
        InitSPCChartBase(charttype, numcategories, numsamplespersubgroup, numdatapointsinview, timeincrementminutes);
    }

    /// <summary>
    /// Adds one sampled-data plot per sample category, then builds the control-limit line and its
    /// label for each control-limit entry.
    /// </summary>
    private void InitOptionalChartObjects(SPCChartObjects chartobjects)
    {

        /* initialize the data plot objects that display data for each sample */
        for (int i = 0; i < chartData.NumSampleCategories; i++)
        {
            // New entries are appended, so index i is valid for the lookup below only when the
            // list starts empty for this chart.
            chartobjects.sampledDataData.Add(new SPCControlPlotObjectData(12));
            SPCControlPlotObjectData spcplotdataobj = chartobjects.GetSampledDataData(i);
            EventSimpleDataset plottimedataset = spcplotdataobj.plotEventSimpleDataset;
            SimpleVersaPlot splot = new SimpleVersaPlot(chartobjects.pPhysTransform1,
                plottimedataset, spcplotdataobj.plotSymbol, spcplotdataobj.plotSymbolAttrib);
            chartobjects.GetSampledDataData(i).spcPlotObj = splot;
            splot.FastClipMode = 0;
        }
        /* initialize the lines that display the control limits */
        for (int k = 0; k < chartobjects.ControlLimitData.Count; k++)
        {
            SPCControlPlotObjectData ctrllimitplotdataobj = chartobjects.GetControlLimitData(k);
            MakeControlLinePlot(chartobjects.pPhysTransform1, ctrllimitplotdataobj);
            UpdateControlLimitLabel(chartobjects.pPhysTransform1, ctrllimitplotdataobj, 2, 0);
        }
    }

    /// <summary>
    /// Draws the table sections top to bottom in a fixed order. Each section advances chartTable's
    /// current row, so reordering them changes the row layout.
    /// </summary>
    private void DisplayTableData()
    {
        /* Display the current records in the table */
        if (chartData != null)
        {
            // The stop index is clamped to the records actually held. For example, start 40, 20
            // per chart and 50 records gives stop 50, not 60.
            chartData.datatableStopIndex = Math.Min(chartData.CurrentNumberRecords, chartData.datatableStartIndex + chartData.NumRecordsPerChart);
            if (enableInputStringsDisplay == true)
            {
                DisplayInputStringItems();
            }

            // The column start is taken before the time rows, so the alarm hit rectangles begin
            // below the input-string rows.
            columnStartXPos = graphStartPosX;
            columnStartYPos = chartTable.CurrentRowPosition;
            if (enableTimeValues)
            {
                DisplayTimeValues();
            }

            if (enableCategoryValues == true)
            {
                DisplayCategoryValues();
            }

            if (enableCalculatedValues == true)
            {
                DisplayCalculatedValues();
            }

            if (enableProcessCapabilityValues == true)
            {
                DisplayProcessCapabilityValues();
            }

            if (enableTotalSamplesValues == true)
            {
                DisplayTotalSamples();
            }

            if (enableAlarmStatusValues)
            {
                DisplayAlarmStatusValues();
            }
            // The toggle template is recreated and added again if it has been removed from the
            // chart's object list, so it stays registered exactly once.
            if (base.GetChartObjectsArrayList().Contains(defaultToggleTemplate) == false)
            {
                defaultToggleTemplate = (ChartLabel)chartTable.stringItemTemplate.Clone();
                tableTemplates[ENTIRE_TABLE_OPTION] = defaultToggleTemplate;
                defaultToggleTemplate.ChartObjEnable = 2;
                AddChartObject(defaultToggleTemplate);
            }

            if (enableNotes == true)
            {
                DisplayNotesValues();
            }

            // The end row is recorded after all sections, so the alarm columns span every section
            // that was displayed.
            columnEndXPos = chartTable.CurrentColumnPosition;
            columnEndYPos = chartTable.CurrentRowPosition;
            this.CalculateColumnAlarmRectangles();
        }
    }

    /// <summary>
    /// Builds one hit rectangle per table column for the alarm tooltip listener.
    /// </summary>
    private void CalculateColumnAlarmRectangles()
    {
        Rectangle2D colrect = new Rectangle2D();
        double xstart = graphStartPosX;
        double ystart = (columnStartYPos);
        // The height is the table span from the first data row to the last displayed row.
        double yheight = columnEndYPos - columnStartYPos;
        /* create the rectangle columns and alarm text strings that the mouse listener uses to
         * detect events 
         */
        if (this.enableColumnAlarmToolTip == true)
        {
            if (chartData.ColumnAlarmToolTips == null)
            {
                chartData.ColumnAlarmToolTips = new ColumnAlarmToolTip(this, MouseButton.Left);
            }
            chartData.ColumnAlarmToolTips.SetChartObjComponent(this);
            this.MouseListeners.AddMouseListener(chartData.ColumnAlarmToolTips);
            // The list is cleared before the loop so that repeated redraws do not pile up
            // duplicate rectangles.
            chartData.ColumnAlarmToolTips.ColumnRectangleList.Clear();
            for (int j = 0; j < chartData.NumRecordsPerChart; j++)
            {
                // Column j starts at graphStartPosX + j × spacing. For example, with spacing
                // 0.065, column 2 starts at 0.12 + 0.13 = 0.25.
                colrect = new Rectangle2D(xstart + j * chartTable.NumericColumnSpacing, ystart, chartTable.NumericColumnSpacing, yheight);
                chartData.ColumnAlarmToolTips.AddColumnRectangleItem(colrect);
            }
        }

        chartData.ColumnAlarmToolTips.SetEnable(this.enableColumnAlarmToolTip);
    }

    /// <summary>
    /// Builds a new table display and its layout. In design mode it stops before drawing any table
    /// data.
    /// </summary>
    protected void InitChart()
    {
        primaryChart.textTemplate.SetTextBgColor(Color.FromRgb(255, 255, 204));
        primaryChart.textTemplate.SetTextBgMode(true);
        // This rectangle spans the primary chart's normalized area: 0.78 wide and 0.235 high with
        // the default positions.
        Rectangle2D graphrect = new Rectangle2D(graphStartPosX, graphStartPosY1, graphStopPosX - graphStartPosX, graphStopPosY1 - graphStartPosY1);
        // Replaces the table created in the field initializer, so the templates are read again
        // after this point.
        chartTable = new SPCGeneralizedTableDisplay(this);
        InitializeChartTable();
        chartInitialized = true;
        if (IsDesignMode == true)
        {
            return;
        }

        DisplayTableData();
        // The zoom toggle label is added only if it is not already in the chart object list, so
        // repeated calls add it once.
        if (base.GetChartObjectsArrayList().Contains(tableTemplates[ZOOM_OPTION]) == false)
        {
            ChartLabel newLabel = (ChartLabel)chartTable.stringItemTemplate.Clone();
            tableTemplates[ZOOM_OPTION] = newLabel;
            newLabel.ChartObjEnable = 2;
            AddChartObject(newLabel);
        }
    }

    /* This function initializes the table that displays the data
     table items.  */
    private void InitializeChartTable()
    {
        if (chartData != null)
        {
            // The columns spread evenly across the graph width, with the first and last on the
            // plot edges. For example, 13 records per chart gives 0.78 / 12 = 0.065. At least two
            // records per chart are needed, because with one the divisor is 0.
            chartTable.NumericColumnSpacing = (graphStopPosX - graphStartPosX) / (chartData.numRecordsPerChart - 1);
            // Increments under a minute use time format 5 for the time row.
            if (chartData.timeIncrementMinutes < 1.0)
            {
                chartTable.TimeItemTemplate.TimeFormat = 5;
            }
        }

        chartTable.TimeColumnSpacing = chartTable.NumericColumnSpacing;
        // Both row positions start at the same place, so the table is drawn from its top on each
        // layout.
        chartTable.StartRowPosition = tableStartPosY; // double, start of the table in device coordinates
        chartTable.CurrentRowPosition = tableStartPosY; // double, current "top" of table track in device coordinates
    }

    public bool IsTimeScale(PhysicalCoordinates ptransform)
    {
        bool isTimeScale = false;

        if ((ptransform.GetChartObjType()) == 1185)
            isTimeScale = true;
        return isTimeScale;
    }

    /// <summary>
    /// Re-binds the plot to its current dataset and step mode. When the plot is filled, the fill
    /// base is the first control-limit record's value.
    /// </summary>
    protected void UpdateControlLine(PhysicalCoordinates ptransform, SPCControlPlotObjectData plotobjdata)
    {
        double[] tempy = new double[2] { plotobjdata.LimitValue, plotobjdata.LimitValue };

        plotobjdata.spcPlotObj.SetDataset(plotobjdata.plotEventSimpleDataset);

        /* Ensure that Line marker plot is set to step mode for histograms */
        plotobjdata.spcPlotObj.StepMode = plotobjdata.plotLineStepMode;

        if (plotobjdata.spcPlotObj.ChartObjAttributes.FillFlag == true && this.ChartData != null)
        {
            // Index 0 of controlLimitData supplies the fill base, so that list must not be empty
            // when filling is on.
            SPCControlLimitRecord clrec = ((SPCControlPlotObjectData)plotobjdata.parentChartObjects.controlLimitData[0]).controlLimitRecord;
            if (clrec != null)
                plotobjdata.spcPlotObj.FillBaseValue = clrec.controlLimitValue;
        }
    }

    /// <summary>
    /// Builds the plot only while chartData exists; otherwise the existing plot object is left
    /// unchanged.
    /// </summary>
    public void MakeControlLinePlot(PhysicalCoordinates ptransform, SPCControlPlotObjectData plotobjdata)
    {
        if (this.chartData != null)
        {
            plotobjdata.spcPlotObj = new SimpleVersaPlot(ptransform, plotobjdata.plotEventSimpleDataset, plotobjdata.plotLineAttrib);

            /* Ensure that Line marker plot is set to step mode for histograms */
            plotobjdata.spcPlotObj.StepMode = plotobjdata.plotLineStepMode;
            // Clipping mode 0 is set here as it is for the data plots above.
            plotobjdata.spcPlotObj.FastClipMode = 0;

            if (plotobjdata.spcPlotObj.ChartObjAttributes.FillFlag == true)
            {
                SPCControlLimitRecord clrec = ((SPCControlPlotObjectData)plotobjdata.parentChartObjects.controlLimitData[0]).controlLimitRecord;
                if (clrec != null)
                    plotobjdata.spcPlotObj.FillBaseValue = clrec.controlLimitValue;
            }
        }
    }

    /// <summary>
    /// Builds a horizontal line at LimitValue that runs from the transform's current x-scale start
    /// to its stop. It replaces both the dataset and the plot object.
    /// </summary>
    protected void AddControlLine(PhysicalCoordinates ptransform, SPCControlPlotObjectData plotobjdata)
    {
        double[] tempy = new double[2] { plotobjdata.LimitValue, plotobjdata.LimitValue };
        // The endpoints are fixed at call time, so the line does not follow later changes to the x
        // scale unless it is rebuilt.
        double[] tempx = new double[2] { ptransform.ScaleStartX, ptransform.ScaleStopX };
        plotobjdata.plotEventSimpleDataset = new EventSimpleDataset(plotobjdata.LimitString, tempx, tempy);
        plotobjdata.spcPlotObj = new SimpleVersaPlot(ptransform, plotobjdata.plotEventSimpleDataset, plotobjdata.plotLineAttrib);
    }
}
