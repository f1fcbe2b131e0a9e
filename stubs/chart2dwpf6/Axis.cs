// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the axis types.
using System;
using System.Collections;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>An axis: its direction, range, tick spacing and origin, where it crosses the other
    /// axis, its tick style, and the tick marks worked out from these.</summary>
    public class Axis : GraphObj
    {
        /// <summary>QCChart2DConstants.X_AXIS_TYPE or Y_AXIS_TYPE.</summary>
        protected int axisType = QCChart2DConstants.X_AXIS_TYPE;
        protected double axisMin;
        protected double axisMax = 1.0;
        protected double axisTickSpace = 0.1;
        protected double axisTickOrigin;
        protected ArrayList axisTicksArrayList = new ArrayList();

        public Axis() { }

        public double AxisMin { get { return axisMin; } set { axisMin = value; } }

        public double AxisMax { get { return axisMax; } set { axisMax = value; } }

        /// <summary>Distance between major ticks; setting it works out the ticks again.</summary>
        public double AxisTickSpace { get { return axisTickSpace; } set { axisTickSpace = value; CalcTickMarks(); } }

        /// <summary>Where the axis crosses the other axis, in the other axis's units.</summary>
        public double AxisIntercept { get; set; }

        public double AxisMajorTickLength { get; set; } = 5.0;

        public double AxisMinorTickLength { get; set; } = 3.0;

        /// <summary>Tick direction (e.g. QCChart2DConstants.SIGNED_RIGHT_ANGLE).</summary>
        public int AxisTickDir { get; set; }

        public ChartObj.TICK_RULE TickRule { get; set; } = ChartObj.TICK_RULE.OUTSIDE;

        /// <summary>The TickMark objects of the axis, in increasing position.</summary>
        public ArrayList AxisTicksArrayList { get { return axisTicksArrayList; } set { axisTicksArrayList = value; } }

        /// <summary>Sets the value a major tick falls on and works out the ticks again.</summary>
        public void SetAxisTickOrigin(double origin)
        {
            axisTickOrigin = origin;
            CalcTickMarks();
        }

        /// <summary>Fills AxisTicksArrayList with a major tick at every AxisTickOrigin + k * AxisTickSpace
        /// between AxisMin and AxisMax.</summary>
        protected void CalcTickMarks()
        {
            axisTicksArrayList = new ArrayList();
            double space = Math.Abs(axisTickSpace);
            if (space == 0.0 || double.IsNaN(space) || (axisMax - axisMin) / space > 10000)
                return;
            double eps = space * 1e-9;
            double first = axisTickOrigin + Math.Ceiling((axisMin - axisTickOrigin) / space - 1e-9) * space;
            for (double t = first; t <= axisMax + eps; t += space)
                axisTicksArrayList.Add(MakeTickMark(t));
        }

        /// <summary>The tick mark at position t.</summary>
        protected virtual TickMark MakeTickMark(double t)
        {
            return new TickMark(t, true);
        }

        /// <summary>1, 2 or 5 times a power of ten, near a tenth of the range (1 for an empty range).</summary>
        protected static double NiceStep(double range)
        {
            if (!(range > 0.0) || double.IsInfinity(range))
                return 1.0;
            double raw = range / 10.0;
            double magnitude = Math.Pow(10.0, Math.Floor(Math.Log10(raw)));
            double f = raw / magnitude;
            double nice = f <= 1.0 ? 1.0 : f <= 2.0 ? 2.0 : f <= 5.0 ? 5.0 : 10.0;
            return nice * magnitude;
        }
    }
}
