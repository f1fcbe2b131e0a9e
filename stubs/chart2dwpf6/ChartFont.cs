// Stand-in for the charting library com.ixnerel.chart2dwpf6: a font (family name, size, style, weight).
using System;
using System.Windows;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Font of a text object: family name, size in device-independent units, style and weight.</summary>
    public class ChartFont
    {
        public ChartFont(string fontName, double fontSize, FontStyle fontStyle)
            : this(fontName, fontSize, fontStyle, FontWeights.Normal)
        {
        }

        public ChartFont(string fontName, double fontSize, FontStyle fontStyle, FontWeight fontWeight)
        {
            FontName = fontName;
            FontSize = fontSize;
            FontStyle = fontStyle;
            FontWeight = fontWeight;
        }

        public string FontName { get; set; }

        public double FontSize { get; set; }

        public FontStyle FontStyle { get; set; }

        public FontWeight FontWeight { get; set; }
    }
}
