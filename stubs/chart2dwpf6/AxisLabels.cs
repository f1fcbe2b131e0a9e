// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the axis label types.
using System;
using System.Windows;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>The labels of an axis: the axis they belong to, their font, rotation and overlap
    /// handling.</summary>
    public class AxisLabels : GraphObj
    {
        protected Axis baseAxis;
        protected ChartFont textFont = new ChartFont(ChartText.DefaultFontName, 10, FontStyles.Normal);

        public AxisLabels() { }

        /// <summary>The axis labelled; it gives the coordinate system.</summary>
        public Axis BaseAxis { get { return baseAxis; } set { SetBaseAxis(value); } }

        public ChartFont TextFont { get { return textFont; } set { textFont = value; } }

        /// <summary>Rotation of the labels in degrees.</summary>
        public int TextRotation { get; set; }

        /// <summary>How overlapping labels are handled.</summary>
        public int OverlapLabelMode { get; set; }

        public void SetBaseAxis(Axis axis)
        {
            baseAxis = axis;
            if (axis != null) chartObjScale = axis.ChartObjScale;
        }

        public void SetTextRotation(int rotation) { TextRotation = rotation; }

        public void SetOverlapLabelMode(int mode) { OverlapLabelMode = mode; }

        /// <summary>Works out the label settings for the base axis; the stand-in makes no label
        /// strings, and derived classes set their own settings here.</summary>
        public virtual void CalcAutoAxisLabels() { }
    }
}
