// Stand-in for the charting library com.ixnerel.chart2dwpf6: a rectangular array of doubles, row by row.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public class DoubleArray2D
    {
        double[,] items;

        public DoubleArray2D(int rows, int columns) { items = new double[rows, columns]; }

        public int NumRows { get { return items.GetLength(0); } }

        public int NumColumns { get { return items.GetLength(1); } }

        public double this[int row, int column] { get { return items[row, column]; } set { items[row, column] = value; } }

        /// <summary>A copy of row i as a plain array.</summary>
        public double[] GetRow(int i)
        {
            double[] row = new double[NumColumns];
            for (int j = 0; j < row.Length; j++) row[j] = items[i, j];
            return row;
        }

        /// <summary>A copy of row i as a DoubleArray.</summary>
        public DoubleArray GetRowObject(int i) { return new DoubleArray(GetRow(i)); }
    }
}
