// Stand-in for the charting library com.ixnerel.chart2dwpf6: the title of an axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>The title of an axis; it takes the axis's coordinate system.</summary>
    public class AxisTitle : ChartText
    {
        Axis titleAxis;

        public AxisTitle() { }

        public void SetTitleAxis(Axis axis)
        {
            titleAxis = axis;
            if (axis != null) chartObjScale = axis.ChartObjScale;
        }

        public void Copy(AxisTitle source)
        {
            if (source == null) return;
            base.Copy(source);
            titleAxis = source.titleAxis;
        }

        public override object Clone()
        {
            AxisTitle t = new AxisTitle();
            t.Copy(this);
            return t;
        }
    }
}
