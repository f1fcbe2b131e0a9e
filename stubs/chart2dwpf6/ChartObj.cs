// Stand-in for the charting library com.ixnerel.chart2dwpf6: the root of its object model.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Root of the chart objects: shared constants, cloning and error checking.</summary>
    public class ChartObj
    {
        public virtual object Clone() { ChartObj c = new ChartObj(); c.Copy(this); return c; }

        public void Copy(ChartObj source) { }

        public virtual int ErrorCheck(int nerror) { return nerror; }
    }
}
