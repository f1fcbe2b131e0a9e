// Stand-in for the charting library com.ixnerel.chart2dwpf6: a label showing a number.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A label showing a number. Setting NumericValue, DecimalPos or NumericFormat sets the
    /// text to the formatted number; SetTextString can still set any text.</summary>
    public class NumericLabel : ChartLabel
    {
        double numericValue;
        int decimalPos = 1;
        /// <summary>1 = fixed point with DecimalPos decimals, other values the general format.</summary>
        int numericFormat = 1;

        public NumericLabel() { }

        public double NumericValue { get { return numericValue; } set { numericValue = value; FormatValue(); } }

        /// <summary>Number of decimals shown.</summary>
        public int DecimalPos { get { return decimalPos; } set { decimalPos = value; FormatValue(); } }

        /// <summary>value formatted as this label formats its number.</summary>
        internal string FormatNumber(double value)
        {
            return ChartSupport.NumToString(value, numericFormat, decimalPos, "");
        }

        void FormatValue()
        {
            textString = FormatNumber(numericValue);
        }

        public void Copy(NumericLabel source)
        {
            if (source == null) return;
            base.Copy(source);
            numericValue = source.numericValue;
            decimalPos = source.decimalPos;
            numericFormat = source.numericFormat;
        }

        public override object Clone()
        {
            NumericLabel l = new NumericLabel();
            l.Copy(this);
            return l;
        }
    }
}
