// Stand-in for the charting library com.ixnerel.chart2dwpf6: the line, fill and symbol style of a chart object.
using System;
using System.Windows.Media;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Style of a chart object: line color, width and dash style, fill color and flag, and
    /// the symbol type and size used by plots that draw markers.</summary>
    public class ChartAttribute
    {
        /// <summary>Black, width 1, solid, no fill.</summary>
        public ChartAttribute() { }

        /// <summary>A line style without fill.</summary>
        public ChartAttribute(Color color, double lineWidth, DashStyle lineStyle)
        {
            PrimaryColor = color;
            LineWidth = lineWidth;
            LineStyle = lineStyle;
        }

        /// <summary>A line style with a fill color; the fill flag is set.</summary>
        public ChartAttribute(Color color, double lineWidth, DashStyle lineStyle, Color fillColor)
            : this(color, lineWidth, lineStyle)
        {
            FillColor = fillColor;
            FillFlag = true;
        }

        /// <summary>A solid line style without fill.</summary>
        public ChartAttribute(Color color, double lineWidth)
            : this(color, lineWidth, DashStyles.Solid)
        {
        }

        /// <summary>Line (and symbol outline) color.</summary>
        public Color PrimaryColor { get; set; } = Colors.Black;

        public double LineWidth { get; set; } = 1.0;

        public DashStyle LineStyle { get; set; } = DashStyles.Solid;

        public Color FillColor { get; set; } = Colors.White;

        /// <summary>True when areas and symbols are filled with FillColor.</summary>
        public bool FillFlag { get; set; }

        /// <summary>Symbol size in device units.</summary>
        public double SymbolSize { get; set; } = 8.0;

        /// <summary>Symbol number; 0 is no symbol.</summary>
        public int SymbolType { get; set; }

        public Color GetFillColor() { return FillColor; }

        public void SetFillColor(Color c) { FillColor = c; }

        public bool GetFillFlag() { return FillFlag; }

        public void SetFillFlag(bool fillflag) { FillFlag = fillflag; }

        public void SetPrimaryColor(Color c) { PrimaryColor = c; }

        public void SetSymbolSize(double size) { SymbolSize = size; }

        public void Copy(ChartAttribute source)
        {
            if (source == null) return;
            PrimaryColor = source.PrimaryColor;
            LineWidth = source.LineWidth;
            LineStyle = source.LineStyle;
            FillColor = source.FillColor;
            FillFlag = source.FillFlag;
            SymbolSize = source.SymbolSize;
            SymbolType = source.SymbolType;
        }

        public ChartAttribute Clone()
        {
            ChartAttribute a = new ChartAttribute();
            a.Copy(this);
            return a;
        }
    }
}
