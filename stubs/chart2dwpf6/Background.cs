// Stand-in for the charting library com.ixnerel.chart2dwpf6: the background of the graph or plot area.
using System;
using System.Windows.Media;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A filled background: BackgroundType 0 covers the whole graph area of the view,
    /// 1 the plot area of the coordinate system. The fill is that of ChartObjAttributes.</summary>
    public class Background : GraphObj
    {
        public Background() { }

        public Background(PhysicalCoordinates transform, int backgroundType, ChartAttribute attrib)
        {
            chartObjScale = transform;
            BackgroundType = backgroundType;
            chartObjAttributes = attrib;
        }

        /// <summary>0 = graph area, 1 = plot area.</summary>
        public int BackgroundType { get; set; }

        /// <summary>Fill color; the fill color of the attributes.</summary>
        public Color FillColor { get { return chartObjAttributes.FillColor; } set { chartObjAttributes.FillColor = value; } }

        /// <summary>Sets the coordinate system, type and a solid fill color.</summary>
        public void InitBackground(PhysicalCoordinates transform, int backgroundType, Color color)
        {
            chartObjScale = transform;
            BackgroundType = backgroundType;
            chartObjAttributes = new ChartAttribute(color, 1.0, DashStyles.Solid, color);
        }
    }
}
