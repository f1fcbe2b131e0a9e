/*
 * Checks the array statistics helpers against values worked out by hand from small inputs: gap
 * markers skipped by every statistic, variance divided by n or n − 1, medians of odd and even
 * counts, sorting in place both ways, binning into half-open intervals that adds to earlier
 * counts, and normal, Poisson and chi-square distribution values. Each test builds its own arrays,
 * so no state carries between them.
 */
using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;
using Xunit;

namespace SPCChart.Tests
{
    /// <summary>The statistics the charts rest on, worked out by hand from small inputs.</summary>
    public class SPCArrayStatisticsTests
    {
        /// <summary>
        /// double.MaxValue marks a missing value, which the tests expect every statistic to skip.
        /// </summary>
        const double Gap = double.MaxValue;

        [Fact]
        public void GapMarkersAreLeftOutOfEveryStatistic()
        {
            // The valid values are 2, 6 and 4: sum 12, mean 4, range 6 − 2 = 4, sum of squares 4 +
            // 36 + 16 = 56, and sorted 2, 4, 6 gives the median 4.
            double[] values = { 2, Gap, 6, 4 };
            Assert.Equal(3, SPCArrayStatistics.GetArrayValidLength(new DoubleArray(values)));
            Assert.Equal(12.0, SPCArrayStatistics.GetSum(values));
            Assert.Equal(4.0, SPCArrayStatistics.GetMean(values));
            Assert.Equal(4.0, SPCArrayStatistics.GetRange(values));
            Assert.Equal(56.0, SPCArrayStatistics.GetSSQ(values));
            Assert.Equal(4.0, SPCArrayStatistics.GetMedian(values));
            // An array of gaps alone has no valid value, and the mean is expected to be 0.
            Assert.Equal(0.0, SPCArrayStatistics.GetMean(new double[] { Gap }));
        }

        [Fact]
        public void VarianceUsesNOrNMinusOne()
        {
            double[] values = { 2, 4, 6 };
            // Mean 4, squared deviations 4 + 0 + 4 = 8: false divides by n − 1 = 2 for 4, true
            // divides by n = 3 for 8/3.
            Assert.Equal(4.0, SPCArrayStatistics.GetVariance(values, false), 12);
            Assert.Equal(8.0 / 3.0, SPCArrayStatistics.GetVariance(values, true), 12);
            // The square root of the n − 1 variance: sqrt(4) = 2.
            Assert.Equal(2.0, SPCArrayStatistics.GetStandardDeviation(values, false), 12);
            // One value leaves n - 1 = 0: the variance is 0, not a division by zero.
            Assert.Equal(0.0, SPCArrayStatistics.GetVariance(new double[] { 5 }, false));
        }

        [Fact]
        public void MedianOfOddAndEvenCounts()
        {
            // Sorted 1, 3, 5 gives the middle value 3; sorted 1, 2, 3, 5 gives the mean of the
            // middle two, (2 + 3) / 2 = 2.5.
            Assert.Equal(3.0, SPCArrayStatistics.GetMedian(new double[] { 5, 1, 3 }));
            Assert.Equal(2.5, SPCArrayStatistics.GetMedian(new double[] { 5, 1, 3, 2 }));
        }

        [Fact]
        public void SortOrdersInPlaceBothWays()
        {
            double[] values = { 3, 9, 1, 7, 5, 2, 8, 4, 6, 0, 11, 10 };
            // Sort reorders the array itself, ascending by default.
            SPCArrayStatistics.Sort(values);
            Assert.Equal(new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, values);
            DoubleArray r = new DoubleArray(new double[] { 2, 3, 1 });
            // With false the values come back descending.
            SPCArrayStatistics.Sort(r, false);
            Assert.Equal(new double[] { 3, 2, 1 }, r.GetElements());
        }

        [Fact]
        public void FrequencyBinsCountHalfOpenIntervalsAndAddToExistingCounts()
        {
            DoubleArray bins = new DoubleArray();
            // Four limits make three bins, [1, 2), [2, 3) and [3, 4); bins starts empty.
            DoubleArray limits = new DoubleArray(new double[] { 1, 2, 3, 4 });
            // 1 and 1.5 go to the first bin, 2 to the second, 3.9 to the third, and the gap is
            // skipped.
            SPCArrayStatistics.CalcFrequencyBins(new DoubleArray(new double[] { 1, 1.5, Gap, 2, 3.9, 4, 0.5 }), limits, bins);
            // 4 and 0.5 lie outside [1, 4) and are not counted.
            Assert.Equal(new double[] { 2, 1, 1 }, bins.GetElements());
            // The counts from the first call stay, so 2.5 raises the middle bin from 1 to 2.
            SPCArrayStatistics.CalcFrequencyBins(new DoubleArray(new double[] { 2.5 }), limits, bins);
            Assert.Equal(new double[] { 2, 2, 1 }, bins.GetElements());
        }

        [Fact]
        public void NormalAndCumulativeDistributions()
        {
            // InverseNormP maps a cumulative probability to z: 0.5 gives 0, 0.975 gives 1.96, and
            // 0.1 and 0.9 give z values of opposite sign.
            Assert.Equal(0.0, SPCArrayStatistics.InverseNormP(0.5), 3);
            Assert.Equal(1.96, SPCArrayStatistics.InverseNormP(0.975), 2);
            Assert.Equal(-SPCArrayStatistics.InverseNormP(0.9), SPCArrayStatistics.InverseNormP(0.1), 12);
            // No precision is given here, so the result must equal -3.09052 exactly.
            Assert.Equal(-3.09052, SPCArrayStatistics.InverseNormP(0.0001));
            // NormP and NormCDF go the other way, from z to a cumulative probability.
            Assert.Equal(0.975, SPCArrayStatistics.NormP(1.96), 4);
            Assert.Equal(0.5, SPCArrayStatistics.NormCDF(0.0), 5);
            // P(K <= 1) for Poisson(2) = e^-2 (1 + 2); chi-square with 2 degrees of freedom at 2 = 1 - e^-1.
            Assert.Equal(3 * System.Math.Exp(-2), SPCArrayStatistics.PoissonCumDistribution(1, 2.0), 12);
            Assert.Equal(1 - System.Math.Exp(-1), SPCArrayStatistics.ChiSqrCumDistribution(2.0, 2), 12);
        }
    }
}
