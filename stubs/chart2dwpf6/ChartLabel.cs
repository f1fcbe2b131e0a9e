// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the label types (string, numeric, time, notes).
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A text used as a label or as a template for labels.</summary>
    public class ChartLabel : ChartText
    {
        public ChartLabel() { }

        public ChartLabel(PhysicalCoordinates transform, ChartFont font, string text, double x, double y,
            int postype, int xjust, int yjust, double rotation)
            : base(transform, font, text, x, y, postype, xjust, yjust, rotation)
        {
        }

        public override object Clone()
        {
            ChartLabel l = new ChartLabel();
            l.Copy(this);
            return l;
        }
    }
}
