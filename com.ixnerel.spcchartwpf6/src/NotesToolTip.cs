/*
 * Shows an editable text box over a chart when the configured mouse button is pressed on a
 * registered notes label, then writes the edited text back when the box closes. ShowNotesToolTip
 * hit-tests the labels in list order and places one shared TextBox near the cursor on the chart's
 * drawing surface. CloseNotesToolTip copies the text into the selected label, picks its yes or no
 * short string, redraws it, optionally mirrors the text into NotesString, and removes the box.
 * ToolTipMode chooses between opening on mouse-down and closing on mouse-up, or toggling on each
 * mouse-down with the box's IsEnabled flag marking it as open.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using com.ixnerel.chart2dwpf6;

namespace com.ixnerel.spcchartwpf6
{
    public class NotesToolTip : MouseListener
    {
        /// <summary>
        /// Static, so every instance shares it. Placement in ShowNotesToolTip reads this size
        /// rather than the box's own Width and Height, which are set once in InitDefaults.
        /// </summary>
        internal static Size defaultTextBoxSize = new Size(150, 100);
        /// <summary>
        /// Short string given to a label whose note text is empty when the box closes.
        /// </summary>
        internal static string defaultShortStringNo = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringNo);
        internal static string defaultShortStringYes = SPCChartStrings.GetString(SPCChartStrings.SPCStringEnum.shortStringYes);

        public const int MOUSEDOWN_TOOLTIP = 1;
        public const int MOUSETOGGLE_TOOLTIP = 2;
                                         
        internal Point2D startMouseLocation = new Point2D();
        /// <summary>
        /// Set only when a close is made with the configured button while a label is selected.
        /// </summary>
        internal Point2D endMouseLocation = new Point2D();
        /// <summary>
        /// Label whose note is open. It is set on a hit in ShowNotesToolTip and cleared at the end
        /// of every close.
        /// </summary>
        internal NotesLabel? selectedObj = null;
        internal ArrayList notesList = new ArrayList();
        internal TextBox notesRichTextBox = new TextBox();
        internal int toolTipMode = MOUSETOGGLE_TOOLTIP;
        /// <summary>
        /// Offset added to the box position. The default of -4 lifts the box four units above the
        /// cursor.
        /// </summary>
        internal Point2D toolTipNudge = new Point2D(0, -4);
        /// <summary>
        /// Optional. When set, each closed note's text is also stored at the label's StringIndex.
        /// </summary>
        internal StringArray? notesString;

        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }
                
        private void InitDefaults()
        {
            notesRichTextBox.Visibility = Visibility.Hidden;
            // IsEnabled doubles as the "box is open" flag that OnMouseDown checks in toggle mode.
            notesRichTextBox.IsEnabled = false;
            notesRichTextBox.Text = "";
            notesRichTextBox.Width = defaultTextBoxSize.Width;
            notesRichTextBox.Height = defaultTextBoxSize.Height;
            notesRichTextBox.TextWrapping = TextWrapping.Wrap;
            notesRichTextBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            notesRichTextBox.AcceptsReturn = true;
            Canvas.SetZIndex(notesRichTextBox, 150);
            this.PositionType = 3;
        }

        /// <summary>
        /// Copies only the base state, button mask and enable flag. The clone keeps its own empty
        /// notes list, its own text box and the default mode and nudge. A null source is ignored.
        /// </summary>
        public void Copy(NotesToolTip source)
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
            NotesToolTip cloned_GraphObj = new NotesToolTip();
            cloned_GraphObj.Copy(this);
            return cloned_GraphObj;
        }  // end method Clone

        public NotesToolTip()
        {
            InitDefaults();
        }
        public NotesToolTip(ChartView component)
        {
            ChartObjComponent = component;
            InitDefaults();
        }
        public NotesToolTip(ChartView component, MouseButton buttonmask)
        {
            ChartObjComponent = component;                        
            ButtonMask = buttonmask;
            InitDefaults();
        }

        public void ShowNotesToolTip(MouseButtonEventArgs mouseevent)
        {
            Point2D mouseLocation = new Point2D();
            mouseLocation.SetLocation(mouseevent.GetPosition(ChartObjComponent).X, mouseevent.GetPosition(ChartObjComponent).Y);

            // Only an enabled listener reacts, and only to the button that matches ButtonMask.
            if (ObjEnable && GetMouseButtonPressed(mouseevent) == ButtonMask)
            {
                NearestPointData nearestPointData = new NearestPointData();

                for (int i = 0; i < notesList.Count; i++)
                {
                    NotesLabel notesLabel = (NotesLabel)notesList[i];

                    /*  Determine which notes label was selected. */
                    if (notesLabel.CheckIntersection(mouseLocation, nearestPointData))
                    {
                        // The first intersecting label in list order wins. The return after the
                        // Add means at most one box is added per call.
                        selectedObj = notesLabel;
                        notesRichTextBox.Visibility = Visibility.Visible;
                        notesRichTextBox.IsEnabled = true;
                        notesRichTextBox.Text = notesLabel.LongString;
                        double xcoord = mouseLocation.X + toolTipNudge.X;
                        // The box normally sits above the cursor. With the mouse at (200, 50), a
                        // 150x100 size and a nudge of (0, -4), y = 50 - 100 - 4 = -54, which is
                        // below 1, so y becomes 46 and the box drops below the cursor.
                        double ycoord = mouseLocation.Y - defaultTextBoxSize.Height + toolTipNudge.Y;
                        if (ycoord < 1)
                            ycoord = ycoord + defaultTextBoxSize.Height;

                        // With the same mouse position on a view 300 wide, 200 + 150 = 350 exceeds
                        // 299, so x shifts left to 50.
                        if (xcoord + defaultTextBoxSize.Width > ChartObjComponent.ActualWidth-1)
                            xcoord = xcoord - defaultTextBoxSize.Width;

                        Canvas.SetLeft(notesRichTextBox, xcoord);
                        Canvas.SetTop(notesRichTextBox, ycoord);
                        // CloseNotesToolTip removes the box again. Opens and closes must therefore
                        // alternate, or the same element would be added to the surface twice.
                        this.ChartObjComponent.DrawingSurface.Children.Add(notesRichTextBox);                        
                        return;
                    }
                }
            }
        }

        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {            
            if (toolTipMode == MOUSEDOWN_TOOLTIP)
            {                
                ShowNotesToolTip(mouseevent);
            }
            else if (toolTipMode == MOUSETOGGLE_TOOLTIP)
            {
                // A press while the box is open closes it wherever it lands, even away from any
                // label.
                if (notesRichTextBox.IsEnabled == false)
                {                                        
                    ShowNotesToolTip(mouseevent);
                }
                else
                {                                        
                    CloseNotesToolTip(mouseevent);
                }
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

        public void CloseNotesToolTip(MouseButtonEventArgs mouseevent)
        {          
            Point2D mouseLocation = new Point2D();
            mouseLocation.SetLocation(mouseevent.GetPosition(ChartObjComponent).X, mouseevent.GetPosition(ChartObjComponent).Y);

            // Captured before selectedObj is cleared at the end of the method.
            NotesLabel? notesObj = selectedObj;

            if (notesRichTextBox != null)
            {         
         
                if (notesObj != null)
                {
                    // The text is saved whichever button caused the close. Only the long-string
                    // reset below checks the button.
                    notesObj.LongString = notesRichTextBox.Text;
                    // For example, clearing the box entirely sets the label's short string to the
                    // "no" default.
                    if (notesRichTextBox.Text.Length > 0)
                        notesObj.ShortString = defaultShortStringYes;
                    else
                        notesObj.ShortString = defaultShortStringNo;
                    notesObj.Draw();
                    // The array must hold an entry at the label's StringIndex.
                    if(notesString != null)
                        notesString[notesObj.StringIndex] = notesRichTextBox.Text;
                }

                this.ChartObjComponent.DrawingSurface.Children.Remove(notesRichTextBox);
                notesRichTextBox.Visibility = Visibility.Hidden;
                notesRichTextBox.IsEnabled = false;
            }

            
            // Turning off long-string display needs the enable flag, a selection and the
            // configured button.
            if (ObjEnable && selectedObj != null && GetMouseButtonPressed(mouseevent) == ButtonMask)
            {
                this.endMouseLocation.SetLocation(mouseLocation.GetX(),
                                                  mouseLocation.GetY());
                // switch back to short notes mode
                selectedObj.LongStringEnable = false;
            }
          
            // Cleared every time, so a later close with nothing selected saves nothing.
            selectedObj = null;
        }

        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {                        
            // In toggle mode, releasing the button leaves the box open.
            if (toolTipMode == MOUSEDOWN_TOOLTIP)            
                CloseNotesToolTip(mouseevent);
        }

        /// <summary>
        /// Returns the label's position in the list, as reported by ArrayList.Add.
        /// </summary>
        public int AddNotesObject(NotesLabel notes)
        {           
            return (notesList.Add(notes));
        }

        public ArrayList NotesList
        {
            get { return notesList; }
            // Replacing the list does not clear selectedObj, which may still refer to a label from
            // the old list.
            set { notesList = value; }
        }

        public TextBox NotesRichTextBox
        {
            get { return notesRichTextBox; }
        }

        public static Size DefaultTextBoxSize
        {
            get { return defaultTextBoxSize; }
            set { defaultTextBoxSize = value; }
        }

        public Point2D TooTipNudge
        {
            get { return toolTipNudge; }
            set { toolTipNudge = value; }
        }

        /// <summary>
        /// Values other than the two constants make OnMouseDown do nothing.
        /// </summary>
        public int ToolTipMode
        {
            get { return toolTipMode; }
            set { toolTipMode = value; }
        }

        public StringArray? NotesString
        {
            get { return notesString; }
            set { notesString = value; }
        }

        public static string DefaultShortStringNo
        {
            get { return defaultShortStringNo; }
            set { defaultShortStringNo = value; }
        }

        public static string DefaultShortStringYes
        {
            get { return defaultShortStringYes; }
            set { defaultShortStringYes = value; }
        }
    }
}
