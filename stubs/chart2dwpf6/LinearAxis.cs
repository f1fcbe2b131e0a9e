// Stand-in for the charting library com.ixnerel.chart2dwpf6: a linear numeric axis.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A linear axis along the x or y scale of its coordinate system.</summary>
    public class LinearAxis : Axis
    {
        public LinearAxis() { }

        /// <summary>Sets the coordinate system and direction and works out range and ticks.</summary>
        public void InitAxis(PhysicalCoordinates transform, int axistype)
        {
            chartObjScale = transform;
            axisType = axistype;
            CalcAutoAxis();
        }

        /// <summary>Takes the range from the coordinate system's scale in the axis direction, a tick
        /// spacing of 1, 2 or 5 times a power of ten (about ten ticks), the tick origin at the
        /// range start, the intercept at the start of the other scale, and works out the ticks.</summary>
        public virtual void CalcAutoAxis()
        {
            if (chartObjScale == null) return;
            double start, stop;
            if (axisType == QCChart2DConstants.X_AXIS_TYPE)
            {
                start = chartObjScale.ScaleStartX;
                stop = chartObjScale.ScaleStopX;
                AxisIntercept = chartObjScale.ScaleStartY;
            }
            else
            {
                start = chartObjScale.ScaleStartY;
                stop = chartObjScale.ScaleStopY;
                AxisIntercept = chartObjScale.ScaleStartX;
            }
            axisMin = Math.Min(start, stop);
            axisMax = Math.Max(start, stop);
            axisTickSpace = CalcTickSpace(axisMax - axisMin);
            axisTickOrigin = axisMin;
            CalcTickMarks();
        }

        /// <summary>The major tick spacing for a range.</summary>
        protected virtual double CalcTickSpace(double range)
        {
            return NiceStep(range);
        }
    }
}
