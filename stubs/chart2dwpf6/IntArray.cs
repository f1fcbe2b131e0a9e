// Stand-in for the charting library com.ixnerel.chart2dwpf6: a growable array of ints.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    public class IntArray
    {
        List<int> items = new List<int>();

        public IntArray() { }

        public int Length
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count) items.RemoveRange(value, items.Count - value);
                while (items.Count < value) items.Add(0);
            }
        }

        public int this[int index] { get { return items[index]; } set { items[index] = value; } }

        public void Add(int value) { items.Add(value); }

        public void Delete(int index) { items.RemoveAt(index); }

        public void Clear() { items.Clear(); }

        /// <summary>Empties the array.</summary>
        public void Reset() { items.Clear(); }

        /// <summary>Sets every element to value; the length is kept.</summary>
        public void InitializeArray(int value)
        {
            for (int i = 0; i < items.Count; i++) items[i] = value;
        }

        public IntArray Clone() { IntArray a = new IntArray(); a.items.AddRange(items); return a; }

        public int[] GetElements() { return items.ToArray(); }
    }
}
