// Stand-in for the charting library com.ixnerel.chart2dwpf6: a growable array of bools.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    public class BoolArray
    {
        List<bool> items = new List<bool>();

        public BoolArray() { }

        public int Length
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count) items.RemoveRange(value, items.Count - value);
                while (items.Count < value) items.Add(false);
            }
        }

        public bool this[int index] { get { return items[index]; } set { items[index] = value; } }

        public void Add(bool value) { items.Add(value); }

        public void Delete(int index) { items.RemoveAt(index); }

        public void Clear() { items.Clear(); }

        public BoolArray Clone() { BoolArray a = new BoolArray(); a.items.AddRange(items); return a; }
    }
}
