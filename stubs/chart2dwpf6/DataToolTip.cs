// Stand-in for the charting library com.ixnerel.chart2dwpf6: a tooltip showing the data point nearest to the mouse.
using System;
using System.Windows.Input;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>On a press of ButtonMask, finds the data point of the view's plots nearest to the
    /// mouse (in device pixels) and shows its x and y, formatted by XValueTemplate and
    /// YValueTemplate, in TextTemplate placed at the mouse. The release hides it again.</summary>
    public class DataToolTip : MouseListener
    {
        NumericLabel textTemplate = new NumericLabel();
        NumericLabel yValueTemplate = new NumericLabel();
        ChartLabel xValueTemplate = new NumericLabel();
        NearestPointData nearestPoint = new NearestPointData();
        ChartPlot selectedPlot;
        Point2D actualCursorPosition = new Point2D();

        public DataToolTip()
        {
            textTemplate.SetTextBgMode(true);
        }

        /// <summary>The label the tooltip text is shown in.</summary>
        public NumericLabel TextTemplate { get { return textTemplate; } set { textTemplate = value; } }

        /// <summary>Formats the y value.</summary>
        public NumericLabel YValueTemplate { get { return yValueTemplate; } set { yValueTemplate = value; } }

        /// <summary>0 no text, 1 the x value, 2 the y value, 3 both (x, y).</summary>
        public int DataToolTipFormat { get; set; } = 3;

        /// <summary>Mouse position of the last press, in device pixels.</summary>
        public Point2D MousePos { get; set; } = new Point2D();

        /// <summary>True while the tooltip is shown.</summary>
        public bool TooltipActive { get; set; }

        /// <summary>Width limit of the tooltip text, in characters.</summary>
        public double TooltipMaxWidth { get; set; } = 40;

        public NumericLabel GetYValueTemplate() { return yValueTemplate; }

        /// <summary>Sets the template that formats the x value: a NumericLabel formats it as a
        /// number, a TimeLabel formats the time of the nearest event.</summary>
        public void SetXValueTemplate(ChartLabel template) { xValueTemplate = template; }

        /// <summary>The nearest point of the last search.</summary>
        public NearestPointData GetNearestPoint() { return nearestPoint; }

        /// <summary>The plot of the nearest point; null when none was found.</summary>
        public ChartPlot GetSelectedPlotObj() { return selectedPlot; }

        /// <summary>The dataset of the nearest point; null when none was found.</summary>
        public ChartDataset GetSelectedDataset() { return selectedPlot == null ? null : selectedPlot.GetDataset(); }

        /// <summary>The coordinate system of the nearest point's plot; null when none was found.</summary>
        public PhysicalCoordinates GetSelectedCoordinateSystem() { return selectedPlot == null ? null : selectedPlot.ChartObjScale; }

        /// <summary>The mouse position of the last press in the selected plot's physical coordinates.</summary>
        public Point2D GetActualCursorPosition() { return actualCursorPosition; }

        /// <summary>Searches the enabled plots of the view for the point nearest to MousePos, in
        /// device pixels; sets the nearest point data and the selected plot.</summary>
        void FindNearestPoint()
        {
            nearestPoint = new NearestPointData();
            selectedPlot = null;
            if (chartObjComponent == null)
                return;
            double best = double.MaxValue;
            foreach (object o in chartObjComponent.GetChartObjectsArrayList())
            {
                ChartPlot plot = o as ChartPlot;
                if (plot == null || plot.ChartObjEnable == 0 || plot.ChartObjScale == null || plot.GetDataset() == null)
                    continue;
                ChartDataset d = plot.GetDataset();
                chartObjComponent.SizeCoordinates(plot.ChartObjScale);
                for (int i = 0; i < d.NumberDatapoints; i++)
                {
                    double x = d.GetXDataValue(i);
                    double y = d.GetYDataValue(i);
                    if (!ChartSupport.BGoodValue(x) || !ChartSupport.BGoodValue(y))
                        continue;
                    Point2D dev = plot.ChartObjScale.ConvertCoord(PhysicalCoordinates.DEV_POS, new Point2D(x, y), plot.GetPositionType());
                    double dx = dev.X - MousePos.X;
                    double dy = dev.Y - MousePos.Y;
                    double dist = dx * dx + dy * dy;
                    if (dist < best)
                    {
                        best = dist;
                        selectedPlot = plot;
                        nearestPoint.NearestPoint = new Point2D(x, y);
                        nearestPoint.NearestPointIndex = i;
                        nearestPoint.NearestPointValid = true;
                    }
                }
            }
            if (selectedPlot != null)
                actualCursorPosition = selectedPlot.ChartObjScale.ConvertCoord(selectedPlot.GetPositionType(), MousePos, PhysicalCoordinates.DEV_POS);
        }

        /// <summary>The nearest point's x and y as DataToolTipFormat asks, "x, y" for both.</summary>
        public string MakeDefaultDataToolTipString()
        {
            if (!nearestPoint.NearestPointValid)
                return "";
            string xs = FormatX();
            string ys = yValueTemplate != null ? yValueTemplate.FormatNumber(nearestPoint.NearestPoint.Y)
                                               : nearestPoint.NearestPoint.Y.ToString();
            switch (DataToolTipFormat)
            {
                case 1: return xs;
                case 2: return ys;
                case 3: return xs + ", " + ys;
                default: return "";
            }
        }

        string FormatX()
        {
            double x = nearestPoint.NearestPoint.X;
            EventSimpleDataset events = GetSelectedDataset() as EventSimpleDataset;
            ChartEvent e = events != null ? events[nearestPoint.NearestPointIndex] : null;
            TimeLabel timeTemplate = xValueTemplate as TimeLabel;
            if (timeTemplate != null && e != null && e.EventTime != null)
                return timeTemplate.FormatTime(e.EventTime);
            if (e != null)
                x = e.XNumericDisplayValue;
            NumericLabel numTemplate = xValueTemplate as NumericLabel;
            return numTemplate != null ? numTemplate.FormatNumber(x) : x.ToString();
        }

        /// <summary>Puts the tooltip text into TextTemplate at the mouse and marks the tooltip shown.</summary>
        public override void Draw()
        {
            if (selectedPlot == null)
                return;
            string text = MakeDefaultDataToolTipString();
            textTemplate.SetTextString(text);
            if (text.Length == 0)
                return;
            textTemplate.SetChartObjScale(selectedPlot.ChartObjScale);
            textTemplate.SetLocation(MousePos.X, MousePos.Y, PhysicalCoordinates.DEV_POS);
            textTemplate.ChartObjComponent = chartObjComponent;
            textTemplate.SetChartObjEnable(1);
            textTemplate.Draw();
            TooltipActive = true;
        }

        /// <summary>On a press of ButtonMask: finds the nearest point and shows the tooltip.</summary>
        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            if (!ObjEnable || chartObjComponent == null || GetMouseButtonPressed(mouseevent) != ButtonMask)
                return;
            System.Windows.Point m = mouseevent.GetPosition(chartObjComponent);
            MousePos = new Point2D(m.X, m.Y);
            FindNearestPoint();
            Draw();
        }

        /// <summary>Hides the tooltip.</summary>
        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {
            if (!TooltipActive)
                return;
            textTemplate.SetChartObjEnable(0);
            TooltipActive = false;
        }

        public void Copy(DataToolTip source)
        {
            if (source == null) return;
            base.Copy(source);
            textTemplate = (NumericLabel)source.textTemplate.Clone();
            yValueTemplate = (NumericLabel)source.yValueTemplate.Clone();
            xValueTemplate = source.xValueTemplate == null ? null : (ChartLabel)source.xValueTemplate.Clone();
            DataToolTipFormat = source.DataToolTipFormat;
            TooltipMaxWidth = source.TooltipMaxWidth;
        }
    }
}
