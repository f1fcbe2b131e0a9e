using com.ixnerel.spcchartwpf6;
using Xunit;

namespace SPCChart.Tests
{
    /// <summary>Control limits from the SPC factor tables, worked out by hand.</summary>
    public class SPCControlParametersTests
    {
        [Fact]
        public void VariableChartLimitsUseTheFactorsOfTheSubgroupSize()
        {
            // n = 5: A2 0.577, D3 0, D4 2.114; X-bar 10, R-bar 2.
            Assert.Equal(11.154, SPCControlParameters.XBarRangeCalculateXBarUCL(5, 10, 2), 9);
            Assert.Equal(8.846, SPCControlParameters.XBarRangeCalculateXBarLCL(5, 10, 2), 9);
            Assert.Equal(4.228, SPCControlParameters.XBarRangeCalculateRangeUCL(5, 2), 9);
            Assert.Equal(0.0, SPCControlParameters.XBarRangeCalculateRangeLCL(5, 2), 9);
            // n = 7: D3 0.076.
            Assert.Equal(0.152, SPCControlParameters.XBarRangeCalculateRangeLCL(7, 2), 9);
            // n = 5: A3 1.427, B4 2.089; sigma-bar 1.
            Assert.Equal(11.427, SPCControlParameters.XBarSigmaCalculateXBarUCL(5, 10, 1), 9);
            Assert.Equal(2.089, SPCControlParameters.XBarSigmaCalculateSigmaUCL(5, 1), 9);
            // n = 23: A3 = 3 / (c4 sqrt(n)) = 0.633.
            Assert.Equal(10.633, SPCControlParameters.XBarSigmaCalculateXBarUCL(23, 10, 1), 9);
            // Subgroup sizes past the table use its last row (n = 25: A2 0.153).
            Assert.Equal(10.153, SPCControlParameters.XBarRangeCalculateXBarUCL(40, 10, 1), 9);
        }

        [Fact]
        public void SigmaLevelScalesTheDistanceFromTheCentre()
        {
            // Two sigma is two thirds of the three-sigma distance 0.577 * 2.
            Assert.Equal(10 + 0.577 * 2 * 2 / 3.0, SPCControlParameters.XBarRangeCalculateXBarUCL(5, 10, 2, 2.0), 9);
            // EWMA, lambda 0.2, sigma 1, n 1: steady state sqrt(0.2 / 1.8) = 1/3 per sigma.
            Assert.Equal(11.0, SPCControlParameters.EWMASSCalculateUCL(1, 10, 1, 3, 0.2), 9);
            // Moving average over w = 4 subgroups of 1: sigma / 2.
            Assert.Equal(8.5, SPCControlParameters.MASSCalculateLCL(1, 10, 1, 3, 4), 9);
            // Time-varying: the first point averages one subgroup, the fourth the whole window.
            Assert.Equal(13.0, SPCControlParameters.MACalculateUCL(1, 10, 1, 3, 0, 4), 9);
            Assert.Equal(8.5, SPCControlParameters.MACalculateLCL(1, 10, 1, 3, 3, 4), 9);
        }

        [Fact]
        public void AttributeChartLimitsAreFlooredAtZero()
        {
            // p chart: p-bar 0.1, n 100: sigma 0.03.
            Assert.Equal(0.19, SPCControlParameters.FractionDefectivePartsCalculateUCL(100, 0.1), 9);
            Assert.Equal(0.01, SPCControlParameters.FractionDefectivePartsCalculateLCL(100, 0.1), 9);
            Assert.Equal(19.0, SPCControlParameters.PercentDefectivePartsCalculateUCL(100, 10), 9);
            // np chart: np-bar 4, n 100: sigma sqrt(4 * 0.96).
            Assert.Equal(4 + 3 * System.Math.Sqrt(3.84), SPCControlParameters.NumberDefectivePartsCalculateUCL(100, 4), 9);
            // c chart: c-bar 4: sigma 2, so 4 - 6 is floored at 0.
            Assert.Equal(10.0, SPCControlParameters.NumberDefectsCalculateUCL(4), 9);
            Assert.Equal(0.0, SPCControlParameters.NumberDefectsCalculateLCL(4), 9);
            // u chart: u-bar 4 per unit, 4 units: sigma 1.
            Assert.Equal(1.0, SPCControlParameters.NumberDefectsPerUnitCalculateLCL(4, 4), 9);
        }
    }
}
