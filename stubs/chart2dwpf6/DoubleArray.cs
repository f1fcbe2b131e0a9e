// Stand-in for the charting library com.ixnerel.chart2dwpf6: a growable array of doubles.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    public class DoubleArray
    {
        List<double> items = new List<double>();

        public DoubleArray() { }

        /// <summary>An array of n zeros.</summary>
        public DoubleArray(int n) { Resize(n); }

        public DoubleArray(double[] values) { items.AddRange(values); }

        public DoubleArray(DoubleArray source) { Copy(source); }

        public int Length { get { return items.Count; } set { Resize(value); } }

        public double this[int index] { get { return items[index]; } set { items[index] = value; } }

        public void Add(double value) { items.Add(value); }

        public void Delete(int index) { items.RemoveAt(index); }

        public void Clear() { items.Clear(); }

        /// <summary>Grows with zeros or truncates to n elements.</summary>
        public void Resize(int n)
        {
            if (n < items.Count) items.RemoveRange(n, items.Count - n);
            while (items.Count < n) items.Add(0.0);
        }

        public void Copy(DoubleArray source) { items = new List<double>(source.items); }

        public DoubleArray Clone() { return new DoubleArray(this); }

        public double[] GetElements() { return items.ToArray(); }
    }
}
