// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the plots of one simple dataset.
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A plot of one SimpleDataset, with optional per-point (segment) attributes that
    /// override the plot's own attributes point by point.</summary>
    public class SimplePlot : ChartPlot
    {
        protected List<ChartAttribute> segmentAttributes = new List<ChartAttribute>();

        public SimplePlot() { }

        public SimplePlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute attrib)
        {
            chartObjScale = transform;
            this.dataset = dataset;
            if (attrib != null) chartObjAttributes = attrib;
        }

        /// <summary>0 = straight lines between points, other values = steps.</summary>
        public int StepMode { get; set; }

        /// <summary>Clipping shortcut mode; 0 = off.</summary>
        public int FastClipMode { get; set; }

        public void SetDataset(SimpleDataset dataset) { this.dataset = dataset; }

        /// <summary>Attributes of point i when no segment attribute is set for it.</summary>
        protected virtual ChartAttribute DefaultSegmentAttributes { get { return chartObjAttributes; } }

        /// <summary>The attributes of point i: its segment attributes when set, else the default.</summary>
        public ChartAttribute GetSegmentAttributes(int i)
        {
            if (i >= 0 && i < segmentAttributes.Count && segmentAttributes[i] != null)
                return segmentAttributes[i];
            return DefaultSegmentAttributes;
        }

        public void SetSegmentAttributes(int i, ChartAttribute attrib)
        {
            while (segmentAttributes.Count <= i)
                segmentAttributes.Add(null);
            segmentAttributes[i] = attrib;
        }

        /// <summary>Gives each of the first n points its own copy of attrib.</summary>
        public void InitSegmentAttributes(ChartAttribute attrib, int n)
        {
            segmentAttributes = new List<ChartAttribute>(n);
            for (int i = 0; i < n; i++)
                segmentAttributes.Add(attrib.Clone());
        }

        /// <summary>Fills point i with color c.</summary>
        public void SetSegmentFillColor(int i, Color c)
        {
            ChartAttribute a = GetSegmentAttributes(i).Clone();
            a.FillColor = c;
            a.FillFlag = true;
            SetSegmentAttributes(i, a);
        }

        public void Copy(SimplePlot source)
        {
            if (source == null) return;
            base.Copy(source);
            StepMode = source.StepMode;
            FastClipMode = source.FastClipMode;
            segmentAttributes = new List<ChartAttribute>();
            foreach (ChartAttribute a in source.segmentAttributes)
                segmentAttributes.Add(a == null ? null : a.Clone());
        }
    }
}
