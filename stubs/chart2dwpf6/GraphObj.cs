// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of every object placed in a chart view.
using System;
using System.Windows.Media;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Base of the objects a ChartView holds: the view it belongs to, its coordinate system,
    /// its style, its location and its enable, clipping and ordering settings. The stand-in keeps
    /// these settings; Draw paints nothing.</summary>
    public class GraphObj : ChartObj
    {
        /// <summary>The view the object belongs to (same storage as ChartObjComponent).</summary>
        protected ChartView chartObjComponent;
        protected PhysicalCoordinates chartObjScale;
        protected ChartAttribute chartObjAttributes = new ChartAttribute();
        protected Point2D location = new Point2D();
        protected int positionType = PhysicalCoordinates.USER;
        protected Rectangle2D boundingBoxRect = new Rectangle2D();
        protected double resizeMultiplier = 1.0;

        public GraphObj() { }

        /// <summary>The view the object belongs to.</summary>
        public ChartView ChartObjComponent { get { return chartObjComponent; } set { chartObjComponent = value; } }

        /// <summary>The coordinate system the object is placed in.</summary>
        public PhysicalCoordinates ChartObjScale { get { return chartObjScale; } set { chartObjScale = value; } }

        public ChartAttribute ChartObjAttributes { get { return chartObjAttributes; } set { chartObjAttributes = value; } }

        /// <summary>1 = shown, 0 = hidden; other values are kept as given.</summary>
        public int ChartObjEnable { get; set; } = 1;

        /// <summary>Clipping mode (PhysicalCoordinates.NO_GRAPH_CLIP = not clipped).</summary>
        public int ChartObjClipping { get; set; } = 1;

        /// <summary>Type code of the object.</summary>
        public int ChartObjType { get; set; }

        /// <summary>How the user may move the object; 0 = not moveable.</summary>
        public int MoveableType { get; set; }

        /// <summary>Position type of the location: 0 device, 1 physical (USER), 3 normalized view units.</summary>
        public int PositionType { get { return positionType; } set { positionType = value; } }

        /// <summary>Drawing order; higher values are drawn later.</summary>
        public int ZOrder { get; set; } = 50;

        /// <summary>The area covered by the object, in device pixels.</summary>
        public Rectangle2D BoundingBoxRect { get { return boundingBoxRect; } set { boundingBoxRect = value; } }

        /// <summary>Line color; the primary color of the attributes.</summary>
        public Color LineColor { get { return chartObjAttributes.PrimaryColor; } set { chartObjAttributes.PrimaryColor = value; } }

        /// <summary>Line width; the line width of the attributes.</summary>
        public double LineWidth { get { return chartObjAttributes.LineWidth; } set { chartObjAttributes.LineWidth = value; } }

        public virtual void SetChartObjComponent(ChartView component) { chartObjComponent = component; }

        public virtual void SetChartObjScale(PhysicalCoordinates coords) { chartObjScale = coords; }

        public void SetChartObjAttributes(ChartAttribute attrib) { chartObjAttributes = attrib; }

        public void SetChartObjEnable(int enable) { ChartObjEnable = enable; }

        public int GetChartObjEnable() { return ChartObjEnable; }

        /// <summary>Scale factor for sizes (fonts, symbols) when the view is resized.</summary>
        public virtual void SetResizeMultiplier(double r) { resizeMultiplier = r; }

        /// <summary>Places the object at (x, y) given in position type postype.</summary>
        public void SetLocation(double x, double y, int postype)
        {
            location = new Point2D(x, y);
            positionType = postype;
        }

        /// <summary>The location, in the object's position type.</summary>
        public Point2D GetLocation() { return location; }

        /// <summary>The location converted to device pixels (unchanged when there is no coordinate system).</summary>
        protected Point2D GetDeviceLocation()
        {
            if (chartObjScale == null)
                return location.Clone();
            if (chartObjComponent != null)
                chartObjComponent.SizeCoordinates(chartObjScale);
            return chartObjScale.ConvertCoord(PhysicalCoordinates.DEV_POS, location, positionType);
        }

        /// <summary>Paints the object; the stand-in paints nothing.</summary>
        public virtual void Draw() { }

        public void Copy(GraphObj source)
        {
            if (source == null) return;
            base.Copy(source);
            chartObjComponent = source.chartObjComponent;
            chartObjScale = source.chartObjScale;
            chartObjAttributes = source.chartObjAttributes.Clone();
            location = source.location.Clone();
            positionType = source.positionType;
            boundingBoxRect = source.boundingBoxRect.Clone();
            resizeMultiplier = source.resizeMultiplier;
            ChartObjEnable = source.ChartObjEnable;
            ChartObjClipping = source.ChartObjClipping;
            ChartObjType = source.ChartObjType;
            MoveableType = source.MoveableType;
            ZOrder = source.ZOrder;
        }
    }
}
