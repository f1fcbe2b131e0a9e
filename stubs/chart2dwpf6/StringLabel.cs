// Stand-in for the charting library com.ixnerel.chart2dwpf6: a label showing a fixed string.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A label showing a fixed string.</summary>
    public class StringLabel : ChartLabel
    {
        public StringLabel() { }

        public StringLabel(PhysicalCoordinates transform)
        {
            chartObjScale = transform;
        }

        public StringLabel(PhysicalCoordinates transform, ChartFont font, string text, double x, double y,
            int postype, int xjust, int yjust, double rotation)
            : base(transform, font, text, x, y, postype, xjust, yjust, rotation)
        {
        }

        /// <summary>Left and top justified, not rotated.</summary>
        public StringLabel(PhysicalCoordinates transform, ChartFont font, string text, double x, double y, int postype)
            : base(transform, font, text, x, y, postype, 0, 0, 0.0)
        {
        }

        public StringLabel(ChartFont font, string text)
        {
            if (font != null) textFont = font;
            TextString = text;
        }

        public override object Clone()
        {
            StringLabel l = new StringLabel();
            l.Copy(this);
            return l;
        }
    }
}
