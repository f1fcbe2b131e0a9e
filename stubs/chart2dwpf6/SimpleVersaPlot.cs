// Stand-in for the charting library com.ixnerel.chart2dwpf6: a plot that draws as lines, symbols, bars or a filled area.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A line-marker plot whose PlotType picks how it draws (for example
    /// ProcessVariablePlot.PLOTTYPE_CUSUM); a filled plot fills down to FillBaseValue, bars are
    /// BarThickness wide.</summary>
    public class SimpleVersaPlot : SimpleLineMarkerPlot
    {
        public SimpleVersaPlot() { }

        /// <summary>Lines with symbols.</summary>
        public SimpleVersaPlot(PhysicalCoordinates transform, SimpleDataset dataset, int plotSymbol,
            ChartAttribute lineAttrib, ChartAttribute symbolAttrib, double barThickness)
            : base(transform, dataset, plotSymbol, lineAttrib, symbolAttrib)
        {
            BarThickness = barThickness;
        }

        /// <summary>Symbols only; symbolAttrib is also the plot's attributes.</summary>
        public SimpleVersaPlot(PhysicalCoordinates transform, SimpleDataset dataset, int plotSymbol, ChartAttribute symbolAttrib)
            : base(transform, dataset, plotSymbol, symbolAttrib, symbolAttrib)
        {
        }

        /// <summary>Lines only.</summary>
        public SimpleVersaPlot(PhysicalCoordinates transform, SimpleDataset dataset, ChartAttribute lineAttrib)
            : base(transform, dataset, 0, lineAttrib, null)
        {
        }

        public int PlotType { get; set; }

        /// <summary>The value a filled plot is filled down (or up) to.</summary>
        public double FillBaseValue { get; set; }

        public double BarThickness { get; set; }

        public void Copy(SimpleVersaPlot source)
        {
            if (source == null) return;
            base.Copy(source);
            PlotType = source.PlotType;
            FillBaseValue = source.FillBaseValue;
            BarThickness = source.BarThickness;
        }

        public override object Clone()
        {
            SimpleVersaPlot p = new SimpleVersaPlot();
            p.Copy(this);
            return p;
        }
    }
}
