namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// Chart type numbers and the constants that say where a chart reads its plotted values from.
    /// The chart type numbers are the ones the chart classes switch on (SPCChartWPF6.cs,
    /// SPCChartBase.*.cs, SPCChartBase.IsVariableSampleSizeControlChart and
    /// IsIndividualRangeChartType, the demo programs). Types 1 to 16 are variable charts, 21 to 30
    /// attribute charts.
    /// </summary>
    public static class SPCChartTypes
    {
        // Variable control charts

        /// <summary>X-bar R chart: subgroup means on the primary chart, ranges on the secondary.</summary>
        public const int SPC_MEAN_RANGE_CHART = 1;
        /// <summary>Median-range chart.</summary>
        public const int SPC_MEDIAN_RANGE_CHART = 2;
        /// <summary>X-bar sigma chart: subgroup means and standard deviations.</summary>
        public const int SPC_MEAN_SIGMA_CHART = 3;
        /// <summary>Individual-range chart: single values and their moving range.</summary>
        public const int SPC_INDIVIDUAL_RANGE_CHART = 5;
        /// <summary>X-bar sigma chart for a variable subgroup size.</summary>
        public const int SPC_MEAN_SIGMA_VSS_CHART = 6;
        /// <summary>Individual values only (no secondary chart), checked with the modified Westgard rule set.</summary>
        public const int SPC_INDIVIDUAL_X_CHART = 8;
        /// <summary>Exponentially weighted moving average chart (primary chart only).</summary>
        public const int SPC_EWMA_CHART = 10;
        /// <summary>Moving average chart (primary chart only).</summary>
        public const int SPC_MA_CHART = 11;
        /// <summary>Cumulative-sum chart: both sums on the primary chart.</summary>
        public const int SPC_CUSUM_CHART = 12;
        /// <summary>Moving average chart with a moving range secondary chart.</summary>
        public const int SPC_MAMR_CHART = 13;
        /// <summary>Moving average chart with a moving sigma secondary chart.</summary>
        public const int SPC_MAMS_CHART = 14;
        /// <summary>Three-chart layout: primary, secondary and third chart.</summary>
        public const int SPC_THREE_WAY_CHART = 16;

        // Attribute control charts

        /// <summary>Percent defective parts (p chart in percent).</summary>
        public const int SPC_PERCENT_DEFECTIVE_PARTS_CHART = 21;
        /// <summary>Fraction defective parts (p chart).</summary>
        public const int SPC_FRACTION_DEFECTIVE_PARTS_CHART = 22;
        /// <summary>Number of defective parts (np chart).</summary>
        public const int SPC_NUMBER_DEFECTIVE_PARTS_CHART = 23;
        /// <summary>Number of defects (c chart).</summary>
        public const int SPC_NUMBER_DEFECTS_CHART = 24;
        /// <summary>Number of defects per unit (u chart).</summary>
        public const int SPC_NUMBER_DEFECTS_PER_UNIT_CHART = 25;
        /// <summary>Fraction defective parts, variable sample size.</summary>
        public const int SPC_FRACTION_DEFECTIVE_PARTS_VSS_CHART = 26;
        /// <summary>Percent defective parts, variable sample size.</summary>
        public const int SPC_PERCENT_DEFECTIVE_PARTS_VSS_CHART = 27;
        /// <summary>Number of defects per unit, variable sample size.</summary>
        public const int SPC_NUMBER_DEFECTS_PER_UNIT_VSS_CHART = 28;
        /// <summary>Number of defects per million; the only attribute type that plots the second value.</summary>
        public const int SPC_NUMBER_DEFECTS_PER_MILLION_CHART = 30;

        // Value sources (SPCChartObjects.ChartValueSource). The charts read the sampled values
        // unless the source is 1, in which case they read the calculated values
        // (SPCChartBase.3.cs). Every chart type plots calculated values.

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
