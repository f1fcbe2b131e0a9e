// Stand-in for the charting library com.ixnerel.chart2dwpf6: rubber-band zooming of a chart with the mouse.
using System;
using System.Windows.Input;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Rubber-band zoom: pressing ButtonMask inside the plot area starts a box at
    /// ZoomMinLocation, moving drags its other corner ZoomMaxLocation, releasing ends it (both in
    /// physical coordinates of ChartObjScale). With rescaling on, the release sets the scales of the
    /// coordinate system to the box (x when ZoomXEnable, y when ZoomYEnable) and redraws the view.
    /// The box itself is FillRectangleShape, a chart object whose BoundingBoxRect is the box in
    /// device pixels.</summary>
    public class ChartZoom : MouseListener
    {
        /// <summary>ErrorCheck start value: no error.</summary>
        public const int ERR_TEXT = 0;

        /// <summary>Zoom box types: the full box, only its x range (full y), only its y range (full x).</summary>
        public const int ZOOM_BOX = 0;
        public const int ZOOM_BOX_X = 1;
        public const int ZOOM_BOX_Y = 2;

        /// <summary>Ways a drag changes an existing box: none, move it whole, drag its left or right edge.</summary>
        public const int STRETCH_NONE = 0;
        public const int EVERYWHERE = 1;
        public const int STRETCH_X1 = 2;
        public const int STRETCH_X2 = 3;

        bool rescale;

        /// <summary>A zoom of the coordinate system transform in view component; brescale turns the
        /// rescale on release on.</summary>
        public ChartZoom(ChartView component, PhysicalCoordinates transform, bool brescale)
            : base(component)
        {
            chartObjScale = transform;
            rescale = brescale;
        }

        /// <summary>First corner of the box, in physical coordinates.</summary>
        public Point2D ZoomMinLocation { get; set; } = new Point2D();

        /// <summary>Second corner of the box, in physical coordinates.</summary>
        public Point2D ZoomMaxLocation { get; set; } = new Point2D();

        /// <summary>ZOOM_BOX, ZOOM_BOX_X or ZOOM_BOX_Y.</summary>
        public int ZoomBoxDrawMode { get; set; } = ZOOM_BOX;

        /// <summary>True while a new box is being dragged.</summary>
        public bool ZoomObjActive { get; set; }

        public bool ZoomXEnable { get; set; } = true;

        public bool ZoomYEnable { get; set; } = true;

        /// <summary>True when the zoom is driven by the chart's own zoom stack handling.</summary>
        public bool InternalZoomStackProcesssing { get; set; }

        /// <summary>True when the box is shown as a filled rectangle.</summary>
        public bool FillRectangleFlag { get; set; } = true;

        /// <summary>Width of the box in physical units along the zoomed direction.</summary>
        public double FillRectanglePhysWidth { get; set; }

        /// <summary>The chart object showing the box; null when there is none.</summary>
        public GraphObj FillRectangleShape { get; set; }

        /// <summary>Adds 1 to nerror when the zoom has no view or coordinate system.</summary>
        public override int ErrorCheck(int nerror)
        {
            if (chartObjComponent == null || chartObjScale == null)
                nerror++;
            return base.ErrorCheck(nerror);
        }

        /// <summary>The first corner of the box of the given type (ZOOM_BOX, ZOOM_BOX_X, ZOOM_BOX_Y);
        /// a one-direction box spans the whole scale in the other direction.</summary>
        public Point2D GetZoomMin(int zoomType)
        {
            return BoxCorner(ZoomMinLocation, zoomType, true);
        }

        /// <summary>The second corner of the box of the given type.</summary>
        public Point2D GetZoomMax(int zoomType)
        {
            return BoxCorner(ZoomMaxLocation, zoomType, false);
        }

        Point2D BoxCorner(Point2D p, int zoomType, bool first)
        {
            Point2D c = p.Clone();
            if (zoomType == ZOOM_BOX_X && chartObjScale != null)
                c.Y = first ? chartObjScale.ScaleStartY : chartObjScale.ScaleStopY;
            else if (zoomType == ZOOM_BOX_Y && chartObjScale != null)
                c.X = first ? chartObjScale.ScaleStartX : chartObjScale.ScaleStopX;
            return c;
        }

        /// <summary>Shows the box from (xmin, ymin) to (xmax, ymax), physical coordinates, as
        /// FillRectangleShape (made and added to the view when needed).</summary>
        public void DrawFillRectangle(double xmin, double ymin, double xmax, double ymax)
        {
            if (FillRectangleShape == null)
                FillRectangleShape = new ZoomBox();
            FillRectangleShape.ChartObjScale = chartObjScale;
            FillRectangleShape.ChartObjAttributes = chartObjAttributes;
            FillRectangleShape.SetLocation(xmin, ymin, PhysicalCoordinates.USER);
            Rectangle2D phys = new Rectangle2D(xmin, ymin, xmax - xmin, ymax - ymin);
            ZoomBox box = FillRectangleShape as ZoomBox;
            if (box != null)
                box.PhysRect = phys;
            if (chartObjScale != null)
            {
                if (chartObjComponent != null)
                    chartObjComponent.SizeCoordinates(chartObjScale);
                FillRectangleShape.BoundingBoxRect =
                    chartObjScale.ConvertRect(PhysicalCoordinates.DEV_POS, phys, PhysicalCoordinates.PHYS_POS);
            }
            if (chartObjComponent != null && !chartObjComponent.GetChartObjectsArrayList().Contains(FillRectangleShape))
                chartObjComponent.AddChartObject(FillRectangleShape);
        }

        /// <summary>The box DrawFillRectangle shows. It keeps its physical rectangle and works out
        /// its device-pixel BoundingBoxRect again on each Draw, so the box follows a resized view.</summary>
        class ZoomBox : GraphObj
        {
            internal Rectangle2D PhysRect = new Rectangle2D();

            public override void Draw()
            {
                if (chartObjScale == null)
                    return;
                if (chartObjComponent != null)
                    chartObjComponent.SizeCoordinates(chartObjScale);
                boundingBoxRect = chartObjScale.ConvertRect(PhysicalCoordinates.DEV_POS, PhysRect, PhysicalCoordinates.PHYS_POS);
            }
        }

        /// <summary>The mouse position in physical coordinates.</summary>
        Point2D PhysicalMousePos(MouseEventArgs mouseevent)
        {
            System.Windows.Point m = mouseevent.GetPosition(chartObjComponent);
            chartObjComponent.SizeCoordinates(chartObjScale);
            return chartObjScale.ConvertCoord(PhysicalCoordinates.PHYS_POS, new Point2D(m.X, m.Y), PhysicalCoordinates.DEV_POS);
        }

        /// <summary>Starts a new box when ButtonMask is pressed inside the plot area.</summary>
        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            if (ErrorCheck(ERR_TEXT) != 0 || !ObjEnable || GetMouseButtonPressed(mouseevent) != ButtonMask)
                return;
            System.Windows.Point m = mouseevent.GetPosition(chartObjComponent);
            if (!chartObjScale.GetPlotRect().Contains(m.X, m.Y))
                return;
            Point2D p = PhysicalMousePos(mouseevent);
            ZoomMinLocation.SetLocation(p.X, p.Y);
            ZoomMaxLocation.SetLocation(p.X, p.Y);
            ZoomObjActive = true;
        }

        /// <summary>Moves the free corner of a box being dragged and shows the box.</summary>
        public override void OnMouseMove(MouseEventArgs mouseevent)
        {
            if (!ZoomObjActive || ErrorCheck(ERR_TEXT) != 0)
                return;
            Point2D p = PhysicalMousePos(mouseevent);
            ZoomMaxLocation.SetLocation(p.X, p.Y);
            if (FillRectangleFlag)
            {
                Point2D min = GetZoomMin(ZoomBoxDrawMode);
                Point2D max = GetZoomMax(ZoomBoxDrawMode);
                DrawFillRectangle(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y), Math.Max(min.X, max.X), Math.Max(min.Y, max.Y));
            }
        }

        /// <summary>Ends a box being dragged; with rescaling on, zooms the coordinate system to it.</summary>
        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {
            if (!ZoomObjActive || ErrorCheck(ERR_TEXT) != 0)
                return;
            Point2D p = PhysicalMousePos(mouseevent);
            // The box's corners are ordered when the drag ends, so that a box dragged right to left
            // or upward has ZoomMinLocation <= ZoomMaxLocation, as a later move or stretch expects.
            Point2D start = ZoomMinLocation.Clone();
            ZoomMinLocation.SetLocation(Math.Min(start.X, p.X), Math.Min(start.Y, p.Y));
            ZoomMaxLocation.SetLocation(Math.Max(start.X, p.X), Math.Max(start.Y, p.Y));
            ZoomObjActive = false;
            if (!rescale)
                return;
            Point2D min = GetZoomMin(ZOOM_BOX);
            Point2D max = GetZoomMax(ZOOM_BOX);
            // A box without width or height (a click) leaves the scales as they are.
            if (ZoomXEnable && min.X != max.X)
            {
                chartObjScale.ScaleStartX = min.X;
                chartObjScale.ScaleStopX = max.X;
            }
            if (ZoomYEnable && min.Y != max.Y)
            {
                chartObjScale.ScaleStartY = min.Y;
                chartObjScale.ScaleStopY = max.Y;
            }
            if (FillRectangleShape != null)
            {
                chartObjComponent.DeleteChartObject(FillRectangleShape);
                FillRectangleShape = null;
            }
            chartObjComponent.UpdateDraw();
        }
    }
}
