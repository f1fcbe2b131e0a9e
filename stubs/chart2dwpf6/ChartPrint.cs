// Stand-in for the charting library com.ixnerel.chart2dwpf6: printing a chart view.
using System;
using System.Windows.Controls;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Prints a chart view through the WPF print dialog.</summary>
    public class ChartPrint
    {
        ChartView chartView;

        public ChartPrint(ChartView chart)
        {
            chartView = chart;
        }

        /// <summary>Shows the print dialog and, when the user confirms, prints the view.</summary>
        public void DoPrintDialog()
        {
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
                dialog.PrintVisual(chartView, "Chart");
        }
    }
}
