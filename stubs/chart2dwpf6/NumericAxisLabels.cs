// Stand-in for the charting library com.ixnerel.chart2dwpf6: numeric labels of an axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Numeric axis labels; CalcAutoAxisLabels picks the fewest decimals that show the
    /// tick spacing exactly (spacing 2 gives 0, 0.5 gives 1, 0.25 gives 2).</summary>
    public class NumericAxisLabels : AxisLabels
    {
        public NumericAxisLabels() { }

        /// <summary>Number of decimals of the labels.</summary>
        public int AxisLabelsDecimalPos { get; set; }

        public override void CalcAutoAxisLabels()
        {
            if (baseAxis != null)
                AxisLabelsDecimalPos = DecimalsOf(baseAxis.AxisTickSpace);
            base.CalcAutoAxisLabels();
        }

        /// <summary>Fewest decimals (at most 8) that show value exactly.</summary>
        static int DecimalsOf(double value)
        {
            value = Math.Abs(value);
            if (value == 0.0 || double.IsNaN(value) || double.IsInfinity(value)) return 0;
            for (int d = 0; d < 8; d++)
            {
                double scaled = value * Math.Pow(10.0, d);
                if (Math.Abs(scaled - Math.Round(scaled)) < 1e-6 * Math.Max(1.0, scaled))
                    return d;
            }
            return 8;
        }
    }
}
