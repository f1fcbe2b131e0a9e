/*
 * A clickable text toggle for SPC charts: a StringLabel does the drawing, placement and hit
 * testing, while this MouseListener receives the mouse events. On a click inside the label's
 * bounding box, it stops the chart's other mouse listeners and hands the event to the owning
 * SPCChartBase. Scale, component and resize settings go to both the base object and the label, so
 * the two stay in step. The font comes from the shared default table font, shrunk by a static
 * multiplier.
 */
using System;
using com.ixnerel.chart2dwpf6;

using System.Windows.Input;
using System.Windows;
using System.Windows.Media;


namespace com.ixnerel.spcchartwpf6
{
    /// <summary>
    /// ToggleTextButton handles any specialized panel/button for SPC specific user interface controls
    /// </summary>
    public class ToggleTextButton : MouseListener
    {
        /// <summary>
        /// Shared by every button; InitDefaults multiplies the default table font size by it.
        /// </summary>
        private static double fontSizeMultiplier = 0.8;
        private StringLabel buttonStringLabel = new StringLabel();
        private ChartFont toggleFont = SPCGeneralizedTableDisplay.DefaultTableFont;

        private Point2D mouseDownPos = new Point2D();
        private Point2D mouseUpPos = new Point2D();


        /// <summary>
        /// constructor
        /// </summary>
        public ToggleTextButton()
        {
            InitDefaults();
        }
		public override int  ErrorCheck(int nerror)
		{
			return(base.ErrorCheck(nerror));
		}
          /// <summary>
         /// constructor
          /// </summary>
          /// <param name="transform">coordinate system of the button</param>
        public ToggleTextButton(PhysicalCoordinates transform)
        {
		 	// Constructors that take label arguments replace the field-initialized label before
		 	// InitDefaults, so InitDefaults styles the new label.
		 	buttonStringLabel=new StringLabel(transform);
            InitDefaults();
        }
        /// <summary>
        /// constructor
        /// </summary>
        public ToggleTextButton(PhysicalCoordinates transform, ChartFont tfont, String tstring, double x, double y, int npostype, int xjust, int yjust, double rotation)
        {
		 	buttonStringLabel=new StringLabel(transform,tfont, tstring, x, y, npostype, xjust, yjust, rotation);
            InitDefaults();
        }
        /// <summary>
        /// constructor
        /// </summary>
        public ToggleTextButton(PhysicalCoordinates transform, ChartFont tfont, String tstring, double x, double y, int npostype)
        {
		 	buttonStringLabel=new StringLabel(transform,tfont, tstring, x, y, npostype);
            InitDefaults();
        }
        /// <summary>
        /// constructor
        /// </summary>
        public ToggleTextButton(ChartFont tfont, String tstring)
        {
		 	buttonStringLabel=new StringLabel(tfont, tstring);
            InitDefaults();
        }

        private void InitDefaults()
        {
            ChartObjType = 615;
            ChartObjClipping = 1;
            MoveableType = 0;
            PositionType = 3;

            // The cast truncates, so a 12-point table font gives 9.6 and then 9.
            int fontsize = (int)(fontSizeMultiplier * SPCGeneralizedTableDisplay.defaultTableFont.FontSize);
            toggleFont = ChartText.DeriveFont(SPCGeneralizedTableDisplay.defaultTableFont, (double)fontsize);
            // This overrides any font passed to a constructor, because InitDefaults runs after the
            // label is built.
            buttonStringLabel.SetTextFont(toggleFont);
        }

		public void  Copy(ToggleTextButton source)
		{
			 if(source!=null)
			{
				// Copies into the existing label instead of sharing the source's label, so the two
				// buttons stay independent.
				buttonStringLabel.Copy(source.buttonStringLabel);
				 base.Copy(source);
			}
		}
		/// <summary>
		///  Creates a copy of this object.
		/// </summary>
		override public System.Object  Clone()
		{
			ToggleTextButton t=new ToggleTextButton();
			t.Copy(this);
			return t;
		}

        public override void Draw()
        {
            // Draws only when ErrorCheck reports no error and the button's own enable flag is 1;
            // the label's own flag, set by SetVisible, is checked inside the label's drawing.
            if (ErrorCheck(0) != 0) return;
            if (ChartObjEnable == 1 && buttonStringLabel != null) buttonStringLabel.Draw();
        }


        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            mouseDownPos.SetLocation(mouseevent.GetPosition(chartObjComponent).X, mouseevent.GetPosition(chartObjComponent).Y);
        }
        public override void OnClick(MouseButtonEventArgs mouseevent)
        {
            ChartView tempView = chartObjComponent;
            // Overwrites the position stored by OnMouseDown, so the hit test uses where the click
            // happened.
            mouseDownPos.SetLocation(mouseevent.GetPosition(chartObjComponent).X, mouseevent.GetPosition(chartObjComponent).Y);

            if (tempView != null)
            {
                // A hidden label (enable flag 0) ignores clicks.
                if (buttonStringLabel.GetChartObjEnable() == 1)
                {

                    // The owning component must be an SPCChartBase for this cast to succeed.
                    SPCChartBase testview = (SPCChartBase)chartObjComponent;

                    Point2D t = new Point2D(mouseDownPos.X, mouseDownPos.Y);
                    // Hit testing uses the label's bounding box against the pointer position
                    // relative to the chart view.
                    if (buttonStringLabel.BoundingBoxRect.Contains(t))
                    {
                        // shut off any user mouse listeners
                        testview.MultipleMouseListener.AbortMultiListenerLoop = true;
                        testview.EnableOptionToggleButton_Click(this, mouseevent);
                    }
                }
            }
        }
        /// <summary>
        /// Only OnClick acts; move, up and double-click events are accepted and ignored.
        /// </summary>
        public override void OnMouseMove(MouseEventArgs mouseevent)
        {
        }
        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {
        }
        public override void OnDoubleClick(MouseButtonEventArgs mouseevent)
        {
        }

        #region JavaStyleAccessorMethods

        /// <summary>
        /// Visibility lives on the label's enable flag, true mapping to 1 and false to 0.
        /// </summary>
        public void SetVisible(bool value)
        {
            buttonStringLabel.ChartObjEnable = (value == true) ? 1 : 0;
        }
        public bool Visible
        {
            get
            {
				return GetVisible();
            }
            set { SetVisible(value); }
        }
        public bool GetVisible()
        {
            bool visi = false;
            if (buttonStringLabel.ChartObjEnable == 1) visi = true;
            return visi;
        }
        public void SetBackground(Color c)
        {
            buttonStringLabel.TextBgColor = c;
        }
        public Color BackColor
        {
            get { return buttonStringLabel.TextBgColor; }
            set { SetBackground(value); }
        }
        public void SetString(String s)
        {
            buttonStringLabel.TextString = s;
        }
        public void SetForeground(Color c)
        {
            buttonStringLabel.SetColor(c);
        }
        public Color ForeColor
        {
            get { return buttonStringLabel.GetColor(); }
            set { SetForeground(value); }
        }
		override public void  SetLocation(Point2D p)
		{
            // Position-type code 3 here matches the PositionType set in InitDefaults.
            buttonStringLabel.SetLocation(p.X, p.Y, 3);
		}
    public Point2D Location
	{ 
		get { return GetLocation(); }
		set { SetLocation(value); }
        }
		override public void  SetLocation(double x, double y)
		{
            buttonStringLabel.SetLocation(x, y, 3);
		}
		override public void SetChartObjScale(PhysicalCoordinates coords)
		{
			 // The base object and the label both get the new coordinates so drawing and hit
			 // testing agree.
			 base.SetChartObjScale(coords);
			buttonStringLabel.SetChartObjScale(coords);
		}
        public override void SetChartObjComponent(ChartView component)
        {
			 // The label needs the component too, since OnClick measures positions relative to it.
			 base.SetChartObjComponent(component);
			buttonStringLabel.SetChartObjComponent(component);
		}
		public override void SetResizeMultiplier(double r)
		{
			base.SetResizeMultiplier(r);
			buttonStringLabel.SetResizeMultiplier(r);
		}
        public int GetHeight()
		{
			// Fractional bounding-box heights are truncated, so 14.7 gives 14.
			return (int)(buttonStringLabel.GetBoundingBox().GetHeight());
		}
        public int Height
        {
            get { return GetHeight(); }
        }
        public int GetWidth()
        {
            return (int)(buttonStringLabel.GetBoundingBox().GetWidth());
        }
        public int Width
        {
            get { return GetWidth(); }
        }

		public void  SetTextJust(int xjust, int yjust)
		{
            buttonStringLabel.SetXJust(xjust);
            buttonStringLabel.SetYJust(yjust);
        }


		public void  SetButtonStringLabel(ChartLabel value)
		{
			 // Copies the contents of the given label; the existing object remains, so references
			 // from GetButtonStringLabel stay valid.
			 buttonStringLabel.Copy(value);
		}
      
        public StringLabel GetButtonStringLabel()
        {
            return buttonStringLabel;
        }
 

 
        public ChartFont ToggleFont
        {
            get
            {
                return toggleFont;
            }
            set
            {
                toggleFont = value;
                // Sets the font directly on the label, bypassing the size multiplier applied in
                // InitDefaults.
                buttonStringLabel.TextFont = toggleFont;
            }
        }
#endregion

    }

}
