// Stand-in for the charting library com.ixnerel.chart2dwpf6: the WPF control a chart is shown in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>The control a chart is shown in. It holds the chart objects (axes, plots, labels…)
    /// in a list, and a Canvas, DrawingSurface, for the WPF controls a chart places on it. Its mouse
    /// events go to its MultiMouseListener and then to the current mouse listener. Draw calls the
    /// PreDraw hook and then each enabled chart object's Draw (which paints nothing in the
    /// stand-in).</summary>
    public class ChartView : UserControl
    {
        static readonly List<string> dllList = new List<string>();

        ArrayList chartObjects = new ArrayList();
        Canvas drawingSurface;
        MouseListener currentMouseListener;

        public ChartView()
        {
            DrawingSurface = new Canvas { Background = Brushes.Transparent, ClipToBounds = true };
            MouseListeners = new MultiMouseListener(this);
            MouseDown += ChartView_MouseDown;
            MouseLeftButtonDown += ChartView_MouseLeftButtonDown;
            MouseMove += ChartView_MouseMove;
            MouseUp += ChartView_MouseUp;
        }

        /// <summary>Registers a module name (e.g. of an assembly using the chart library).</summary>
        public static void AddDLL(string fullyQualifiedName)
        {
            lock (dllList)
            {
                if (!dllList.Contains(fullyQualifiedName))
                    dllList.Add(fullyQualifiedName);
            }
        }

        /// <summary>The Canvas holding the WPF controls of the chart; it is the Content of the view.</summary>
        public Canvas DrawingSurface
        {
            get { return drawingSurface; }
            set { drawingSurface = value; Content = value; }
        }

        /// <summary>Size of the chart when it is not laid out on screen (printing, images).</summary>
        public Size PreferredSize { get; set; } = new Size(640, 480);

        /// <summary>True when the view is shown in a designer.</summary>
        public bool IsDesignMode { get { return DesignerProperties.GetIsInDesignMode(this); } }

        /// <summary>The listeners that get the view's mouse events.</summary>
        public MultiMouseListener MouseListeners { get; set; }

        /// <summary>A listener that gets the mouse events after MouseListeners (e.g. a zoom).</summary>
        public void SetCurrentMouseListener(MouseListener listener) { currentMouseListener = listener; }

        /// <summary>Adds a chart object and makes this view its component.</summary>
        public void AddChartObject(GraphObj obj)
        {
            obj.SetChartObjComponent(this);
            chartObjects.Add(obj);
        }

        public void DeleteChartObject(GraphObj obj) { chartObjects.Remove(obj); }

        public void ResetChartObjectList() { chartObjects.Clear(); }

        /// <summary>The chart objects, in the order added.</summary>
        public ArrayList GetChartObjectsArrayList() { return chartObjects; }

        /// <summary>Copies the view settings (PreferredSize) of source.</summary>
        public void Copy(ChartView source)
        {
            if (source == null) return;
            PreferredSize = source.PreferredSize;
        }

        /// <summary>Hook called at the start of each Draw, e.g. to add chart objects.</summary>
        public virtual void PreDraw() { }

        /// <summary>Calls PreDraw, sets the device size of the coordinate systems, calls Draw on the
        /// enabled chart objects in ZOrder and asks WPF to render the view again.</summary>
        public void Draw()
        {
            PreDraw();
            UpdateDeviceSizes();
            List<GraphObj> objs = new List<GraphObj>();
            foreach (object o in chartObjects)
            {
                GraphObj g = o as GraphObj;
                if (g != null && g.ChartObjEnable != 0)
                    objs.Add(g);
            }
            // A stable sort, so objects with the same ZOrder are drawn in the order added.
            objs = new List<GraphObj>(System.Linq.Enumerable.OrderBy(objs, g => g.ZOrder));
            foreach (GraphObj g in objs)
                g.Draw();
            InvalidateVisual();
        }

        /// <summary>Draws the view again.</summary>
        public void UpdateDraw() { Draw(); }

        /// <summary>The size in pixels of the view: its laid-out size, else PreferredSize.</summary>
        Size GetDeviceSize()
        {
            if (ActualWidth > 0 && ActualHeight > 0)
                return new Size(ActualWidth, ActualHeight);
            return PreferredSize;
        }

        /// <summary>Gives the coordinate system the view's size in pixels.</summary>
        internal void SizeCoordinates(PhysicalCoordinates coords)
        {
            if (coords == null) return;
            Size size = GetDeviceSize();
            coords.SetDeviceSize(size.Width, size.Height);
        }

        /// <summary>Gives every coordinate system used by the chart objects and listeners the view's size in pixels.</summary>
        void UpdateDeviceSizes()
        {
            List<GraphObj> objs = new List<GraphObj>();
            foreach (object o in chartObjects)
                objs.Add(o as GraphObj);
            foreach (object o in MouseListeners.GetMouseListeners())
                objs.Add(o as GraphObj);
            objs.Add(currentMouseListener);
            foreach (GraphObj g in objs)
            {
                if (g != null)
                    SizeCoordinates(g.ChartObjScale);
            }
        }

        /// <summary>Passes an event to MouseListeners and then, unless a listener aborted the loop,
        /// to the current listener.</summary>
        void Dispatch(Action<MouseListener> handler)
        {
            UpdateDeviceSizes();
            handler(MouseListeners);
            if (currentMouseListener != null && !MouseListeners.AbortMultiListenerLoop)
                handler(currentMouseListener);
        }

        void ChartView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Dispatch(l => l.OnMouseDown(e));
        }

        void ChartView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
                Dispatch(l => l.OnDoubleClick(e));
            else if (e.ClickCount == 1)
                Dispatch(l => l.OnClick(e));
        }

        void ChartView_MouseMove(object sender, MouseEventArgs e)
        {
            Dispatch(l => l.OnMouseMove(e));
        }

        void ChartView_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Dispatch(l => l.OnMouseUp(e));
        }
    }
}
