/*
 * Reports control-limit alarms for the table column the user presses on in an SPCChartBase chart.
 * Each stored rectangle is in physical coordinates. On each press it is shifted left by half the
 * numeric column spacing, converted to device coordinates and tested against a small square around
 * the cursor. A hit maps to a data record index, picks that record's control-limit entry and
 * re-checks the alarm on a clone. When the check yields a nonzero limit type, the chart data
 * raises its column alarm tool-tip event.
 */
using com.ixnerel.chart2dwpf6;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// ColumnAlarmToolTip
    /// </summary>
    public class ColumnAlarmToolTip : MouseListener
    {
        internal Point2D startMouseLocation = new Point2D();
        internal Point2D endMouseLocation = new Point2D();
        internal int toolTipMode = 2;
        /// <summary>
        /// Entry j matches table column j, which ShowColumnAlarmToolTip maps to record
        /// datatableStartIndex + j, so the order of additions matters.
        /// </summary>
        internal ArrayList columnRectangleList = new ArrayList();

        public const int COLUMNALARM_TOOLTIP = 1;
        public const int COLUMN_TOOLTIP = 2;

        public override int ErrorCheck(int nerror)
        {
            return (base.ErrorCheck(nerror));
        }

        private void InitDefaults()
        {
            this.PositionType = 3;
        }

        public void Copy(ColumnAlarmToolTip source)
        {
            if (source != null)
            {
                base.Copy(source);
                this.ButtonMask = source.ButtonMask;
                this.ObjEnable = source.ObjEnable;
            }
        }

        public override object Clone()
        {
            ColumnAlarmToolTip x = new ColumnAlarmToolTip();

            x.Copy(this);
            return (x);
        }

        public ColumnAlarmToolTip() : base()
        {
            InitDefaults();
        }

        public ColumnAlarmToolTip(SPCChartBase component)
            : base()
        {
            this.ChartObjComponent = component;
            InitDefaults();
        }

        public ColumnAlarmToolTip(SPCChartBase component, MouseButton buttonmask)
            : base()
        {
            this.ChartObjComponent = component;
            this.ButtonMask = buttonmask;
            InitDefaults();
        }

        /// <summary>
        /// Needs ChartObjComponent to be an SPCChartBase, because it is cast unconditionally.
        /// Nothing happens unless the object is enabled and the pressed button equals ButtonMask.
        /// </summary>
        public void ShowColumnAlarmToolTip(MouseButtonEventArgs mouseevent)
        {
            Point2D mouseLocation = new Point2D();
            SPCChartBase chartobj = (SPCChartBase)ChartObjComponent;
            double halfSpacing = (ChartObjComponent as SPCChartBase).ChartTable.NumericColumnSpacing / 2.0;

            mouseLocation.SetLocation(mouseevent.GetPosition(this.ChartObjComponent).X,
                                           mouseevent.GetPosition(this.ChartObjComponent).Y);

            if (ObjEnable == true &&
                this.GetMouseButtonPressed(mouseevent) == this.ButtonMask)
            {
                for (int j = 0; j < columnRectangleList.Count; j++)
                {
                    Rectangle2D temp = (Rectangle2D)columnRectangleList[j];
                    // The clone keeps the shift below from altering the stored rectangle, which is
                    // reused on every press.
                    temp = (Rectangle2D)temp.Clone();
                    // For example, X = 5 with a spacing of 1 becomes 4.5, so the hit area starts
                    // half a column left of the stored X.
                    temp.X = temp.X - (chartobj.ChartTable.NumericColumnSpacing / 2.0);

                    Rectangle2D deviceRect = (Rectangle2D)(((PhysicalCoordinates)(ChartObjComponent as SPCChartBase).ChartTable.DefaultCoordinates).ConvertRect(PhysicalCoordinates.PHYSICAL_TO_DEVICE, temp, 3));
                    // This is a 3x3 device-unit square centred on the cursor.
                    Rectangle2D hitRect = new Rectangle2D(mouseLocation.X - 1.0, mouseLocation.Y - 1.0, 3, 3);
                    if (deviceRect.Contains(hitRect))
                    {
                        // For example, a start index of 20 and column j = 3 give record 23.
                        int calculatedValueIndex = chartobj.chartData.datatableStartIndex + j;
                        // A column past the last record has no alarm entry.
                        if (calculatedValueIndex >= chartobj.chartData.CurrentNumberRecords)
                            continue;
                        int primaryIndex = chartobj.chartData.primaryControlLimitAlarms[calculatedValueIndex];
                        int secondaryIndex = chartobj.chartData.secondaryControlLimitAlarms[calculatedValueIndex];
                        int indx = 0;
                        // A nonzero primary alarm index takes precedence over the secondary one.
                        // When both are zero, entry 0 of controlLimitValues is used.
                        if (primaryIndex != 0)
                            indx = primaryIndex;
                        else
                            if (secondaryIndex != 0)
                            indx = secondaryIndex;

                        SPCControlLimitRecord clRecord = (SPCControlLimitRecord)chartobj.chartData.controlLimitValues[indx];
                        // CheckAlarm runs on a clone, so the shared control-limit record is not
                        // changed by it.
                        clRecord = (SPCControlLimitRecord)clRecord.Clone();
                        // Records beyond the source's calculated values are skipped, and the loop
                        // moves on to the next column.
                        if (calculatedValueIndex < clRecord.calculatedValueSrc.CalculatedValues.Length)
                        {
                            clRecord.CheckAlarm(clRecord.calculatedValueSrc.CalculatedValues[calculatedValueIndex], calculatedValueIndex);
                            // Only the first column whose check gives a nonzero limit type raises
                            // the event. Otherwise the scan continues through the remaining
                            // rectangles.
                            if (clRecord.controlLimitType != 0)
                            {
                                chartobj.ChartData.OnColumnAlarmToolTipEvent(clRecord, calculatedValueIndex);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every press is hit-tested here; the release, click, double-click and move handlers do
        /// nothing.
        /// </summary>
        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            ShowColumnAlarmToolTip(mouseevent);
        }

        public override void OnClick(MouseButtonEventArgs mouseevent)
        {

        }

        public override void OnDoubleClick(MouseButtonEventArgs mouseevent)
        {

        }

        public override void OnMouseMove(MouseEventArgs mouseevent)
        {

        }


        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {

        }


        /// <summary>
        /// Returns the ArrayList index, which is the column offset j used in
        /// ShowColumnAlarmToolTip.
        /// </summary>
        public int AddColumnRectangleItem(Rectangle2D rect)
        {
            return (columnRectangleList.Add(rect));
        }

        public ArrayList ColumnRectangleList
        {
            get
            {
                return (columnRectangleList);
            }
            set
            {
                columnRectangleList = value;
            }
        }
    }
}
