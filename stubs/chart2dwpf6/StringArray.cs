// Stand-in for the charting library com.ixnerel.chart2dwpf6: a growable array of strings.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    public class StringArray
    {
        List<string> items = new List<string>();

        public StringArray() { }

        public int Length
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count) items.RemoveRange(value, items.Count - value);
                while (items.Count < value) items.Add("");
            }
        }

        public string this[int index] { get { return items[index]; } set { items[index] = value; } }

        public void Add(string value) { items.Add(value); }

        public void Clear() { items.Clear(); }
    }
}
