// Stand-in for the charting library com.ixnerel.chart2dwpf6: a dataset of x and y value arrays.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class SimpleDataset : ChartDataset
    {
        DoubleArray xData = new DoubleArray();
        DoubleArray yData = new DoubleArray();

        public SimpleDataset() { }

        /// <summary>A dataset of the pairs (x[i], y[i]); the shorter array sets the count.</summary>
        public SimpleDataset(string name, double[] x, double[] y)
        {
            dataName = name;
            int n = Math.Min(x.Length, y.Length);
            for (int i = 0; i < n; i++)
            {
                xData.Add(x[i]);
                yData.Add(y[i]);
            }
        }

        public override int NumberDatapoints { get { return xData.Length; } }

        public override double GetXDataValue(int index) { return xData[index]; }

        /// <summary>The y value of a point; 0 outside the dataset.</summary>
        public override double GetYDataValue(int index) { return (index >= 0 && index < yData.Length) ? yData[index] : 0.0; }

        /// <summary>Removes all data points.</summary>
        public virtual void ResetBuffer()
        {
            xData.Clear();
            yData.Clear();
        }

        public override SimpleDataset Clone() { SimpleDataset d = new SimpleDataset(); d.Copy(this); return d; }

        public void Copy(SimpleDataset source)
        {
            base.Copy(source);
            xData = source.xData.Clone();
            yData = source.yData.Clone();
        }
    }
}
