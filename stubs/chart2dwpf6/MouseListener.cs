// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the objects that react to the mouse in a chart view.
using System;
using System.Windows.Input;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>An object that receives the mouse events of its chart view (see ChartView and
    /// MultiMouseListener). The handlers do nothing here; derived classes override them. Each
    /// listener checks its own ButtonMask and ObjEnable.</summary>
    public class MouseListener : GraphObj
    {
        public MouseListener() { }

        public MouseListener(ChartView component)
        {
            chartObjComponent = component;
        }

        /// <summary>The mouse button the listener responds to.</summary>
        public MouseButton ButtonMask { get; set; } = MouseButton.Left;

        /// <summary>True when the listener is active.</summary>
        public bool ObjEnable { get; set; } = true;

        public void SetEnable(bool enable) { ObjEnable = enable; }

        /// <summary>The button whose change raised the event.</summary>
        public MouseButton GetMouseButtonPressed(MouseButtonEventArgs mouseevent)
        {
            return mouseevent.ChangedButton;
        }

        public virtual void OnMouseDown(MouseButtonEventArgs mouseevent) { }

        public virtual void OnMouseMove(MouseEventArgs mouseevent) { }

        public virtual void OnMouseUp(MouseButtonEventArgs mouseevent) { }

        /// <summary>A single press of the left button.</summary>
        public virtual void OnClick(MouseButtonEventArgs mouseevent) { }

        /// <summary>A double press of the left button.</summary>
        public virtual void OnDoubleClick(MouseButtonEventArgs mouseevent) { }

        /// <summary>Places the listener at (x, y) in its PositionType.</summary>
        public virtual void SetLocation(double x, double y)
        {
            SetLocation(x, y, positionType);
        }

        public virtual void SetLocation(Point2D p)
        {
            SetLocation(p.X, p.Y, positionType);
        }

        public void Copy(MouseListener source)
        {
            if (source == null) return;
            base.Copy(source);
            ButtonMask = source.ButtonMask;
            ObjEnable = source.ObjEnable;
        }
    }
}
