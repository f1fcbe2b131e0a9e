using System;
using com.ixnerel.chart2dwpf6;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Automation.Peers;


namespace com.ixnerel.spcchartwpf6
{
    public partial class SPCChartBase : ChartView
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCGeneralizedTableDisplay ChartTable
        {
            get { return chartTable; }
        }

        /// <summary>
        /// The data of the chart: samples, calculated values, control limits, alarms and notes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCControlChartData ChartData
        {
            get { return chartData; }
            set { chartData = value; }
        }

        /// <summary>
        /// Gets or sets the primary graph.
        /// </summary>
        /// <value>The primary graph.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:PrimaryChart"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCChartObjects PrimaryChart
        {
            get { return primaryChart; }
            set { primaryChart = value; }
        }

        /// <summary>
        /// Gets or sets the secondary chart.
        /// </summary>
        /// <value>The secondary chart.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:SecondaryChart"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPCChartObjects SecondaryChart
        {
            get { return secondaryChart; }
            set { secondaryChart = value; }
        }

        /// <summary>
        /// Gets or sets the tertiary chart.
        /// </summary>
        /// <value>The tertiary chart.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:ThirdChart"]/*' />
        public SPCChartObjects ThirdChart
        {
            get { return thirdChart; }
            set { thirdChart = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStartPosX
        {
            get { return graphStartPosX; }
            set { graphStartPosX = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStopPosX
        {
            get { return graphStopPosX; }
            set { graphStopPosX = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double TableStartPosY
        {
            get { return tableStartPosY; }
            set { tableStartPosY = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStartPosY1
        {
            get { return graphStartPosY1; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStopPosY1
        {
            get { return graphStopPosY1; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStartPosY2
        {
            get { return graphStartPosY2; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphStopPosY2
        {
            get { return graphStopPosY2; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphTopTableOffset
        {
            get { return graphTopTableOffset; }
            set { graphTopTableOffset = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GraphBottomPos
        {
            get { return graphBottomPos; }
            set { graphBottomPos = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double InterGraphMargin
        {
            get { return interGraphMargin; }
            set { interGraphMargin = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double BottomLabelMargin
        {
            get { return bottomLabelMargin; }
            set { bottomLabelMargin = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ScrollBarBottomPosition
        {
            get { return scrollBarBottomPosition; }
            set { scrollBarBottomPosition = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollBarPixelHeight
        {
            get { return scrollBarPixelHeight; }
            set { scrollBarPixelHeight = value; }
        }
        /// <summary>
        /// The horizontal scroll bar that scrolls the chart through the collected data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Controls.Primitives.ScrollBar HScrollBar1
        {
            get { return hScrollBar1; }
        }
        /// <summary>
        /// Shows (true) or hides (false) the horizontal scroll bar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableHScrollBar1
        {
            get { return enableHScrollBar1; }
            set
            {
                enableHScrollBar1 = value;
                PositionScrollBar();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableDataToolTip
        {
            get { return enableDataToolTip; }
            set { enableDataToolTip = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableNotesToolTip
        {
            get { return enableNotesToolTip; }
            set { enableNotesToolTip = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAlarmStatusToolTip
        {
            get { return enableAlarmStatusToolTip; }
            set { enableAlarmStatusToolTip = value; }
        }
        /// <summary>
        /// Enable display of the input source data strings in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable input strings display]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableInputStringsDisplay"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableInputStringsDisplay
        {
            get { return enableInputStringsDisplay; }
            set { enableInputStringsDisplay = value; }
        }
        /// <summary>
        /// Enable display of the chart categories in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable category values]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableCategoryValues"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableCategoryValues
        {
            get { return enableCategoryValues; }
            set { enableCategoryValues = value; }
        }
        /// <summary>
        /// Display the total samples for the current batch in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable category values]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableTotalSamplesValues"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableTotalSamplesValues
        {
            get { return enableTotalSamplesValues; }
            set { enableTotalSamplesValues = value; }
        }
        /// <summary>
        /// Enable the display of the calendar and clock times in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable time values]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableTimeValues"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableTimeValues
        {
            get { return enableTimeValues; }
            set { enableTimeValues = value; }
        }
        /// <summary>
        /// Enable the display of the calculated process variables in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable calculated values]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableCalculatedValues"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableCalculatedValues
        {
            get { return enableCalculatedValues; }
            set { enableCalculatedValues = value; }
        }
        /// <summary>
        /// Enable the display of the process capability values in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable process capability values]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableProcessCapabilityValues"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableProcessCapabilityValues
        {
            get { return enableProcessCapabilityValues; }
            set { enableProcessCapabilityValues = value; }
        }
        /// <summary>
        /// Enable the display of the alarm conditions in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable alarm status values]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableAlarmStatusValues"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAlarmStatusValues
        {
            get { return enableAlarmStatusValues; }
            set { enableAlarmStatusValues = value; }
        }
        /// <summary>
        /// Enable the display of notes in the chart table.
        /// </summary>
        /// <value><c>true</c> if [enable notes]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableNotes"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableNotes
        {
            get { return enableNotes; }
            set { enableNotes = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HeaderStringsLevel
        {
            get { return headerStringsLevel; }
            set { headerStringsLevel = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SPCChartType
        {
            get { return spcChartType; }
            set { spcChartType = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ChartInitialized
        {
            get { return chartInitialized; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [enable scrollbar]. Allows the chart to be scrolled along the x axis
        /// if the amount of data collected is larger than what may be displayed on the chart.
        /// </summary>
        /// <value><c>true</c> if [enable scrollbar]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableScrollBar"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableScrollBar
        {
            get { return enableScrollBar; }
            // Setting this also overwrites adjEnableScrollBar, so any adjusted scroll bar state is
            // reset to the value given here.
            set { adjEnableScrollBar = enableScrollBar = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double DefaultControlLimitSigma
        {
            get { return defaultControlLimitSigma; }
            set { defaultControlLimitSigma = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XScaleMode
        {
            get { return xScaleMode; }
            set { xScaleMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultiMouseListener MultipleMouseListener
        {
            get { return MouseListeners; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static String DefaultChartFontString
        {
            get { return defaultChartFontString; }
            // A null is ignored and the previous font string is kept, so the default font string
            // is never set to null through this setter.
            set { if (value != null) defaultChartFontString = value; }
        }
        /// <summary>
        /// Returns 0.0 when index is at or past the count of calculated-value records, or when the
        /// record lookup yields null. A negative index is not guarded here and reaches the record
        /// lookup unchanged.
        /// </summary>
        public double GetCalculatedValueHistoryStatistic(int index, int stattype)
        {
            double retval = 0.0;
            if (index < chartData.calculatedValues.Count)
            {
                SPCCalculatedValueRecord record = chartData.GetCalculatedValueRecord(index);
                if (record != null)
                    retval = record.GetCalculatedValueStatistic(stattype);
            }
            return retval;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TableAlarmEmphasisMode
        {
            get { return tableAlarmEmphasisMode; }
            set { tableAlarmEmphasisMode = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ChartAlarmEmphasisMode
        {
            get { return chartAlarmEmphasisMode; }
            set { chartAlarmEmphasisMode = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoLogAlarmsAsNotes
        {
            get
            {
                // Without chart data the getter reports false and the setter does nothing, so a
                // value set before chart data exists is not kept.
                if (chartData != null)
                    return (chartData.autoLogAlarmsAsNotes);
                return false;
            }
            set
            {
                if (chartData != null)
                    chartData.autoLogAlarmsAsNotes = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static String HighAlarmStatusString
        {
            get { return highAlarmStatusString; }
            set { highAlarmStatusString = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static String LowAlarmStatusString
        {
            get { return lowAlarmStatusString; }
            set { lowAlarmStatusString = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XAxisStringLabelMode
        {
            get { return xAxisStringLabelMode; }
            set
            {
                xAxisStringLabelMode = value;
                // The new mode is pushed to the primary and secondary charts every time, but to
                // the third chart only while it is displayed. thirdChart must be non-null here,
                // because DisplayChart is read on it.
                SetEventAxisLabelMode(primaryChart, xAxisStringLabelMode);
                SetEventAxisLabelMode(secondaryChart, xAxisStringLabelMode);
                if (thirdChart.DisplayChart)
                    SetEventAxisLabelMode(thirdChart, xAxisStringLabelMode);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XAxisLabelRotation
        {
            get { return xAxisLabelRotation; }
            set
            {
                xAxisLabelRotation = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HScrollBarDelay
        {
            // The delay lives in the timer itself, so reading it back gives whole milliseconds,
            // truncated from the timer interval.
            get { return (int)timer1.Interval.TotalMilliseconds; }
            // Values below 1 are raised to 1 ms, so zero or a negative delay still leaves a
            // positive timer interval.
            set { timer1.Interval = TimeSpan.FromMilliseconds(Math.Max(1, value)); }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HScrollBarMaxValueAdjust
        {
            get { return hScrollBarMaxValueAdjust; }
            set { hScrollBarMaxValueAdjust = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int XAxisOverlapLabelMode
        {
            get { return xAxisOverlapLabelMode; }
            set
            {
                xAxisOverlapLabelMode = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String XAxisCustomDateTimeFormatString
        {
            get { return xAxisCustomDateTimeFormatString; }
            set
            {
                xAxisCustomDateTimeFormatString = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableColumnAlarmToolTip
        {
            get { return enableColumnAlarmToolTip; }
            set { enableColumnAlarmToolTip = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GridsOnTop
        {
            get { return gridsOnTop; }
            set { gridsOnTop = value; }
        }
        /// <summary>
        /// Rescales chart to zero (start) or the highest scroll bar position (end) when the rebuild method is called.
        /// </summary>
        /// <value>0 for no rescale, 1 for the start, 2 for the end.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:RescaleOnUpdatePosition"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RescaleOnUpdatePosition
        {
            get { return rescaleOnUpdatePosition; }
            set { rescaleOnUpdatePosition = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxTableWidth
        {
            get { return maxTableWidth; }
            set
            {
                maxTableWidth = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [enable entire table toggle]. Enables the table row toggle buttons
        /// </summary>
        /// <value><c>true</c> if [enable entire table toggle]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableTableRowToggles"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableTableRowToggles
        {
            get { return enableTableRowToggles; }
            set
            {
                enableTableRowToggles = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [enable primary toggle].  Enables the chart toggle buttons
        /// </summary>
        /// <value><c>true</c> if [enable primary toggle]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableChartToggles"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableChartToggles
        {
            get { return enableChartToggles; }
            set
            {
                enableChartToggles = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [enable primary toggle].  Enables the zoom toggle buttons
        /// </summary>
        /// <value><c>true</c> if [enable primary toggle]; otherwise, <c>false</c>.</value>
        /// <include file='SPCChartBase_doc.xml' path='Doc/Members/Member[@name="P:EnableZoomToggles"]/*' />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableZoomToggles
        {
            get { return enableZoomToggles; }
            set
            {
                enableZoomToggles = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableDisplayOptionToggles
        {
            get { return enableDisplayOptionToggles; }
            set
            {
                // The backing field is not written here, so the getter reflects whatever
                // SetDisplayOptionToggles stores.
                SetDisplayOptionToggles(value);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SecondLineAppendMode
        {
            get { return secondLineAppendMode; }
            set
            {
                secondLineAppendMode = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ScaleAdjustForLimitLineThickness
        {
            get { return scaleAdjustForLimitLineThickness; }
            set { scaleAdjustForLimitLineThickness = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ScaleAdjustLimitValue
        {
            get { return scaleAdjustLimitValue; }
            set { scaleAdjustLimitValue = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartObj.TICK_RULE XAxisTickMode
        {
            get { return xAxisTickMode; }
            set
            {
                xAxisTickMode = value;
                // A change of tick mode reapplies the current string label mode, so the axes are
                // rebuilt with the new tick rule. The third chart is again included only while it
                // is displayed.
                SetEventAxisLabelMode(primaryChart, xAxisStringLabelMode);
                SetEventAxisLabelMode(secondaryChart, xAxisStringLabelMode);
                if (thirdChart.DisplayChart)
                    SetEventAxisLabelMode(thirdChart, xAxisStringLabelMode);
            }
        }

        internal static String defaultChartFontString =
        SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.chartFont);
        static Color defaultButtonColor = Colors.LightSkyBlue;
        static bool defaultTableSaveStateStatusValue = false;


        /// <summary>
        /// This is a static field initializer, so InitDLLList runs once when the class is first
        /// initialized, before any instance exists.
        /// </summary>
        internal static bool initDllListFlag = InitDLLList();

        internal static String highAlarmStatusString =
                                   SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.highAlarmStatus);
        internal static String lowAlarmStatusString =
                               SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.lowAlarmStatus);

        /// <summary>
        /// These two status strings are static, so every chart instance shares them.
        /// </summary>
        internal static String primaryChartStatusString = "";
        internal static String secondaryChartStatusString = "";

        static bool trialVersion = false;

    }
}
