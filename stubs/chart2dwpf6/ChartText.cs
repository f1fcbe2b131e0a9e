// Stand-in for the charting library com.ixnerel.chart2dwpf6: a text object placed in a chart.
using System;
using System.Windows;
using System.Windows.Media;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A text string with its font, justification, rotation, nudge and background. The
    /// stand-in keeps the settings and estimates the text's bounding box; Draw paints nothing.</summary>
    public class ChartText : GraphObj
    {
        /// <summary>Font family used when no font is given.</summary>
        internal const string DefaultFontName = "Arial";

        protected ChartFont textFont = new ChartFont(DefaultFontName, 10, FontStyles.Normal);
        protected string textString = "";
        protected int xJust;
        protected int yJust;
        protected double textRotation;
        protected bool textBgMode;
        protected Color textBgColor = Colors.White;
        protected Point2D textNudge = new Point2D();

        public ChartText() { }

        /// <summary>A text at (x, y) in position type postype; xjust/yjust: 0 the text starts at the
        /// point, 1 it is centred on it, 2 it ends at it.</summary>
        public ChartText(PhysicalCoordinates transform, ChartFont font, string text, double x, double y,
            int postype, int xjust, int yjust, double rotation)
        {
            InitChartText(transform, font, text, x, y, postype, xjust, yjust, rotation);
        }

        /// <summary>Sets the coordinate system, font, text, location, justification and rotation.</summary>
        public void InitChartText(PhysicalCoordinates transform, ChartFont font, string text, double x, double y,
            int postype, int xjust, int yjust, double rotation)
        {
            chartObjScale = transform;
            if (font != null) textFont = font;
            textString = text ?? "";
            SetLocation(x, y, postype);
            xJust = xjust;
            yJust = yjust;
            textRotation = rotation;
        }

        /// <summary>A font like font with another size.</summary>
        public static ChartFont DeriveFont(ChartFont font, double size)
        {
            return new ChartFont(font.FontName, size, font.FontStyle, font.FontWeight);
        }

        public string TextString { get { return textString; } set { textString = value ?? ""; } }

        public ChartFont TextFont { get { return textFont; } set { textFont = value; } }

        /// <summary>True when the text background is filled with TextBgColor.</summary>
        public bool TextBgMode { get { return textBgMode; } set { textBgMode = value; } }

        public Color TextBgColor { get { return textBgColor; } set { textBgColor = value; } }

        /// <summary>Offset added to the text position, in device pixels.</summary>
        public Point2D TextNudge { get { return textNudge; } set { textNudge = value; } }

        /// <summary>True when a box outline is drawn around the text.</summary>
        public bool TextBoxMode { get; set; }

        /// <summary>Color of the box outline.</summary>
        public Color TextBoxColor { get; set; } = Colors.Black;

        /// <summary>Line width of the box outline.</summary>
        public double TextBoxLineWidth { get; set; } = 1.0;

        public int XJust { get { return xJust; } set { xJust = value; } }

        public int YJust { get { return yJust; } set { yJust = value; } }

        public virtual string GetTextString() { return textString; }

        public void SetTextString(string s) { TextString = s; }

        public void SetTextFont(ChartFont font) { textFont = font; }

        public void SetXJust(int xjust) { xJust = xjust; }

        public void SetYJust(int yjust) { yJust = yjust; }

        public void SetTextBgColor(Color c) { textBgColor = c; }

        public void SetTextBgMode(bool mode) { textBgMode = mode; }

        /// <summary>Sets the text color (the line color).</summary>
        public void SetColor(Color c) { LineColor = c; }

        public Color GetColor() { return LineColor; }

        /// <summary>Works out BoundingBoxRect (device pixels) from the location, the justification,
        /// the nudge and a size estimated from the font size and the text's lines.</summary>
        public void PreCalcTextBoundingBox()
        {
            string text = GetTextString() ?? "";
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines)
                longest = Math.Max(longest, line.Length);
            double size = (textFont != null ? textFont.FontSize : 10.0) * resizeMultiplier;
            double width = longest * size * 0.6;
            double height = lines.Length * size * 1.2;

            Point2D p = GetDeviceLocation();
            double x = p.X + textNudge.X - width * Justification(xJust);
            double y = p.Y + textNudge.Y - height * Justification(yJust);
            boundingBoxRect = new Rectangle2D(x, y, width, height);
        }

        /// <summary>Fraction of the size that lies before the point: 0, 0.5 or 1.</summary>
        static double Justification(int just)
        {
            return just == 1 ? 0.5 : just == 2 ? 1.0 : 0.0;
        }

        /// <summary>Paints nothing in the stand-in; works out BoundingBoxRect, so that hit tests
        /// see the text where it would be drawn.</summary>
        public override void Draw()
        {
            PreCalcTextBoundingBox();
        }

        /// <summary>BoundingBoxRect, worked out again.</summary>
        public Rectangle2D GetBoundingBox()
        {
            PreCalcTextBoundingBox();
            return boundingBoxRect;
        }

        public void Copy(ChartText source)
        {
            if (source == null) return;
            base.Copy(source);
            textFont = source.textFont;
            textString = source.textString;
            xJust = source.xJust;
            yJust = source.yJust;
            textRotation = source.textRotation;
            textBgMode = source.textBgMode;
            textBgColor = source.textBgColor;
            textNudge = source.textNudge.Clone();
            TextBoxMode = source.TextBoxMode;
            TextBoxColor = source.TextBoxColor;
            TextBoxLineWidth = source.TextBoxLineWidth;
        }
    }
}
