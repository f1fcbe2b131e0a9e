/*
 * Shows a pop-up text box with an alarm label's long text when the user presses the configured
 * mouse button over one of the registered labels. The labels live in alarmList. Each press is
 * hit-tested against them in order, and the first hit fills a single reused TextBox, positions it
 * near the cursor and attaches it to the chart's drawing surface. Closing detaches and hides the
 * box again. toolTipMode selects the timing: either open on button-down and close on button-up, or
 * toggle open and closed on successive presses.
 */
using com.ixnerel.chart2dwpf6;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// AlarmStatusToolTip
    /// </summary>
    public class AlarmStatusToolTip : MouseListener
    {
        /// <summary>
        /// These static defaults are read from SPCChartStrings when the type initializes and are
        /// shared by every instance, so the static setters change them for all tool tips.
        /// </summary>
        internal static string defaultShortStringNo = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringNo);
        internal static string defaultShortStringYes = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringYes);

        /// <summary>
        /// This size is applied to the box's Width and Height only in InitDefaults, but Show reads
        /// it on every placement, so changing it later moves the box without resizing existing
        /// ones.
        /// </summary>
        internal static Size defaultTextBoxSize = new Size(150, 100);

        internal StringArray alarmString;
        internal Point2D startMouseLocation = new Point2D();
        internal Point2D endMouseLocation = new Point2D();
        internal NotesLabel selectedObj = new NotesLabel();
        internal ArrayList alarmList = new ArrayList();
        /// <summary>
        /// One box is reused for every pop-up. Its IsEnabled flag doubles as the "open" state that
        /// OnMouseDown tests in toggle mode.
        /// </summary>
        internal TextBox alarmStringTextBox = new TextBox();
        internal int toolTipMode = MOUSETOGGLE_TOOLTIP;
        /// <summary>
        /// Added to the computed position; the default Y of -4 lifts the box four units higher.
        /// </summary>
        internal Point2D toolTipNudge = new Point2D(0.0, -4.0);

        public const int MOUSEDOWN_TOOLTIP = 1;
        public const int MOUSETOGGLE_TOOLTIP = 2;

        public override int ErrorCheck(int nerror)
        {
            return (base.ErrorCheck(nerror));
        }

        /// <summary>
        /// Starts the box in the closed state (hidden, disabled, empty), so the first press in
        /// toggle mode opens it. Z-index 150 draws it above siblings with lower z-index.
        /// </summary>
        private void InitDefaults()
        {
            alarmStringTextBox.Visibility = Visibility.Hidden;
            alarmStringTextBox.IsEnabled = false;
            alarmStringTextBox.Text = "";
            alarmStringTextBox.Height = defaultTextBoxSize.Height;
            alarmStringTextBox.Width = defaultTextBoxSize.Width;
            alarmStringTextBox.Background = new SolidColorBrush(Color.FromRgb(255, 255, 204));
            alarmStringTextBox.TextWrapping = TextWrapping.Wrap;
            alarmStringTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Panel.SetZIndex(alarmStringTextBox, 150);
            this.PositionType = 3;
        }

        /// <summary>
        /// Only base state, the button mask and the enable flag are copied, so a clone from Clone
        /// starts with an empty alarm list, a fresh box and the default mode and nudge.
        /// </summary>
        public void Copy(AlarmStatusToolTip source)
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
            AlarmStatusToolTip x = new AlarmStatusToolTip();

            x.Copy(this);
            return (x);
        }

        public AlarmStatusToolTip() : base()
        {
            InitDefaults();
        }

        public AlarmStatusToolTip(ChartView component) : base()
        {
            this.ChartObjComponent = component;
            InitDefaults();
        }

        public AlarmStatusToolTip(ChartView component, MouseButton buttonmask) 
            : base()
        {
            this.ChartObjComponent = component;
            this.ButtonMask = buttonmask;
            InitDefaults();
        }

        /// <summary>
        /// Acts only when the object is enabled and the pressed button equals ButtonMask. Every
        /// item in alarmList is cast to NotesLabel, so other ChartLabel types added through
        /// AddAlarmStatusObject throw InvalidCastException here.
        /// </summary>
        public void ShowAlarmStatusToolTip(MouseButtonEventArgs mouseevent)
        {
            Point2D mouseLocation = new Point2D();
            mouseLocation.SetLocation(mouseevent.GetPosition(this.ChartObjComponent).X,
                                           mouseevent.GetPosition(this.ChartObjComponent).Y);

            if (ObjEnable == true && 
                this.GetMouseButtonPressed(mouseevent) == this.ButtonMask)
            {
                NearestPointData md = new NearestPointData();
                for (int j = 0; j < alarmList.Count; j++)
                {
                    NotesLabel temp = (NotesLabel)alarmList[j];
                    // The scan stops at the first label that intersects, so earlier entries win
                    // where labels overlap. If nothing is hit, the box stays as it was.
                    if (temp.CheckIntersection(mouseLocation, md) == true)
                    {
                        selectedObj = temp;
                        alarmStringTextBox.Visibility = Visibility.Visible;
                        alarmStringTextBox.IsEnabled = true;
                        alarmStringTextBox.Background = new SolidColorBrush(Color.FromRgb(255, 255, 204));
                        alarmStringTextBox.Text = temp.LongString;

                        // The box normally sits above the cursor. For example, a mouse at (200,
                        // 50) with a 150x100 box and nudge (0, -4) gives yout = -54, which is
                        // below 1 and so becomes 46. With an ActualWidth of 300, 200 + 150 > 299,
                        // so xout flips left to 50.
                        double xout = mouseLocation.X + toolTipNudge.X;
                        double yout = mouseLocation.Y - defaultTextBoxSize.Height + toolTipNudge.Y;
                        if (yout < 1.0)
                            yout = yout + defaultTextBoxSize.Height;

                        if (xout + defaultTextBoxSize.Width > this.ChartObjComponent.ActualWidth - 1.0)
                            xout = xout - defaultTextBoxSize.Width;
                        Canvas.SetLeft(alarmStringTextBox, xout);
                        Canvas.SetTop(alarmStringTextBox, yout);
                        // The box is a child of the drawing surface only while open;
                        // CloseAlarmStatusToolTip removes it.
                        ChartObjComponent.DrawingSurface.Children.Add(alarmStringTextBox);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// In MOUSEDOWN_TOOLTIP mode the box opens here and OnMouseUp closes it. In
        /// MOUSETOGGLE_TOOLTIP mode a press opens it when disabled and closes it when enabled,
        /// whatever the press hits.
        /// </summary>
        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            if (this.toolTipMode == MOUSEDOWN_TOOLTIP)
                ShowAlarmStatusToolTip(mouseevent);
            else if (this.toolTipMode == MOUSETOGGLE_TOOLTIP)
            {
                if (this.alarmStringTextBox.IsEnabled == false)
                    ShowAlarmStatusToolTip(mouseevent);
                else
                    CloseAlarmStatusToolTip(mouseevent);
            }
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

        /// <summary>
        /// The box is removed, hidden and disabled on every call. The end location and redraw only
        /// happen when enabled, a label is selected and the button matches. selectedObj is cleared
        /// afterwards in all cases.
        /// </summary>
        public void CloseAlarmStatusToolTip(MouseButtonEventArgs mouseevent)
        {
            Point2D currentMouseLocation = new Point2D();
            currentMouseLocation.SetLocation(mouseevent.GetPosition(this.ChartObjComponent).X,
                                           mouseevent.GetPosition(this.ChartObjComponent).Y);
            if (alarmStringTextBox != null)
            {
                ChartObjComponent.DrawingSurface.Children.Remove(alarmStringTextBox);
                alarmStringTextBox.Visibility = Visibility.Hidden;
                alarmStringTextBox.IsEnabled = false;
            }

            if (this.ObjEnable == true &&
                this.selectedObj != null &&
                this.GetMouseButtonPressed(mouseevent) == this.ButtonMask)
            {
                endMouseLocation.SetLocation(currentMouseLocation.GetX(), currentMouseLocation.GetY());
                ChartObjComponent.InvalidateVisual();
            }
            selectedObj = null;
        }


        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {
            if (this.toolTipMode == MOUSEDOWN_TOOLTIP)
                CloseAlarmStatusToolTip(mouseevent);
        }


        /// <summary>
        /// Returns the index that ArrayList.Add assigned to the new entry.
        /// </summary>
        public int AddAlarmStatusObject(ChartLabel notes)
        {
            return (alarmList.Add(notes));
        }

        /// <summary>
        /// The setter replaces the whole list that ShowAlarmStatusToolTip scans.
        /// </summary>
        public ArrayList AlarmList
        {
            get
            {
                return (alarmList);
            }
            set
            {
                alarmList = value;
            }
        }

        public System.Windows.Controls.TextBox AlarmStringTextBox
        {
            get
            {
                return(alarmStringTextBox);
            }
        }

        public static Size DefaultTextBoxSize
        {
            get
            {
                return (defaultTextBoxSize);
            }
            set
            {
                defaultTextBoxSize = value;
            }
        }

        public Point2D TooTipNudge
        {
            get
            {
                return (toolTipNudge);
            }
            set
            {
                toolTipNudge = value;
            }
        }

        /// <summary>
        /// Only MOUSEDOWN_TOOLTIP and MOUSETOGGLE_TOOLTIP have behaviour; any other value makes the
        /// mouse handlers do nothing.
        /// </summary>
        public int ToolTipMode
        {
            get
            {
                return (toolTipMode);
            }
            set
            {
                toolTipMode = value;
            }
        }

        public StringArray AlarmString
        {
            get
            {
                return (alarmString);
            }
            set
            {
                alarmString = value;
            }
        }

        public static string DefaultShortStringNo
        {
            get
            {
                return (defaultShortStringNo);
            }
            set
            {
                defaultShortStringNo = value;
            }
        }

        public static string DefaultShortStringYes
        {
            get
            {
                return (defaultShortStringYes);
            }
            set
            {
                defaultShortStringYes = value;
            }
        }
    }
}
