// Stand-in for the charting library com.ixnerel.chart2dwpf6: the root of its object model.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Root of the chart objects: shared constants, cloning and error checking.
    /// Holds no WPF type, so data classes derived from it run without WPF.</summary>
    public class ChartObj
    {
        /// <summary>Tick placement rules of an axis.</summary>
        public enum TICK_RULE
        {
            /// <summary>No tick marks.</summary>
            NONE,
            /// <summary>Ticks outside the plot area.</summary>
            OUTSIDE,
            /// <summary>Ticks outside, spaced from the axis base value.</summary>
            USEBASE_OUTSIDE,
            /// <summary>One tick per event division of an event axis.</summary>
            EVENT_DIVISIONS,
            /// <summary>Ticks on whole time units of a time axis.</summary>
            TICK_TIME,
            /// <summary>Tick positions are calculated but the marks are not drawn.</summary>
            SUPPRESSED_TICK
        }

        /// <summary>X axis / X direction.</summary>
        public const int X = 0;
        /// <summary>Y axis / Y direction.</summary>
        public const int Y = 1;

        /// <summary>Placement above the reference point.</summary>
        public const int TOP = 0;
        /// <summary>Placement down and to the right of the reference point.</summary>
        public const int DOWN_RIGHT_DIAGONAL = 6;

        public virtual object Clone() { ChartObj c = new ChartObj(); c.Copy(this); return c; }

        /// <summary>ChartObj itself has no state to copy.</summary>
        public void Copy(ChartObj source) { }

        /// <summary>Returns the error code passed in; derived classes add their own checks.</summary>
        public virtual int ErrorCheck(int nerror) { return nerror; }
    }
}
