// Stand-in for the charting library com.ixnerel.chart2dwpf6: a mouse listener that passes the events on to a list of listeners.
using System;
using System.Collections;
using System.Windows.Input;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>Passes each mouse event on to the listeners added, in the order added. A listener
    /// can set AbortMultiListenerLoop to keep the event from the listeners after it.</summary>
    public class MultiMouseListener : MouseListener
    {
        ArrayList listeners = new ArrayList();

        public MultiMouseListener(ChartView component) : base(component) { }

        /// <summary>Set during an event to stop passing it on; cleared at the start of each event.</summary>
        public bool AbortMultiListenerLoop { get; set; }

        /// <summary>Adds a listener unless it is already in the list (a listener gets each event once).</summary>
        public void AddMouseListener(MouseListener listener)
        {
            if (listener != null && !listeners.Contains(listener))
                listeners.Add(listener);
        }

        /// <summary>The listeners, in the order they get the events.</summary>
        internal ArrayList GetMouseListeners() { return listeners; }

        /// <summary>Removes every listener, and the view's current listener too: a chart that still
        /// wants one (an active zoom) sets it again when it is rebuilt.</summary>
        public void ResetArrayList()
        {
            listeners.Clear();
            if (chartObjComponent != null)
                chartObjComponent.SetCurrentMouseListener(null);
        }

        public override void OnMouseDown(MouseButtonEventArgs mouseevent)
        {
            Dispatch(l => l.OnMouseDown(mouseevent));
        }

        public override void OnMouseMove(MouseEventArgs mouseevent)
        {
            Dispatch(l => l.OnMouseMove(mouseevent));
        }

        public override void OnMouseUp(MouseButtonEventArgs mouseevent)
        {
            Dispatch(l => l.OnMouseUp(mouseevent));
        }

        public override void OnClick(MouseButtonEventArgs mouseevent)
        {
            Dispatch(l => l.OnClick(mouseevent));
        }

        public override void OnDoubleClick(MouseButtonEventArgs mouseevent)
        {
            Dispatch(l => l.OnDoubleClick(mouseevent));
        }

        /// <summary>Calls handler for each listener (of a copy of the list, since handlers may
        /// change it) until one sets AbortMultiListenerLoop.</summary>
        void Dispatch(Action<MouseListener> handler)
        {
            AbortMultiListenerLoop = false;
            foreach (MouseListener l in listeners.ToArray())
            {
                handler(l);
                if (AbortMultiListenerLoop)
                    break;
            }
        }
    }
}
