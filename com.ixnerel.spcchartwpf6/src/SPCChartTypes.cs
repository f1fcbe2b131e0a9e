namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// The constants that say where a chart reads its plotted values from. The chart types
    /// themselves are plain numbers (1 X-bar R, 2 median range, 3 X-bar sigma, 5 individual range,
    /// 6 X-bar sigma with variable sample size, 10 EWMA, 11 MA, 12 CUSUM, 16 three-way, 21 to 30
    /// the attribute charts), as in the switches of the chart classes and the demos.
    /// </summary>
    public static class SPCChartTypes
    {
        // Value sources (SPCChartObjects.ChartValueSource). The charts read the sampled values
        // unless the source is 1, in which case they read the calculated values
        // (SPCChartBase.PrimaryLimits.cs). Every chart type plots calculated values.

        /// <summary>The chart plots the calculated values (means, ranges, sums...) of the process variable.</summary>
        public const int SPCCHARTVALUETYPE_PROCESS_VARIABLE = 1;

        // Value indexes (SPCChartObjects.ChartValueIndex): zero-based index into the calculated
        // (or sampled) values of SPCControlChartData.

        /// <summary>First calculated value, e.g. the subgroup mean.</summary>
        public const int SPC_FIRST_VALUE = 0;
        /// <summary>Second calculated value, e.g. the subgroup range.</summary>
        public const int SPC_SECOND_VALUE = 1;
        /// <summary>Third calculated value.</summary>
        public const int SPC_THIRD_VALUE = 2;
    }
}
