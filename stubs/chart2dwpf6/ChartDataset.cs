// Stand-in for the charting library com.ixnerel.chart2dwpf6: base of the datasets (named x/y value lists).
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Base of the datasets. Plots and autoscaling read the values through
    /// NumberDatapoints, GetXDataValue and GetYDataValue.</summary>
    public class ChartDataset : ChartObj
    {
        protected string dataName = "";

        public ChartDataset() { }

        public virtual int NumberDatapoints { get { return 0; } }

        public virtual double GetXDataValue(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }

        public virtual double GetYDataValue(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }

        public void Copy(ChartDataset source)
        {
            base.Copy(source);
            dataName = source.dataName;
        }
    }
}
