namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Library-wide enums and constants used by the chart classes. Callers cast the enum values
    /// with (int), so each enum member carries the integer the receiving property or switch
    /// expects.
    /// </summary>
    public static class SPCChartLibrary
    {
        /// <summary>
        /// Integer form of false, for int-typed enable flags such as GraphObj.ChartObjEnable.
        /// </summary>
        public const int BOOLEANFALSE = 0;

        /// <summary>
        /// Value of SPCChartBase.spcChartNumberOfCharts when the primary and the secondary chart are
        /// both shown.
        /// </summary>
        public const int NUMBER_CHARTS_2 = 2;

        /// <summary>
        /// Table background fill modes (SPCGeneralizedTableDisplay.TableBackgroundMode). The demos
        /// set modes 0, 1, 2 and 4 by number; 3 is the boxes-only mode that the table alarm
        /// emphasis switches to, drawing the cell boxes in the background colors with
        /// BackgroundLineWidth.
        /// </summary>
        public enum SPC_BG_FILL_MODE
        {
            TABLE_BACKGROUND_BOXES_ONLY = 3
        }

        /// <summary>
        /// Statistics of a value history (GetCalculatedValueStatistic). The numbers are the
        /// calculation types of SPCCalculatedValueRecord (SPC_SUM_CALC ... SPC_MAX_CALC).
        /// </summary>
        public enum CALCULATED_STATISTIC_ID_TYPE
        {
            CALCULATED_STATISTIC_ID_RANGE = 14
        }

        /// <summary>
        /// Bar direction of a frequency histogram (FrequencyHistogramChart.ChartOrientation).
        /// ORIENTATION_NORMAL (0) lays the bins along the Y axis with horizontal bars, as the
        /// histogram drawn beside a control chart shares that chart's Y scale; the stand-alone
        /// histogram demo sets 1 (vertical bars).
        /// </summary>
        public enum CHART_ORIENTATION
        {
            ORIENTATION_NORMAL = 0
        }

        /// <summary>
        /// Control limit line types (SPCControlPlotObjectData.SPCControlLimitType). Odd numbers
        /// are lower limits and even numbers upper limits (see the style switch in
        /// SPCControlPlotObjectData); 0 is the target line, 1 to 6 the 1, 2 and 3 sigma limits,
        /// 9 and 10 the specification limits.
        /// </summary>
        public enum SPC_CONTROL_LIMIT_TYPE
        {
            CONTROL_LIMIT_TYPE_TARGET = 0,
            CONTROL_LIMIT_TYPE_LOWER_CONTROL1 = 1,
            CONTROL_LIMIT_TYPE_UPPER_CONTROL1 = 2,
            CONTROL_LIMIT_TYPE_LOWER_CONTROL2 = 3,
            CONTROL_LIMIT_TYPE_UPPER_CONTROL2 = 4,
            CONTROL_LIMIT_TYPE_LOWER_CONTROL3 = 5,
            CONTROL_LIMIT_TYPE_UPPER_CONTROL3 = 6,
            CONTROL_LIMIT_TYPE_LEFT_SPEC = 9,
            CONTROL_LIMIT_TYPE_RIGHT_SPEC = 10
        }
    }
}
