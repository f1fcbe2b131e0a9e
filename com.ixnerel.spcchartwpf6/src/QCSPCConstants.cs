namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Constants shared by the alarm, limit and layout code of the chart classes.
    /// </summary>
    public static class QCSPCConstants
    {
        // Alarm states. The alarm arrays of SPCControlChartData hold an index into
        // controlLimitValues; NO_ALARM is the index of the entry whose limit type is NO_LIMIT.

        /// <summary>No alarm at this record (alarm arrays are initialized with it).</summary>
        public const int NO_ALARM = 0;
        /// <summary>Forced alarm value that turns the alarm on (SPCChartForceAlarm.GetForceAlarm).</summary>
        public const int ALARM_IS_ON = 1;

        // Chart alarm emphasis modes (SPCChartBase.ChartAlarmEmphasisMode).

        /// <summary>Points in alarm take the limit color, out-of-limit size and symbol.</summary>
        public const int ALARM_SYMBOL_EMPHASIS = 1;

        // Control limit types (SPCControlLimitRecord.ControlLimitType). Only types above
        // NO_LIMIT raise alarms.

        /// <summary>Not a limit (target or centre line).</summary>
        public const int NO_LIMIT = 0;
        /// <summary>Alarm when the value falls below the limit.</summary>
        public const int LOWER_CONTROL_LIMIT = 1;
        /// <summary>Alarm when the value rises above the limit.</summary>
        public const int UPPER_CONTROL_LIMIT = 2;
        /// <summary>First rule-based limit type; rule types run from RULE1 to RULE5.</summary>
        public const int RULE1 = 3;
        /// <summary>Last rule-based limit type.</summary>
        public const int RULE5 = 7;

        // Limit modes (SPCControlPlotObjectData.LimitMode) whose value is a constant that is
        // checked against every record.

        public const int CONST1_CONTROLLIMIT = 1;
        public const int CONST2_CONTROLLIMIT = 3;

        // Chart positions (SPCChartForceAlarm chart numbers, SPCChartObjects.chartPosition).

        public const int SECONDARY_CHART = 1;

        // Chart types (SPCChartBase.SPCChartType) that the alarm code treats specially.

        /// <summary>
        /// Chart type whose first record is not checked for an alarm: the individual-range chart
        /// (type 5), whose first moving range does not exist.
        /// </summary>
        public const int INDIVIDUAL_RANGE_CHART = 5;
        /// <summary>Chart type with a third chart (the three-way chart, type 16).</summary>
        public const int THREE_WAY_CHART = 16;

        /// <summary>
        /// X axis label mode (SPCChartBase.XAxisStringLabelMode) in which each tick is labeled
        /// with the user-defined string of its record (SPCControlChartData.AddAxisUserDefinedString).
        /// </summary>
        public const int EVENTS_ONLY = 2;

        /// <summary>
        /// Z order that puts the grids in front of the data plots (SPCChartBase gridsOnTop mode).
        /// </summary>
        public const int FORE_GRID_LEVEL = 100;
    }
}
