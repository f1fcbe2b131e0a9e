// Stand-in for the charting library com.ixnerel.chart2dwpf6: constants shared by axes, grids and titles.
using System;

namespace com.ixnerel.chart2dwpf6
{
    public static class QCChart2DConstants
    {
        /// <summary>Axis / grid along x (same value as ChartObj.X).</summary>
        public const int X_AXIS_TYPE = ChartObj.X;
        /// <summary>Axis / grid along y (same value as ChartObj.Y).</summary>
        public const int Y_AXIS_TYPE = ChartObj.Y;

        /// <summary>Grid drawn as lines.</summary>
        public const int LINE_GRID = 0;

        /// <summary>Tick direction: at right angles to the axis, on the side given by the sign (mirrored).</summary>
        public const int SIGNED_RIGHT_ANGLE = 1;

        /// <summary>Title kinds.</summary>
        public const int MAIN_CHART_TITLE = 0;
        public const int SUB_CHART_TITLE = 1;
        public const int BOTTOM_RIGHT_TITLE = 2;

        /// <summary>Tick rule: tick positions are kept but the marks are not drawn.</summary>
        public const ChartObj.TICK_RULE SUPPRESSED_TICK = ChartObj.TICK_RULE.SUPPRESSED_TICK;
    }
}
