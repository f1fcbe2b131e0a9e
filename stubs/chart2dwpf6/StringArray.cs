// Stand-in for the charting library com.ixnerel.chart2dwpf6: a growable array of strings.
using System;
using System.Collections.Generic;

namespace com.ixnerel.chart2dwpf6
{
    public class StringArray
    {
        List<string> items = new List<string>();

        public StringArray() { }

        /// <summary>An array of n empty strings.</summary>
        public StringArray(int n) { Length = n; }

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

        public void Delete(int index) { items.RemoveAt(index); }

        public void Clear() { items.Clear(); }

        public StringArray Clone() { StringArray a = new StringArray(); a.items.AddRange(items); return a; }

        public string[] GetElements() { return items.ToArray(); }
    }
}
