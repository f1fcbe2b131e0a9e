/*
 * Checks how SPCCalculatedValueRecord turns each subgroup's values into one calculated value by
 * its calculation type, and how it keeps those values as a history for statistics. Calc uses a new
 * record for each call, so nothing carries over. Series feeds one-value subgroups in order to one
 * record, so the running types (EWMA, moving average, CUSUM, individual range) build on earlier
 * results. Further tests weight the variable-sample-size statistics by subgroup size and check how
 * invalid flags, Delete, Reset and direct assignment change the history.
 */
using com.ixnerel.chart2dwpf6;
using com.ixnerel.spcchartwpf6;
using Xunit;

namespace SPCChart.Tests
{
    /// <summary>The calculation types the demo's charts use, worked out by hand from small inputs.</summary>
    public class SPCCalculatedValueRecordTests
    {
        /// <summary>
        /// A new record each call, so the result depends only on the type and v.
        /// </summary>
        static double Calc(int type, params double[] v)
        {
            return new SPCCalculatedValueRecord(type, "").SetCalculatedValue(new DoubleArray(v));
        }

        /// <summary>
        /// Each mean goes in as a one-value subgroup, in order, to the same record, and each result
        /// is kept in order.
        /// </summary>
        static double[] Series(SPCCalculatedValueRecord record, params double[] means)
        {
            double[] results = new double[means.Length];
            for (int i = 0; i < means.Length; i++)
                results[i] = record.SetCalculatedValue(new DoubleArray(new double[] { means[i] }));
            return results;
        }

        [Fact]
        public void SubgroupStatistics()
        {
            // Mean 20 / 4 = 5; the median sorts to 2, 4, 5, 8 and takes (4 + 5) / 2 = 4.5; the
            // range is 8 − 2 = 6.
            Assert.Equal(5.0, Calc(SPCCalculatedValueRecord.SPC_MEAN_CALC, 2, 4, 6, 8));
            Assert.Equal(4.5, Calc(SPCCalculatedValueRecord.SPC_MEDIAN_CALC, 8, 2, 4, 5));
            Assert.Equal(6.0, Calc(SPCCalculatedValueRecord.SPC_RANGE_CALC, 2, 4, 6, 8));
            // Squared deviations 9 + 1 + 1 + 9 = 20 over n - 1 = 3.
            Assert.Equal(System.Math.Sqrt(20.0 / 3.0), Calc(SPCCalculatedValueRecord.SPC_STD_DEVIATION_CALC, 2, 4, 6, 8), 12);
            Assert.Equal(20.0, Calc(SPCCalculatedValueRecord.SPC_SUM_CALC, 2, 4, 6, 8));
            // With the sample count given apart from the values, the n - 1 mean still divides by 3.
            SPCCalculatedValueRecord nminus1 = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_N_MINUS_1_CALC, "");
            // The second argument is the sample count, and the expected value is the sum 20 over 4
            // − 1 = 3.
            Assert.Equal(20.0 / 3.0, nminus1.SetCalculatedValue(new DoubleArray(new double[] { 2, 4, 6, 8 }), 4), 12);
        }

        [Fact]
        public void EwmaBlendsTowardTheStartingValueThenThePreviousResult()
        {
            SPCCalculatedValueRecord ewma = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_EWMA_CALC, "");
            ewma.EWMA_Lambda = 0.2;
            ewma.EWMA_StartingValue = 1;
            // First result 0.2 · 6 + 0.8 · 1 (starting value) = 2; second 0.2 · 6 + 0.8 · 2
            // (previous result) = 2.8.
            double[] r = Series(ewma, 6, 6);
            Assert.Equal(2.0, r[0], 12);
            Assert.Equal(2.8, r[1], 12);
        }

        [Fact]
        public void MovingAverageKeepsTheLastWMeans()
        {
            SPCCalculatedValueRecord ma = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MA_CALC, "");
            ma.MA_w = 5;
            // Before w means have arrived, the second result averages the two so far, (1 + 2) / 2
            // = 1.5; the sixth averages the last five, (2 + 3 + 4 + 5 + 6) / 5 = 4.
            double[] r = Series(ma, 1, 2, 3, 4, 5, 6);
            Assert.Equal(1.5, r[1], 12);
            Assert.Equal(4.0, r[5], 12);
            // After a reset the average starts again from the new means alone.
            ma.Reset();
            Assert.Equal(10.0, Series(ma, 10)[0], 12);
        }

        [Fact]
        public void CusumAccumulatesBeyondTheSlackAndFloorsAtZero()
        {
            // Default process mean 10 and slack k 0.5.
            double[] plus = Series(new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSUM_CPLUS_CALC, ""), 11, 11, 9);
            // The values fit max(0, previous + x − 10.5): 11 gives 0.5, 11 again gives 1.0, and 9
            // gives 1 − 1.5 = −0.5, floored to 0.
            Assert.Equal(new double[] { 0.5, 1.0, 0.0 }, plus);
            // The mirror case, min(0, previous + x − 9.5): 9 gives −0.5, 9 again gives −1.0, and
            // 11 gives −1 + 1.5 = 0.5, capped to 0.
            double[] minus = Series(new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_CUSUM_CMINUS_CALC, ""), 9, 9, 11);
            Assert.Equal(new double[] { -0.5, -1.0, 0.0 }, minus);
        }

        [Fact]
        public void IndividualRangeStartsAtZero()
        {
            // The first point has no predecessor and gives 0; after that, each mean minus the one
            // before: 3 − 5 = −2, 7 − 3 = 4. The absolute type turns −2 into 2.
            Assert.Equal(new double[] { 0, -2, 4 }, Series(new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_RANGE_CALC, ""), 5, 3, 7));
            Assert.Equal(new double[] { 0, 2, 4 }, Series(new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_INDIVIDUAL_ABS_RANGE_CALC, ""), 5, 3, 7));
        }

        [Fact]
        public void DefectivePartsAndDefectsPerUnit()
        {
            // Defective parts: the count is the last element, the subgroup size the length.
            double[] parts = new double[50];
            // 2 defective parts in a subgroup of 50: 4 percent, a fraction of 0.04, a total of 2.
            parts[49] = 2;
            Assert.Equal(4.0, Calc(SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_CALC, parts), 12);
            Assert.Equal(0.04, Calc(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_CALC, parts), 12);
            Assert.Equal(2.0, Calc(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTIVE_PARTS_CALC, parts), 12);
            // With the sample count given apart from the values: 3 of 60.
            SPCCalculatedValueRecord percent = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_PERCENT_DEFECTIVE_PARTS_CALC, "");
            // 3 / 60 = 0.05, or 5 percent.
            Assert.Equal(5.0, percent.SetCalculatedValue(new DoubleArray(new double[] { 3 }), 60), 12);
            // Defects: 4 defects over 4 units.
            Assert.Equal(1.0, Calc(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTS_CALC, 1, 0, 2, 1), 12);
            Assert.Equal(4.0, Calc(SPCCalculatedValueRecord.SPC_TOTAL_DEFECTS_CALC, 1, 0, 2, 1), 12);
            // 3 defects over 10 units of 5 opportunities each.
            SPCCalculatedValueRecord dpm = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_NUMBER_DEFECTS_PER_MILLION_CALC, "");
            dpm.DefectOpportunitiesPerUnit = 5;
            // 3 defects over 10 · 5 = 50 opportunities is 0.06, times one million = 60000.
            Assert.Equal(60000.0, dpm.SetCalculatedValue(new DoubleArray(new double[] { 1, 0, 2, 0, 0, 0, 0, 0, 0, 0 })), 9);
        }

        [Fact]
        public void VariableSampleSizeHistoryIsWeightedBySubgroupSize()
        {
            SPCCalculatedValueRecord mean = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC, "");
            // Subgroup means are 2 (size 2) and then 5 (size 4).
            mean.SetCalculatedValue(new DoubleArray(new double[] { 1, 3 }));
            mean.SetCalculatedValue(new DoubleArray(new double[] { 4, 6, 4, 6 }));
            // (2 * 2 + 5 * 4) / 6.
            Assert.Equal(4.0, mean.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC), 12);

            SPCCalculatedValueRecord sigma = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC, "");
            // Sample variances are 2 for {1, 3} (deviations 1 and 1, over 1) and 4/3 for {4, 6, 4,
            // 6} (four deviations of 1, over 3), each weighted by its n − 1.
            sigma.SetCalculatedValue(new DoubleArray(new double[] { 1, 3 }));
            sigma.SetCalculatedValue(new DoubleArray(new double[] { 4, 6, 4, 6 }));
            // Pooled: sqrt((2 * 1 + 4/3 * 3) / (6 - 2)).
            Assert.Equal(System.Math.Sqrt(1.5), sigma.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_STD_DEVIATION_VSS_CALC), 12);

            SPCCalculatedValueRecord fraction = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC, "");
            Assert.Equal(0.1, fraction.SetCalculatedValue(new DoubleArray(new double[] { 2 }), 20), 12);
            // 6 / 40 = 0.15, weighted by 40 against the first subgroup's 20.
            fraction.SetCalculatedValue(new DoubleArray(new double[] { 6 }), 40);
            // (0.1 * 20 + 0.15 * 40) / 60.
            Assert.Equal(8.0 / 60.0, fraction.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_FRACTION_DEFECTIVE_PARTS_VSS_CALC), 12);

            SPCCalculatedValueRecord range = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_RANGE_VSS_CALC, "");
            range.SetCalculatedValue(new DoubleArray(new double[] { 1, 3 }));
            // Both ranges are 2, so each squared range is 4, weighted by n − 1, that is 1 and 3.
            range.SetCalculatedValue(new DoubleArray(new double[] { 4, 6, 4, 6 }));
            // Pooled like sigma, in range units: sqrt((4 * 1 + 4 * 3) / (6 - 2)).
            Assert.Equal(2.0, range.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_RANGE_VSS_CALC), 12);

            // An invalid or deleted subgroup takes its size with it: (2 * 2 + 8 * 6) / 8.
            double[] six = { 8, 8, 8, 8, 8, 8 };
            mean.SetCalculatedValue(new DoubleArray(six));
            // This clears the second subgroup (mean 5, size 4), leaving the size-2 subgroup with
            // mean 2 and the new size-6 subgroup with mean 8.
            mean.ValidValueFlags[1] = false;
            Assert.Equal(6.5, mean.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC), 12);
            // The flag is restored, so the next result comes from the deletions alone.
            mean.ValidValueFlags[1] = true;
            mean.Delete();
            // The repeated 6.5 shows that each Delete drops the latest subgroup with its size: the
            // 8s and then the 5s, leaving only the first subgroup before six 8s are added again.
            mean.Delete();
            mean.SetCalculatedValue(new DoubleArray(six));
            Assert.Equal(6.5, mean.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_VSS_CALC), 12);
        }

        [Fact]
        public void InvalidValuesAreLeftOutOfTheHistory()
        {
            SPCCalculatedValueRecord mean = new SPCCalculatedValueRecord(SPCCalculatedValueRecord.SPC_MEAN_CALC, "");
            Series(mean, 2, 10, 4);
            // History 2, 10, 4; with the 10 marked invalid, the mean of the rest is (2 + 4) / 2 =
            // 3, and the stored value reads as the gap marker.
            mean.ValidValueFlags[1] = false;
            Assert.Equal(3.0, mean.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC), 12);
            Assert.Equal(double.MaxValue, mean.CalculatedValues[1]);
            // With the latest value invalid, CalculatedValue also reads as double.MaxValue.
            mean.ValidValueFlags[2] = false;
            Assert.Equal(double.MaxValue, mean.CalculatedValue);
            // A value assigned directly joins the history as a valid point.
            mean.CalculatedValue = 6;
            // The assigned 6 is added as index 3. Indices 1 and 2 are still invalid, so the
            // statistic is (2 + 6) / 2 = 4.
            Assert.Equal(6.0, mean.CalculatedValues[3]);
            Assert.Equal(4.0, mean.GetCalculatedValueStatistic(SPCCalculatedValueRecord.SPC_MEAN_CALC), 12);
        }
    }
}
