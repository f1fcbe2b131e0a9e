// Stand-in for the charting library com.ixnerel.chart2dwpf6: a line plot with a symbol at each point.
using System;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>A line through the points with a symbol at each point; the line uses
    /// ChartObjAttributes, the symbols SymbolAttributes (type PlotSymbol).</summary>
    public class SimpleLineMarkerPlot : SimplePlot
    {
        protected ChartAttribute symbolAttributes = new ChartAttribute();

        public SimpleLineMarkerPlot() { }

        public SimpleLineMarkerPlot(PhysicalCoordinates transform, SimpleDataset dataset, int plotSymbol,
            ChartAttribute lineAttrib, ChartAttribute symbolAttrib)
            : base(transform, dataset, lineAttrib)
        {
            PlotSymbol = plotSymbol;
            if (symbolAttrib != null) symbolAttributes = symbolAttrib;
        }

        public ChartAttribute SymbolAttributes { get { return symbolAttributes; } set { symbolAttributes = value; } }

        /// <summary>Symbol number drawn at each point.</summary>
        public int PlotSymbol { get; set; }

        /// <summary>Segment attributes style the symbols, so a point without its own takes SymbolAttributes.</summary>
        protected override ChartAttribute DefaultSegmentAttributes { get { return symbolAttributes; } }

        public void Copy(SimpleLineMarkerPlot source)
        {
            if (source == null) return;
            base.Copy(source);
            symbolAttributes = source.symbolAttributes.Clone();
            PlotSymbol = source.PlotSymbol;
        }
    }
}
