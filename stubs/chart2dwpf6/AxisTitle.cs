// Stand-in for the charting library com.ixnerel.chart2dwpf6: the title of an axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>The title of an axis; it takes the axis's coordinate system.</summary>
    public class AxisTitle : ChartText
    {
        public AxisTitle() { }

        public void SetTitleAxis(Axis axis)
        {
            if (axis != null) chartObjScale = axis.ChartObjScale;
        }
    }
}
