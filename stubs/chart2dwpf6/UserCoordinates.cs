// Stand-in for the charting library com.ixnerel.chart2dwpf6: the device (pixel) space of a chart view.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Device space: the size in pixels of the view the coordinate system draws into.
    /// The view sets it (SetDeviceSize) before drawing or converting; it starts as 1 x 1.</summary>
    public class UserCoordinates : ChartObj
    {
        protected double deviceWidth = 1.0;
        protected double deviceHeight = 1.0;

        public UserCoordinates() { }

        /// <summary>Sets the size in pixels of the view.</summary>
        public void SetDeviceSize(double width, double height)
        {
            deviceWidth = width;
            deviceHeight = height;
        }
    }
}
