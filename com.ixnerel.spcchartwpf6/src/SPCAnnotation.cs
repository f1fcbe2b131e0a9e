using System;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// An annotation of an SPC chart: a text placed at a data point, moved TextOffset device
    /// units away from it in the direction of its edge justification, with an optional line
    /// (lineObj) from the point to the text.
    /// </summary>
    public class SPCAnnotation : ChartText
    {
        // Unit directions, in device units (y down), of the edge justifications TOP (0), BOTTOM
        // (1), LEFT (2), RIGHT (3), UP_RIGHT_DIAGONAL (4), UP_LEFT_DIAGONAL (5),
        // DOWN_RIGHT_DIAGONAL (6), DOWN_LEFT_DIAGONAL (7) and CENTER (8). Any other
        // justification is treated as CENTER.
        static readonly double diagonal = Math.Sqrt(0.5);
        static readonly double[] directionX = { 0, 0, -1, 1, diagonal, -diagonal, diagonal, -diagonal, 0 };
        static readonly double[] directionY = { -1, 1, 0, 0, -diagonal, -diagonal, diagonal, diagonal, 0 };

        /// <summary>
        /// The line from the data point to the text; shown only when the annotation was created
        /// with its line on.
        /// </summary>
        internal SimpleLinePlot lineObj;

        int edgeJust;
        double textOffset;

        /// <summary>
        /// Creates the annotation text at the data point (x, y), in physical coordinates, placed on
        /// the side of the point given by just (ChartObj.TOP, ChartObj.DOWN_RIGHT_DIAGONAL ...).
        /// When showline is true a line joins the point and the text.
        /// </summary>
        public SPCAnnotation(ChartFont font, string text, double x, double y, int just, bool showline)
            : base(null, font, text, x, y, PhysicalCoordinates.USER, 1, 1, 0.0)
        {
            edgeJust = just;
            lineObj = new SimpleLinePlot();
            lineObj.ChartObjEnable = showline ? 1 : 0;
            PlaceText();
        }

        /// <summary>
        /// Justifies the text so that it lies beyond the offset point, on the side given by the
        /// edge justification, and nudges it TextOffset device units away from the data point.
        /// </summary>
        void PlaceText()
        {
            double dx = 0;
            double dy = 0;
            if ((edgeJust >= 0) && (edgeJust < directionX.Length))
            {
                dx = directionX[edgeJust];
                dy = directionY[edgeJust];
            }
            // 0: the text starts at the point, 1: it is centred on it, 2: it ends at it.
            XJust = (dx > 0) ? 0 : ((dx < 0) ? 2 : 1);
            YJust = (dy > 0) ? 0 : ((dy < 0) ? 2 : 1);
            TextNudge = new Point2D(dx * textOffset, dy * textOffset);
        }

        /// <summary>
        /// Places the annotation, and its line, in the given coordinate system.
        /// </summary>
        public override void SetChartObjScale(PhysicalCoordinates coords)
        {
            base.SetChartObjScale(coords);
            lineObj.SetChartObjScale(coords);
        }

        /// <summary>
        /// Draws the line from the data point to the nudged text position, then the text.
        /// </summary>
        public override void Draw()
        {
            if ((lineObj.ChartObjEnable == 1) && (chartObjScale != null))
            {
                Point2D start = GetLocation();
                Point2D devicestart = GetDeviceLocation();
                Point2D deviceend = new Point2D(devicestart.X + TextNudge.X, devicestart.Y + TextNudge.Y);
                // PHYSICAL_TO_DEVICE (0) is also the position type of device units.
                Point2D end = chartObjScale.ConvertCoord(PhysicalCoordinates.USER, deviceend, PhysicalCoordinates.PHYSICAL_TO_DEVICE);
                double[] xvalues = { start.X, end.X };
                double[] yvalues = { start.Y, end.Y };
                lineObj.SetDataset(new SimpleDataset("Annotation", xvalues, yvalues));
                lineObj.ChartObjClipping = ChartObjClipping;
                lineObj.Draw();
            }
            base.Draw();
        }

        /// <summary>
        /// Distance, in device units, between the data point and the text.
        /// </summary>
        public double TextOffset
        {
            get { return textOffset; }
            set
            {
                textOffset = value;
                PlaceText();
            }
        }
    }
}
