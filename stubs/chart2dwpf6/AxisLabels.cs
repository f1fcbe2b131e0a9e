// Stand-in for the charting library com.ixnerel.chart2dwpf6: the base of the axis label types.
using System;
using System.Collections.Generic;
using System.Windows;

namespace com.ixnerel.chart2dwpf6
{
    /// <summary>The labels of an axis: the axis they belong to, their font, rotation and overlap
    /// handling, and the label strings worked out for the axis's major ticks.</summary>
    public class AxisLabels : GraphObj
    {
        protected Axis baseAxis;
        protected ChartFont textFont = new ChartFont(ChartText.DefaultFontName, 10, FontStyles.Normal);
        protected List<string> labelStrings = new List<string>();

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

        /// <summary>Makes one label per major tick of the base axis.</summary>
        public virtual void CalcAutoAxisLabels()
        {
            labelStrings = new List<string>();
            if (baseAxis == null) return;
            foreach (TickMark tick in baseAxis.AxisTicksArrayList)
            {
                if (tick.MajorTick)
                    labelStrings.Add(MakeLabel(tick));
            }
        }

        /// <summary>The label text of a tick.</summary>
        protected virtual string MakeLabel(TickMark tick)
        {
            return ChartSupport.NumToString(tick.TickLocation, 0, 0, "");
        }

        public void Copy(AxisLabels source)
        {
            if (source == null) return;
            base.Copy(source);
            baseAxis = source.baseAxis;
            textFont = source.textFont;
            TextRotation = source.TextRotation;
            OverlapLabelMode = source.OverlapLabelMode;
            labelStrings = new List<string>(source.labelStrings);
        }

        public override object Clone()
        {
            AxisLabels a = new AxisLabels();
            a.Copy(this);
            return a;
        }
    }
}
